using System;
using System.Linq;
using GisGkhApi.ServicesService;

namespace GisGkhApi.Data.Works
{
    /// <summary>
    /// One planned work of a house (MKDWORKPLAN row): its period and the plan item it gives for the
    /// matching work of the working list.
    /// </summary>
    public class DataWorkPlan : DataBase
    {
        public int StartMonth { get; set; }
        public short StartYear { get; set; }
        public int EndMonth { get; set; }
        public short EndYear { get; set; }
        public int Month { get; set; }
        public short Year { get; set; }
        public string WorkName { get; set; }
        public decimal? Count { get; set; }

        public DataWorkPlan(ProfileDataHelper dataHelper, object rowData) : base(dataHelper, rowData) { }

        public override void FillFromDB()
        {
            Month = GetDBValue<int>("MKDWORKPLAN_MONTH");
            Year = GetDBValue<short>("MKDWORKPLAN_YEAR");
            StartMonth = GetDBValue<int?>("MKDWORKPLAN_STARTMONTH") ?? Month;
            StartYear = GetDBValue<short?>("MKDWORKPLAN_STARTYEAR") ?? Year;
            EndMonth = GetDBValue<int?>("MKDWORKPLAN_ENDMONTH") ?? Month;
            EndYear = GetDBValue<short?>("MKDWORKPLAN_ENDYEAR") ?? Year;
            WorkName = GetDBValue<string>("MKDWORKPLAN_WORKNAME");
            Count = GetDBValue<decimal?>("MKDWORKPLAN_COUNT");
        }

        /// <summary>The plan item for the list work named like this plan's work; year is the plan's year.</summary>
        public WorkingPlanTypeWorkPlanItem GetCreateData(exportWorkingListResultTypeWorkingListWorkListItem[] workListItems, out short year)
        {
            year = Year;
            var item = workListItems?.FirstOrDefault(w => string.Equals(w.WorkItemNSI?.Name, WorkName, StringComparison.OrdinalIgnoreCase));
            if (item == null) throw new Exception("В перечне работ не найдена работа \"" + WorkName + "\"");
            return new WorkingPlanTypeWorkPlanItem { WorkListItemGUID = item.WorkListItemGUID, Month = Month, WorkCount = Count ?? 0 };
        }
    }
}
