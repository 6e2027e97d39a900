/*
 * Reads one month of planned fixed work, together with its linked date rows, from the loaded data
 * set. It turns that month into the MonthlyFixedWork model sent to the GIS. The constructor
 * gathers every value, and GetCreateData only copies what it already holds.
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
    public class DataMonthlyFixedPlannedWork
    {
        private ProfileDataHelper DataHelper;

        public int? Month { get; set; }
        public int? Year { get; set; }
        public int? WorkCount { get; set; }
        public List<DateTime?> Dates { get; set; }

        /// <summary>
        /// Count, month and year come from the row. The linked date rows are found by this row's
        /// MKDWORKFIXPLAN_ID. When any exist, Dates is filled and WorkCount is replaced by their
        /// number, so three date rows give a count of 3 whatever the stored count was.
        /// </summary>
        internal DataMonthlyFixedPlannedWork(ProfileDataHelper dataHelper, DBSetExtension.DBRow row)
        {
            this.DataHelper = dataHelper;
            this.WorkCount = DataBase.GetDBValue<int?>("MKDWORKFIXPLAN_COUNT", row);
            this.Month = DataBase.GetDBValue<int?>("MKDWORKFIX_MONTH", row);
            this.Year = DataBase.GetDBValue<int?>("MKDWORKFIX_YEAR", row);
            object ID = DataBase.GetDBValue<object>("MKDWORKFIXPLAN_ID", row);
            var rowCollection = this.DataHelper.Set.GetRows("MKDWORKFIXPLANDATES", "MKDWORKFIXPLAN_ID", ID);
            if (rowCollection.Count > 0)
            {
                this.Dates = rowCollection.Select(p => DataBase.GetDBValue<DateTime?>("MKDWORKFIXPLANDATES_DT", p)).ToList();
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
            // With no dates, the result's Dates stays unset and only the month, year and count are
            // sent.
            if (this.Dates != null && this.Dates.Count > 0)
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
