/*
 * Reads one month of unplanned fixed work and its dates from the loaded data set. The dates come
 * from the unplanned-dates table linked by MKDWORKFIXUNPLAN_ID. It then builds the same
 * MonthlyFixedWork model as the planned-work reader for sending to the GIS.
 */
using GisGkhHttp.Data.Common;
using GisGkhHttp.Helpers;
using GisGkhHttp.Model.HouseManagment;
using FenveVik.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhHttp.Data.HouseManagment
{
    public class DataMonthlyFixedUnplannedWork
    {
        private ProfileDataHelper DataHelper;

        public int? Month { get; set; }
        public int? Year { get; set; }
        public int? WorkCount { get; set; }
        public List<DateTime?> Dates { get; set; }

        /// <summary>
        /// When linked date rows exist, they take priority over the stored count: WorkCount becomes
        /// the number of date rows, so 2 rows give 2. With none, Dates remains null and the stored
        /// MKDWORKFIXUNPLAN_COUNT is kept.
        /// </summary>
        internal DataMonthlyFixedUnplannedWork(ProfileDataHelper dataHelper, DBSetExtension.DBRow row)
        {
            this.DataHelper = dataHelper;
            this.WorkCount = DataBase.GetDBValue<int?>("MKDWORKFIXUNPLAN_COUNT", row);
            this.Month = DataBase.GetDBValue<int?>("MKDWORKFIX_MONTH", row);
            this.Year = DataBase.GetDBValue<int?>("MKDWORKFIX_YEAR", row);
            object ID = DataBase.GetDBValue<object>("MKDWORKFIXUNPLAN_ID", row);
            var rowCollection = this.DataHelper.Set.GetRows("MKDWORKFIXUNPLANDATES", "MKDWORKFIXUNPLAN_ID", ID);
            if (rowCollection.Count > 0)
            {
                this.Dates = rowCollection.Select(p => DataBase.GetDBValue<DateTime?>("MKDWORKFIXUNPLANDATES_DT", p)).ToList();
                this.WorkCount = rowCollection.Count;
            }
        }
        internal MonthlyFixedWork GetCreateData()
        {
            MonthlyFixedWork monthlyFixedWork = new MonthlyFixedWork();
            var monthYear = new Model.HouseManagment.MonthYear();
            monthYear.Month = this.Month;
            monthYear.Year = this.Year;
            monthlyFixedWork.MonthYear = monthYear;
            monthlyFixedWork.Count = this.WorkCount;
            // Each date becomes its own Date element, and a null date is passed through as a null
            // DateWork.
            if(this.Dates!=null&&this.Dates.Count>0)
            {
                monthlyFixedWork.Dates = this.Dates.Select(p =>
                {
                    var _date = new Model.HouseManagment.Date();
                    _date.DateWork = p;
                    return _date;
                }).ToArray();
            }
            return monthlyFixedWork;
        }
    }
}
