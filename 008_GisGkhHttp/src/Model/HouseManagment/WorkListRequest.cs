/*
 * Json.NET request wrapper and model for a house's work list, with methods that move a list
 * between DRAFT, APPROVED, CANCELLED and TERMINATED through calls on profileDataHelper.Service. A
 * transition runs Update to refetch the list by Guid and strip fields, sends this instance to a
 * service call, and runs Update again to pick up the service's new state. Before an approve call,
 * PrepareFieldsForApprove numbers the items and nulls fields across the whole tree, and
 * NullValueHandling.Ignore leaves those fields out of the JSON. IsInRange is a separate check of
 * the plan's month period against a date range.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.HouseManagment
{
    public class WorkListRequest
    {
        /// <summary>
        /// Has no NullValueHandling, so a null list is written as an explicit null.
        /// </summary>
        [JsonProperty("workList")]
        public WorkList WorkList { get; set; }
    }

    public class WorkList
    {
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public string Guid { get; set; }

        [JsonProperty("lastUpdateUnixTime", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateUnixTime { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public object CreateDate { get; set; }

        [JsonProperty("readOnly", NullValueHandling = NullValueHandling.Ignore)]
        public bool? ReadOnly { get; set; }

        [JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
        public object Active { get; set; }

        [JsonProperty("houseGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseGuid { get; set; }

        [JsonProperty("period", NullValueHandling = NullValueHandling.Ignore)]
        public Period Period { get; set; }

        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
        public WorkListStatus? Status { get; set; }

        [JsonProperty("wasApproved", NullValueHandling = NullValueHandling.Ignore)]
        public bool? WasApproved { get; set; }

        [JsonProperty("summary", NullValueHandling = NullValueHandling.Ignore)]
        public Summary Summary { get; set; }

        [JsonProperty("agreement", NullValueHandling = NullValueHandling.Ignore)]
        public Agreement Agreement { get; set; }

        [JsonProperty("attachmentList", NullValueHandling = NullValueHandling.Ignore)]
        public AttachmentList[] AttachmentList { get; set; }

        [JsonProperty("planExists", NullValueHandling = NullValueHandling.Ignore)]
        public bool? PlanExists { get; set; }

        [JsonProperty("workListItems", NullValueHandling = NullValueHandling.Ignore)]
        public WorkListItem[] WorkListItems { get; set; }

        [JsonProperty("houseTypeCode", NullValueHandling = NullValueHandling.Ignore)]
        public string HouseTypeCode { get; set; }

        // Для отмены плана
        [JsonProperty("terminationReason", NullValueHandling = NullValueHandling.Ignore)]
        public object TerminationReason { get; set; }

        /// <summary>
        /// Every Update nulls OrganizationGuid, OrganizationName, Address and Demolished, so these
        /// values are not sent back in request bodies.
        /// </summary>
        [JsonProperty("organizationGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string OrganizationGuid { get; set; }

        [JsonProperty("organizationName", NullValueHandling = NullValueHandling.Ignore)]
        public string OrganizationName { get; set; }

        [JsonProperty("address", NullValueHandling = NullValueHandling.Ignore)]
        public string Address { get; set; }

        [JsonProperty("demolished", NullValueHandling = NullValueHandling.Ignore)]
        public bool? Demolished { get; set; }

        /// <summary>
        /// Guid must be set, because it selects the list to fetch. The result's CopyProperties is
        /// called with this instance, and then five members are nulled. Callers that read them
        /// after Update see null, and they are omitted from the next body sent.
        /// </summary>
        internal void Update(ProfileDataHelper profileDataHelper)
        {
            profileDataHelper.Service.GetWorkList(Guid).CopyProperties(this);

            OrganizationGuid = null;
            OrganizationName = null;
            Address = null;
            Demolished = null;
            ReadOnly = null;
        }

        /// <summary>
        /// The branch is chosen from Status as it stands on the instance, before any refresh. A
        /// draft is deleted; if WorkListDelete returns false, the draft is approved and then
        /// terminated. Any other status, including CANCELLED, TERMINATED or null, takes the else
        /// path and goes straight to WorkListTerminate.
        /// </summary>
        internal void ToTerminate(ProfileDataHelper profileDataHelper)
        {
            //если план в состоянии чернового, то просто его удаляем
            if (Status == WorkListStatus.DRAFT)
            {
                Update(profileDataHelper);
                var deleteResult = profileDataHelper.Service.WorkListDelete(this);
                //Если не получилось его удалить, он переходит в утвержденное состояние, соответственно нужно его отменить
                if (!deleteResult)
                {
                    //Не получилось удалить черновик. переводим его в утвержденное для отмены
                    PrepareFieldsForApprove();
                    // PrepareFieldsForApprove has just nulled Status and other fields, so Update
                    // must refetch the list before WorkListTerminate is sent.
                    profileDataHelper.Service.WorkListApprove(this);
                    Update(profileDataHelper);

                    profileDataHelper.Service.WorkListTerminate(this);
                }

                // Runs after either outcome of the delete, refetching by the same Guid.
                Update(profileDataHelper);
            }
            //Если в состоянии утвержденного, то просто отменяем
            else
            {
                Update(profileDataHelper);
                profileDataHelper.Service.WorkListTerminate(this);
                Update(profileDataHelper);
            }
        }

        /// <summary>
        /// DRAFT and CANCELLED follow the same path: refresh, prepare, approve, refresh. APPROVED
        /// does nothing, and any other status, such as TERMINATED or null, matches no branch and
        /// makes no call.
        /// </summary>
        internal void ToApprove(ProfileDataHelper profileDataHelper)
        {
            if (Status == WorkListStatus.DRAFT)
            {
                Update(profileDataHelper);

                //Если черновик, то нужно поставить значения из чеки списков относительно порядка элементов
                PrepareFieldsForApprove();

                profileDataHelper.Service.WorkListApprove(this);
                Update(profileDataHelper);
            }
            else if (Status == WorkListStatus.APPROVED)
            {
                //уже утверждён
            }
            else if (Status == WorkListStatus.CANCELLED)
            {
                Update(profileDataHelper);

                //Если был отменён, то нужно поставить значения из чеки списков относительно порядка элементов
                PrepareFieldsForApprove();

                profileDataHelper.Service.WorkListApprove(this);
                Update(profileDataHelper);
            }
        }

        /// <summary>
        /// Only APPROVED leads to a call, WorkListCancel, with an Update before and after it. DRAFT
        /// and CANCELLED are left as they are, and other statuses match no branch.
        /// </summary>
        internal void ToDraft(ProfileDataHelper profileDataHelper)
        {
            if (Status == WorkListStatus.DRAFT)
            {
                //уже черновик 
            }
            else if (Status == WorkListStatus.CANCELLED)
            {
                //отменённый нельзя вернуть в черновик
            }
            else if (Status == WorkListStatus.APPROVED)
            {
                Update(profileDataHelper);

                profileDataHelper.Service.WorkListCancel(this);
                Update(profileDataHelper);
            }
        }

        /// <summary>
        /// WorkListItems must be non-null, or the foreach throws. Items are numbered in array
        /// order, so three items get SortIndex 1, 2 and 3 whatever they held before. Status,
        /// WasApproved, Summary and PlanExists are nulled so they are not sent, and Status stays
        /// null on this instance until the next Update.
        /// </summary>
        private void PrepareFieldsForApprove()
        {
            Status = null;
            WasApproved = null;
            Summary = null;
            PlanExists = null;

            var i = 1;
            foreach (var item in WorkListItems)
            {
                item.SortIndex = i;                
                item.PrepareFieldsForApprove();
                i++;
            }
        }

        /// <summary>
        /// Period must have From and To, each with Month and Year set. Calling .Value on a missing
        /// part throws InvalidOperationException, and a month outside 1 to 12 makes the DateTime
        /// constructor throw.
        /// </summary>
        internal bool IsInRange(System.DateTime FromDate, System.DateTime ToDate)
        {
            // pFrom is the first day of its month and pTo the last instant of its month, so a plan
            // ending in March matches a range starting 15 March.
            var pFrom = new System.DateTime(Period.From.Year.Value, Period.From.Month.Value, 1);
            var pTo = new System.DateTime(Period.To.Year.Value, Period.To.Month.Value, 1).AddMonths(1).AddTicks(-1);

            // A TERMINATED plan never matches; any other status, including null, goes on to the
            // overlap test.
            if (Status != WorkListStatus.TERMINATED)
            {
                // The four inclusive checks together detect any overlap: the range start or end
                // lies in the period, or the period start or end lies in the range. Example: for
                // months 1 to 3 of a year, pFrom is 1 Jan 00:00 and pTo is the end of 31 Mar. A
                // range from 15 Feb to 10 Apr passes the first check, and 1 Dec of the year before
                // to 31 Dec passes the third. A range whose FromDate is after its ToDate can only
                // match through the first two checks.
                if (pFrom <= FromDate && FromDate <= pTo) return true;
                else
                if (pFrom <= ToDate && ToDate <= pTo) return true;
                else
                if (FromDate <= pFrom && pFrom <= ToDate) return true;
                else
                if (FromDate <= pTo && pTo <= ToDate) return true;
            }

            return false;
        }
    }
}
