/*
 * Holds one service's work plan, made of its name and the month entries under it. The row
 * constructor takes rows grouped by service name and turns each row into a DataMonthlyWork. The
 * model constructor does the same from a WorkPlanItem. GetCreateData resolves the name against a
 * fetched work list to fill in identifiers, and Equals compares name and month entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhHttp.Data.HouseManagment
{
    class DataWorkPlan : IEquatable<DataWorkPlan>
    {
        private ProfileDataHelper DataHelper { get; set; }

        /// <summary>
        /// The key must expose ServiceName, as built by the anonymous-type grouping in
        /// DataWorkPlanContext. Because the key is dynamic, that lookup is bound at run time.
        /// </summary>
        public DataWorkPlan(ProfileDataHelper DataHelper, IGrouping<dynamic, DBSetExtension.DBRow> groupedWorkPlanByServiceName)
        {
            ServiceName = groupedWorkPlanByServiceName.Key.ServiceName;
            MonthlyWorks = new List<DataMonthlyWork>(
                groupedWorkPlanByServiceName
                .Select(p => new DataMonthlyWork(DataHelper, p)));
        }

        public DataWorkPlan(ProfileDataHelper DataHelper, Model.HouseManagment.WorkPlanItem gisData)
        {
            ServiceName = gisData.Work.WorkName;
            MonthlyWorks = new List<DataMonthlyWork>(
                gisData.MonthlyWorks
                .Select(p => new DataMonthlyWork(DataHelper, p))
                );
        }

        public string ServiceName { get; set; }

        public List<DataMonthlyWork> MonthlyWorks { get; set; }

        public Model.HouseManagment.WorkPlanItem GetCreateData(Model.HouseManagment.WorkList currentWorkListGis)
        {
            // Matching is by exact work name. SingleOrDefault gives null when nothing matches and
            // throws when several items share the name.
            var currentWorkList = currentWorkListGis.WorkListItems.Where(p => p.Work.WorkName == ServiceName)
                .SingleOrDefault();
            if (currentWorkList == null)
            {
                // The message names the period as month.year-month.year and the service name that
                // was not found.
                throw new Exception($"В перечне работ за период \"{currentWorkListGis.Period.From.Month}.{currentWorkListGis.Period.From.Year}-{currentWorkListGis.Period.To.Month}.{currentWorkListGis.Period.To.Year}\" не найдена услуга с нименованием \"{ServiceName}\"");
            }
            // Work, WorkType and SortIndex come from the work-list entry, not from this object.
            // Only the month entries are taken from local data.
            var result = new Model.HouseManagment.WorkPlanItem
            {
                Work = new Model.HouseManagment.Work
                {
                    Guid = currentWorkList.Work.Guid,
                    Code = currentWorkList.Work.Code,
                },
                WorkType = new Model.HouseManagment.WorkType
                {
                    Guid = currentWorkList.WorkType.Guid,
                    Code = currentWorkList.WorkType.Code,
                },
                SortIndex = currentWorkList.SortIndex,
                MonthlyWorks = MonthlyWorks.Select(p => p.GetCreateData()).ToArray()
            };
            return result;
        }
        public bool Equals(DataWorkPlan other)
        {
            if (this.ServiceName != other.ServiceName)
                return false;
            // Both sides are sorted by year, then month, and compared pairwise with
            // DataMonthlyWork.Equals. Their original order is ignored, but the counts must match.
            if (!this.MonthlyWorks.OrderBy(t => t.Year).ThenBy(t => t.Month)
                .SequenceEqual(other.MonthlyWorks.OrderBy(t => t.Year).ThenBy(t => t.Month)))
                return false;
            return true;
        }
    }
}
