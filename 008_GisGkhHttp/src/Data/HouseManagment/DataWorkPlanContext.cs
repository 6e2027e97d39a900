/*
 * Collects a house's work plan so a database copy can be compared with the service's and sent
 * back. Database rows already grouped by house, month and year are regrouped by
 * MKDWORKPLAN_SERVICENAME into one DataWorkPlan per service. A service WorkPlan needs two lookups
 * to recover HomeFias. GetCreateData turns the plans into a request against a fetched work list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhHttp.Data.HouseManagment
{
    class DataWorkPlanContext : IEquatable<DataWorkPlanContext>
    {
        private ProfileDataHelper DataHelper { get; set; }

        public DataWorkPlanContext(ProfileDataHelper DataHelper, IGrouping<dynamic, DBSetExtension.DBRow> groupedWorkPlan)
        {
            this.DataHelper = DataHelper;
            // The key must carry HomeFias, Month and Year properties.
            HomeFias = groupedWorkPlan.Key.HomeFias;
            Month = groupedWorkPlan.Key.Month;
            Year = groupedWorkPlan.Key.Year;

            var groupedWorkPlanByService = groupedWorkPlan.GroupBy(x => new { ServiceName = DataBase.GetDBValue<string>("MKDWORKPLAN_SERVICENAME", x) });
            WorkPlans = new List<DataWorkPlan>(
                groupedWorkPlanByService
                .Select(p => new DataWorkPlan(DataHelper, p)));
        }

        public DataWorkPlanContext(ProfileDataHelper DataHelper, Model.HouseManagment.WorkPlan gisData)
        {
            // The work list supplies the house guid, and the house lookup then supplies the
            // HomeFias value that Equals compares. Month and Year stay null on this path.
            var workList = DataHelper.Service.GetWorkList(gisData.WorkListGuid);
            this.DataHelper = DataHelper;
            HomeFias = DataHelper.Service.GetHouse(workList.HouseGuid, "1").Address.House.HouseGuid;
            WorkPlans = new List<DataWorkPlan>(
                gisData.WorkPlanItems
                .Select(p => new DataWorkPlan(DataHelper, p))
                );
        }

        public string HomeFias { get; set; }
        public int? Month { get; set; }
        public int? Year { get; set; }
        public List<DataWorkPlan> WorkPlans { get; set; }

        internal Model.HouseManagment.WorkListSearchRequest GetWorkListRequest(Model.Houses.HouseInfo house)
        {
            var result = new Model.HouseManagment.WorkListSearchRequest
            {
                HouseGuid = house.Guid
            };
            return result;
        }

        /// <summary>
        /// Year comes from the argument, not the property. Every plan item resolves against the
        /// same work list, so one missing service name throws from DataWorkPlan.GetCreateData.
        /// </summary>
        internal Model.HouseManagment.WorkPlan GetCreateData(Model.HouseManagment.WorkList currentWorkListGis, int? Year)
        {
            var result = new Model.HouseManagment.WorkPlan
            {
                WorkListGuid = currentWorkListGis.Guid,
                WorkPlanItems = WorkPlans.Select(p => p.GetCreateData(currentWorkListGis)).ToArray(),
                Year = Year
            };
            return result;
        }
        /// <summary>
        /// Month and Year are not compared. Plans are sorted by service name and compared pairwise
        /// with DataWorkPlan.Equals.
        /// </summary>
        public bool Equals(DataWorkPlanContext other)
        {
            if (this.HomeFias != other.HomeFias)
                return false;
            if (!this.WorkPlans.OrderBy(t => t.ServiceName).SequenceEqual(other.WorkPlans.OrderBy(t => t.ServiceName)))
                return false;
            return true;
        }
    }
}
