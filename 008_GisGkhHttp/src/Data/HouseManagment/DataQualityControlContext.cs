/*
 * Turns a group of database rows that share house, month and year into one quality estimation for
 * that month. The constructor copies the group key into its properties and then wraps each row in
 * a DataQualityControl that receives this object as its context. GetCreateData then joins the
 * given period and house guids with each item's own request data.
 */
using DBSetExtension;
using GisGkhHttp.Model.HouseManagment;
using GisGkhHttp.Model.Houses;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhHttp.Data.HouseManagment
{
    public class DataQualityControlContext
    {
        private ProfileDataHelper dataHelper;

        public string HomeFias { get; set; }

        public int? Month { get; set; }

        public int? Year { get; set; }

        public string HomeAddress { get; set; }

        public List<DataQualityControl> QualityControl { get; set; }

        /// <summary>
        /// The key is dynamic, so its members are resolved at run time, and a key without any of
        /// these four members fails with a runtime binder error.
        /// </summary>
        public DataQualityControlContext(ProfileDataHelper dataHelper, IGrouping<dynamic, DBRow> groupedByList)
        {
            this.dataHelper = dataHelper;
            HomeFias = groupedByList.Key.HomeFias;
            Month = groupedByList.Key.Month;
            Year = groupedByList.Key.Year;
            HomeAddress = groupedByList.Key.HomeAddress;

            // The key values are set above before the rows are wrapped, so every item gets a
            // context that already holds them.
            QualityControl = groupedByList.Select(p => new DataQualityControl(dataHelper, p, this)).ToList();
        }


        public WorkEstimation GetCreateData(WorkFixingResult workFix, ReportingPeriod period, HouseInfo house)
        {
            return new WorkEstimation
            {
                Estimation = new Estimation
                {
                    ReportingPeriodGuid = period.Guid,
                    HouseGuid = house.Guid,
                    Period = new MonthYear
                    {
                        Month = this.Month,
                        Year = this.Year
                    }
                },
                EstimationList = QualityControl.Select(p => p.GetCreateData(workFix)).ToArray(),
            };
        }
    }
}
