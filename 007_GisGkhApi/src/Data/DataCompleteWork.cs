/*
 * Holds one planned work item for a house and moves it between three forms: rows of the local data
 * set, the service's working-plan and working-list export objects, and the value and kind arrays
 * used to send it back. A row-based instance is filled by FillFromDB from RowData and a lookup row
 * of the work type. An API-based instance is filled by FillFromApi from the plan, the work list
 * and one list item. SaveToDB writes the properties back into the work-type row and the work row
 * and saves the set. GetItems and GetItemsKind return parallel arrays and must be used together.
 */
namespace GisGkhApi.Data
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using ServicesService;

    #endregion

    /// <summary>
    /// Класс для получения и сохранения работ для плана
    /// </summary>
    public class DataCompleteWork : DataBase
    {
        #region Constructors
        /// <summary>
        /// Row-based constructor: the row goes to the base constructor, and properties stay unset
        /// until FillFromDB reads RowData.
        /// </summary>
        public DataCompleteWork(ProfileDataHelper dataHelper, object rowData) : base(dataHelper, rowData)
        {
        }

        /// <summary>
        /// API-based constructor. With immediatelyFill false, only DataHelper and HomeFIAS are set
        /// and the API objects passed here are not used, so the caller must call FillFromApi
        /// itself.
        /// </summary>
        public DataCompleteWork(ProfileDataHelper dataHelper, string homeFIAS, exportWorkingPlanResultType planData,
            exportWorkingListResultType workData, exportWorkingListResultTypeWorkingListWorkListItem workApiItem, bool immediatelyFill = true)
        {
            DataHelper = dataHelper;
            HomeFIAS = homeFIAS;
            if (immediatelyFill)
                FillFromApi(planData, workData, workApiItem);
        }
        #endregion

        #region Implementation of GisGkhApi.Data.DataBase
        public override void FillFromDB()
        {
            // Throws if RowData is null, before any property is changed.
            if (RowData == null)
                throw new Exception("RowData не может быть null");

            Id = GetDBValue<long>("MKDCOMPLETEWORK_ID");
            WorkName = GetDBValue<string>("MKDCOMPLETEWORK_WORKNAME");
            PeriodFrom = GetDBValue<DateTime?>("MKDCOMPLETEWORK_FROM");
            PeriodTo = GetDBValue<DateTime?>("MKDCOMPLETEWORK_TO");
            PlanPrice = GetDBValue<decimal?>("MKDCOMPLETEWORK_PLANPRICE");
            PlanVolume = GetDBValue<decimal?>("MKDCOMPLETEWORK_PLANVOLUME");
            PlanCount = GetDBValue<decimal?>("MKDCOMPLETEWORK_PLANCOUNT");
            FactCount = GetDBValue<decimal?>("MKDCOMPLETEWORK_FACTCOUNT");
            TotalCost = GetDBValue<decimal?>("MKDCOMPLETEWORK_PLANWORKCOST");

            // The work-type lookup is matched only by WorkName. If no row matches, KindName,
            // UnitName and ReqWorks keep their current values, which are null on a fresh instance.
            var r = Set.GetRow("MKDCOMPLETEWORKTYPEG", "MKDCOMPLETEWORKTYPEG_NAME", WorkName);
            if (r != null)
            {
                KindName = (string)r["MKDCOMPLETEWORKTYPEG_KINDNAME", DBSetExtension.DBRowFieldMode.Select];
                UnitName = (string)r["MKDCOMPLETEWORKTYPEG_UNITNAME", DBSetExtension.DBRowFieldMode.Select];
                ReqWorks = (string)r["MKDCOMPLETEWORKTYPEG_REQWORKS", DBSetExtension.DBRowFieldMode.Select];
            }
        }
        #endregion

        #region Methods
        public void SaveToDB()
        {
            // The work-type row is keyed only by WorkName, so saving overwrites the kind, unit and
            // required works shared by every work of that name. The work row is keyed by MKD_ID
            // plus WorkName, so saving the same name again for a house updates that row instead of
            // adding a second one.
            var rowWorkKind = Set.GetRowOrNew("MKDCOMPLETEWORKTYPEG", "MKDCOMPLETEWORKTYPEG_NAME", WorkName);
            var rowWork = Set.GetRowOrNew("MKDCOMPLETEWORK", new object[] { "MKD_ID", MKD_ID, "MKDCOMPLETEWORK_WORKNAME", WorkName });
            rowWorkKind["MKDCOMPLETEWORKTYPEG_KINDNAME", DBSetExtension.DBRowFieldMode.Select] = KindName;
            rowWorkKind["MKDCOMPLETEWORKTYPEG_REQWORKS", DBSetExtension.DBRowFieldMode.Select] = ReqWorks;
            rowWorkKind["MKDCOMPLETEWORKTYPEG_UNITNAME", DBSetExtension.DBRowFieldMode.Select] = UnitName;

            rowWork["MKDCOMPLETEWORK_FROM", DBSetExtension.DBRowFieldMode.Select] = PeriodFrom;
            rowWork["MKDCOMPLETEWORK_TO", DBSetExtension.DBRowFieldMode.Select] = PeriodTo;
            rowWork["MKDCOMPLETEWORK_PLANPRICE", DBSetExtension.DBRowFieldMode.Select] = PlanPrice;
            rowWork["MKDCOMPLETEWORK_PLANVOLUME", DBSetExtension.DBRowFieldMode.Select] = PlanVolume;
            rowWork["MKDCOMPLETEWORK_PLANWORKCOST", DBSetExtension.DBRowFieldMode.Select] = TotalCost;
            rowWork["MKDCOMPLETEWORK_PLANCOUNT", DBSetExtension.DBRowFieldMode.Select] = PlanCount;
            rowWork["MKDCOMPLETEWORK_FACTCOUNT", DBSetExtension.DBRowFieldMode.Select] = FactCount;

            // Save persists both rows in one call. If it throws, the log line below is not
            // written.
            Set.Save();

            Client.OnLog("Запись о плане на услугу " + WorkName + " добавлена в БД", true);
        }

        public void FillFromApi(exportWorkingPlanResultType planApiData,
                                exportWorkingListResultType workListApiData,
                                exportWorkingListResultTypeWorkingListWorkListItem workApiItem)
        {
            // The plan and the work list are required. A null workApiItem is allowed and only
            // skips the per-item parts.
            if (planApiData == null || workListApiData == null)
                throw new Exception($"{nameof(planApiData)} и {nameof(workListApiData)} не могут быть null");

            var wl = workListApiData.WorkingList;
            if (wl != null)
            {
                // The day is forced to 1, so only month and year matter. For example, a list
                // starting in month 3 of year Y gives the first day of month 3 of year Y.
                PeriodFrom = new DateTime(wl.MonthYearFrom.Year, wl.MonthYearFrom.Month, 1);
                PeriodTo = new DateTime(wl.MonthYearTo.Year, wl.MonthYearTo.Month, 1);

                // Attachments are reset to an empty array only when the work list is present.
                PlanAttachments = new AttachmentType[0];

                if (workApiItem != null)
                {
                    // Takes only the reporting period whose month and year equal the list's start
                    // month. Within it, keeps plan items whose work name and sortIndex both match
                    // the list item ordinally. A null plan, WorkingPlan or ReportingPeriod gives
                    // an empty list, which takes the zero-match branch.
                    var count = planApiData?.WorkingPlan?.ReportingPeriod?
                        .Where(rp => rp.MonthYear.Year == wl.MonthYearFrom.Year && rp.MonthYear.Month == wl.MonthYearFrom.Month)
                        .SelectMany(x => x.WorkPlanItem)
                        .Where(wr => string.CompareOrdinal(wr.WorkGUID?.Name, workApiItem.WorkItemNSI?.Name) == 0
                            && string.CompareOrdinal(wr.sortIndex, workApiItem.Index) == 0).ToList()
                        ?? new List<exportWorkingPlanResultTypeWorkingPlanReportingPeriodWorkPlanItem>();

                    // PlanCount is set only on a single unambiguous match. Zero matches or two or
                    // more only log, and PlanCount is left unchanged.
                    if (count.Count == 1)
                    {
                        var o = count[0].Items;
                        if (o != null && o.Length > 0)
                        {
                            // Only the first entry of Items is read, and only when it is a
                            // non-empty string. Any other type leaves PlanCount unchanged.
                            var s = count[0].Items[0] as string;
                            if (!string.IsNullOrEmpty(s))
                            {
                                // The comma is swapped for a dot so the invariant-culture parse
                                // accepts both separators, e.g. "12,5" becomes 12.5.
                                var temp = s.Replace(',', '.');

                                PlanCount = Convert.ToDecimal(temp, CultureInfo.InvariantCulture);
                            }
                        }
                    }
                    else if (count.Count > 1)
                    {
                        Client.OnLog(
                            $"Параметр количества работ (по плану с GUID = {planApiData.WorkingPlan?.WorkListGUID}) не был получен с сайта ГИС, т.к. невозможно однозначно определить работу {workApiItem.WorkItemNSI?.Name} в перечне работ плана. Найдено {count.Count} работ с подходящими критериями отбора.", true);
                    }
                    else if (count.Count == 0)
                    {
                        Client.OnLog(
                            $"Параметр количества работ (по плану с GUID = {planApiData.WorkingPlan?.WorkListGUID}) не был получен с сайта ГИС, т.к. не удалось найти работу {workApiItem.WorkItemNSI?.Name} в перечне работ плана.", true);
                    }
                }
            }

            // WorkName and the amounts come from the list item even when WorkingList was null and
            // no period was set.
            if (workApiItem != null)
            {
                WorkName = workApiItem.WorkItemNSI?.Name;
                var kinds = workApiItem.ItemsElementName ?? new ItemsChoiceType4[0];
                // ItemsElementName and Items are parallel arrays, so the position of each kind
                // locates its value. A missing kind gives -1 and leaves that property untouched.
                // For example, kinds [Price, TotalCost] with items [100, 300] give i2 = 0 and i4 =
                // 1, so PlanPrice = 100, TotalCost = 300, and PlanCount is not changed here.
                int i1 = Array.IndexOf(kinds, ItemsChoiceType4.Count);
                int i2 = Array.IndexOf(kinds, ItemsChoiceType4.Price);
                int i3 = Array.IndexOf(kinds, ItemsChoiceType4.Amount);
                int i4 = Array.IndexOf(kinds, ItemsChoiceType4.TotalCost);

                // A Count value on the list item overrides any PlanCount taken from the plan
                // above, because it is assigned later.
                if (i1 >= 0)
                    PlanCount = Convert.ToDecimal(workApiItem?.Items[i1]);
                if (i2 >= 0)
                    PlanPrice = Convert.ToDecimal(workApiItem?.Items[i2]);
                if (i3 >= 0)
                    PlanVolume = Convert.ToDecimal(workApiItem?.Items[i3]);
                if (i4 >= 0)
                    TotalCost = Convert.ToDecimal(workApiItem?.Items[i4]);
            }
            else
            {
                // Without a list item only a log entry is written. The period and attachments set
                // above remain.
                Client.OnLog(
                    $"На сайте ГИС не найдена работа\\услуга, связанная с планом, имеющим GUID списка работ = {planApiData.WorkingPlan?.WorkListGUID}", true);
            }
        }

        /// <summary>
        /// Only TotalCost is exported. The result is empty when TotalCost is null, and otherwise
        /// has one element at index 0, which matches index 0 of GetItemsKind.
        /// </summary>
        public object[] GetItems()
        {
            var ls = new List<object>();

            if (TotalCost != null)
            {
                ls.Add(TotalCost.Value);
            }

            return ls.ToArray();
        }

        /// <summary>
        /// Builds its array under the same null check as GetItems, so both arrays always have the
        /// same length and order.
        /// </summary>
        public ItemsChoiceType4[] GetItemsKind()
        {
            var ls = new List<ItemsChoiceType4>();

            if (TotalCost != null)
            {
                ls.Add(ItemsChoiceType4.TotalCost);
            }

            return ls.ToArray();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Id is read in FillFromDB only. FillFromApi and SaveToDB neither set nor write it.
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// Вид работ
        /// </summary>
        public string WorkName { get; set; }
        /// <summary>
        /// Тип работ/Группа 
        /// </summary>
        public string KindName { get; set; }
        /// <summary>
        /// Единица измерения
        /// </summary>
        public string UnitName { get; set; }
        /// <summary>
        /// Планируемый период с
        /// </summary>
        public DateTime? PeriodFrom { get; set; }
        /// <summary>
        /// Планируемый период по
        /// </summary>
        public DateTime? PeriodTo { get; set; }
        /// <summary>
        /// Планируемая цена работ\услуг
        /// </summary>
        public decimal? PlanPrice { get; set; }
        /// <summary>
        /// Планируемый объем
        /// </summary>
        public decimal? PlanVolume { get; set; }
        /// <summary>
        /// Общая стоимость работ
        /// </summary>
        public decimal? TotalCost { get; set; }
        /// <summary>
        /// Кол-во работ в планируемый период
        /// </summary>
        public decimal? PlanCount { get; set; }
        /// <summary>
        /// Выполненное количество работ\услуг
        /// </summary>
        public decimal? FactCount { get; set; }
        /// <summary>
        /// Зависит от работ
        /// </summary>
        public string ReqWorks { get; set; }
        /// <summary>
        /// GUID 
        /// </summary>
        public string GUID { get; internal set; }
        /// <summary>
        /// Месяц планового года, в котором выполняется работа \услуга 
        /// </summary>
        public int PlanMonth { get; internal set; }

        /// <summary>
        /// PlanYear, like GUID and PlanMonth, has an internal setter and is not assigned by any
        /// method here.
        /// </summary>
        public short PlanYear { get; internal set; }
        /// <summary>
        /// Вложения
        /// </summary>
        public AttachmentType[] PlanAttachments { get; set; }

        public HouseManagementService.exportHouseResult exportHouse;
        #endregion
    }
}
