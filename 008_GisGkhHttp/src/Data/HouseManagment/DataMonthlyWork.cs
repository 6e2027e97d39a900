/*
 * Maps one month's work entry between a database row, a service-side MonthlyWork model and back.
 * Rows are read through their count, month and year columns plus linked MKDWORKPLANDATES rows,
 * while models are copied field by field. GetCreateData rebuilds the model for sending, and Equals
 * lets DataWorkPlan tell whether a stored entry differs from the service's copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhHttp.Data.HouseManagment
{
    public class DataMonthlyWork : IEquatable<DataMonthlyWork>
    {
        private ProfileDataHelper DataHelper { get; set; }

        /// <summary>
        /// Reads the row's columns first, then lets the dates table override WorkCount. With three
        /// date rows the count becomes 3 whatever MKDWORKPLAN_WORKCOUNT held. With no date rows
        /// StartDates stays null and the column value is kept.
        /// </summary>
        internal DataMonthlyWork(ProfileDataHelper dataHelper, DBSetExtension.DBRow row)
        {
            DataHelper = dataHelper;
            WorkCount = DataBase.GetDBValue<int?>("MKDWORKPLAN_WORKCOUNT", row);
            Month = DataBase.GetDBValue<int?>("MKDWORKPLAN_MONTH", row);
            Year = DataBase.GetDBValue<int?>("MKDWORKPLAN_YEAR", row);
            var workPlanId = DataBase.GetDBValue<object>("MKDWORKPLAN_ID", row);
            // Date rows are found by matching this row's MKDWORKPLAN_ID value.
            var workPlanDates = DataHelper.Set.GetRows("MKDWORKPLANDATES", new object[] { "MKDWORKPLAN_ID", workPlanId });
            if (workPlanDates.Count > 0)
            {
                StartDates = workPlanDates
                    .Select(p => DataBase.GetDBValue<DateTime?>("MKDWORKPLANDATES_DATE", p)).ToList();
                WorkCount = workPlanDates.Count;
            }
        }

        internal DataMonthlyWork(ProfileDataHelper dataHelper, Model.HouseManagment.MonthlyWork gisData)
        {
            WorkCount = gisData.Count;
            Year = gisData.MonthYear?.Year;
            Month = gisData.MonthYear?.Month;
            // A missing or empty date list is stored as null, as in the row constructor, so Equals
            // sees "no dates" the same way on both sides.
            if (gisData.Dates == null || gisData.Dates.Count() == 0)
            {
                StartDates = null;
            }
            else
            {
                StartDates = gisData.Dates
                    .Select(p => p.DateWork).ToList();
            }
        }

        public int? Month { get; set; }
        public int? Year { get; set; }
        public int? WorkCount { get; set; }
        public List<DateTime?> StartDates { get; set; }

        internal Model.HouseManagment.MonthlyWork GetCreateData()
        {
            var result = new Model.HouseManagment.MonthlyWork();
            result.MonthYear = new Model.HouseManagment.MonthYear
            {
                Month = this.Month,
                Year = this.Year
            };
            result.Count = this.WorkCount;
            // When there are no start dates, Dates is left unset rather than sent as an empty
            // array.
            if (StartDates != null && StartDates.Count > 0)
            {
                result.Dates = StartDates.Select(p => new Model.HouseManagment.Date
                {
                    DateWork = p
                }).ToArray();
            }
            return result;
        }

        /// <summary>
        /// Year, month and count must match. Start dates are compared as a collection: both lists
        /// are sorted before SequenceEqual, so [5th, 1st] equals [1st, 5th]. A null list against a
        /// non-null one is unequal, and two null lists are equal.
        /// </summary>
        public bool Equals(DataMonthlyWork other)
        {
            if (this.Year != other.Year)
                return false;
            if (this.Month != other.Month)
                return false;
            if (this.WorkCount != other.WorkCount)
                return false;
            if (this.StartDates != null && other.StartDates != null)
            {
                if (this.StartDates.Count != other.StartDates.Count)
                    return false;
                if (!this.StartDates.OrderBy(t => t.Value).SequenceEqual(other.StartDates.OrderBy(t => t.Value)))
                    return false;
            }
            else if (this.StartDates != null && other.StartDates == null)
            {
                return false;
            }
            else if (this.StartDates == null && other.StartDates != null)
            {
                return false;
            }
            return true;
        }
    }
}
