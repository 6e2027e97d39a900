/*
 * Sends a building's planned works to the service as working plans, one per stored plan row.
 * FillFromDB loads the rows for the building's MKD_ID and must run before CreateOrUpdate, which
 * reads the list it fills. CreateOrUpdate groups the rows by period and asks the service for the
 * work list of each period and house. Each row then becomes a plan tied to that list's GUID, and
 * all plans go out in one import request.
 */
using DBSetExtension;
using GisGkhApi.ServicesService;
using System.Collections.Generic;
using System.Linq;
using GisGkhApi;

namespace GisGkhApi.Data.Works
{
    public class DataWorkListPlan : DataBase
    {
        internal DataWorkListPlan(ProfileDataHelper dataHelper, object rowData) : base(dataHelper, rowData)
        {
            // Used as the house filter in GetExportWorkListData.
            HomeFIAS = dataHelper.HomeFIAS;
        }
        /// <summary>
        /// Null until FillFromDB assigns it.
        /// </summary>
        protected List<DataWorkPlan> workPlans { get; set; }
        public override void FillFromDB()
        {
            var workPlanRows = Set.GetRows("MKDWORKPLAN", "MKD_ID", MKD_ID);
            workPlans = workPlanRows.Select(row => new DataWorkPlan(DataHelper, row)).ToList();
        }
        public override void CreateOrUpdate()
        {
            // Rows sharing start and end month and year form one group, so three rows for
            // 1.2023-12.2023 cause one work list lookup.
            var groupWorkPlans = workPlans.GroupBy(x => new { x.StartMonth, x.StartYear, x.EndMonth, x.EndYear });
            var request = new importWorkingPlanRequest();
            List<WorkingPlanType> WorkingPlanList = new List<WorkingPlanType>();

            foreach (var workPlanItem in groupWorkPlans)
            {
                var StartMonth = workPlanItem.Key.StartMonth;
                var StartYear = workPlanItem.Key.StartYear;
                var EndMonth = workPlanItem.Key.EndMonth;
                var EndYear = workPlanItem.Key.EndYear;


                Client.OnLog($"Формирование плана работ для перечня: \"{StartMonth}.{StartYear}-{EndMonth}.{EndYear}\"", true);
                var WorkList = GetExportWorkListData(StartMonth, StartYear, EndMonth, EndYear);
                // Null means the lookup failed or found nothing; this period's rows are skipped
                // and never sent.
                if (WorkList == null)
                {
                    Client.OnLog($"В ГИС ЖКХ не найден перечень с периодом:\"{StartMonth}.{StartYear}-{EndMonth}.{EndYear}\"", true);
                    Client.OnLog($"План работ за период \"{StartMonth}.{StartYear}-{EndMonth}.{EndYear}\" не будет выгружен", true);
                    continue;
                }
                
                foreach (var workPlanItemRow in workPlanItem)
                {
                    // Each row gets its own plan holding a single item, not one plan per group.
                    var workPlanType = new WorkingPlanType();
                    workPlanType.TransportGUID = ServiceHelper.GenerateGUID();
                    workPlanType.WorkListGUID = WorkList.WorkingList.WorkListGUID;
                    var WorkingPlanListItems = new List<WorkingPlanTypeWorkPlanItem>();
                    short year = 0;                   
                    // GetCreateData receives the list's items and also outputs the plan year.
                    WorkingPlanListItems.Add(workPlanItemRow.GetCreateData(WorkList.WorkingList.WorkListItem, out year));
                    workPlanType.WorkPlanItem = WorkingPlanListItems.ToArray();
                    workPlanType.Year = year;
                    WorkingPlanList.Add(workPlanType);
                }
            }

            // Plans from every group go in one request; it is still sent when all groups were
            // skipped.
            request.WorkingPlan = WorkingPlanList.ToArray();
            GisGkhApiClient.ThrowErrorIfExists(Service.importWorkingPlan(request));

        }
        private exportWorkingListResultType GetExportWorkListData(int StartMonth, short StartYear, int EndMonth, short EndYear)
        {
            var result = Service.exportWorkingList(new exportWorkingListRequest()
            {
                Items = new object[] { new exportWorkingListRequestMonthYearFrom() { Month = StartMonth, Year = StartYear }, new exportWorkingListRequestMonthYearTo() { Month = EndMonth, Year = EndYear }, HomeFIAS },
                ItemsElementName = new ItemsChoiceType3[] { ItemsChoiceType3.MonthYearFrom, ItemsChoiceType3.MonthYearTo, ItemsChoiceType3.FIASHouseGuid }
            });
            // Yields the first result item only if it is an exportWorkingListResultType; otherwise
            // null.
            return GisGkhApiClient.GetErrorMessage(result) == null ? result.Items.FirstOrDefault() as exportWorkingListResultType : null;
        }
    }
}
