/*
 * Json.NET model for a unit-of-measure reference entry in which every member is typed as object,
 * so it carries back whatever JSON the service returned. PrepareFieldsForApprove is reached
 * through WorkListItem before an approve call. It clears most descriptive members, and because all
 * members use NullValueHandling.Ignore, the cleared ones disappear from the serialized request.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.HouseManagment
{
    public class Okei
    {
        /// <summary>
        /// Typed as object, so a guid read from a string token stays a string and is written back
        /// unchanged.
        /// </summary>
        [JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
        public object Guid { get; set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public object Code { get; set; }

        [JsonProperty("rootEntityGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object RootEntityGuid { get; set; }

        [JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
        public object Actual { get; set; }

        [JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
        public object LastUpdateDate { get; set; }

        [JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
        public object CreateDate { get; set; }

        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public object Name { get; set; }

        [JsonProperty("nationalSymbolName", NullValueHandling = NullValueHandling.Ignore)]
        public object NationalSymbolName { get; set; }

        [JsonProperty("internationalSymbolName", NullValueHandling = NullValueHandling.Ignore)]
        public object InternationalSymbolName { get; set; }

        [JsonProperty("nationalCodeName", NullValueHandling = NullValueHandling.Ignore)]
        public object NationalCodeName { get; set; }

        [JsonProperty("internationalCodeName", NullValueHandling = NullValueHandling.Ignore)]
        public object InternationalCodeName { get; set; }

        [JsonProperty("hasChildren", NullValueHandling = NullValueHandling.Ignore)]
        public object HasChildren { get; set; }

        [JsonProperty("fromOkei", NullValueHandling = NullValueHandling.Ignore)]
        public object FromOkei { get; set; }

        [JsonProperty("removalReason", NullValueHandling = NullValueHandling.Ignore)]
        public object RemovalReason { get; set; }

        [JsonProperty("existingEntry", NullValueHandling = NullValueHandling.Ignore)]
        public object ExistingEntry { get; set; }

        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        public object Status { get; set; }

        [JsonProperty("comment", NullValueHandling = NullValueHandling.Ignore)]
        public object Comment { get; set; }

        [JsonProperty("description", NullValueHandling = NullValueHandling.Ignore)]
        public object Description { get; set; }

        [JsonProperty("parentGuid", NullValueHandling = NullValueHandling.Ignore)]
        public object ParentGuid { get; set; }

        [JsonProperty("podrazdel", NullValueHandling = NullValueHandling.Ignore)]
        public object Podrazdel { get; set; }

        /// <summary>
        /// Sets twelve members to null and keeps Guid, Code, RootEntityGuid, LastUpdateDate,
        /// CreateDate, RemovalReason, ExistingEntry and Description, which are written only when
        /// non-null. The cleared values are gone from this instance afterwards, so anything that
        /// needs them must read them first or refresh the list.
        /// </summary>
        internal void PrepareFieldsForApprove()
        {
            Actual = null;
            Name = null;
            NationalSymbolName = null;
            NationalCodeName = null;
            HasChildren = null;
            FromOkei = null;
            Status = null;
            ParentGuid = null;
            Podrazdel = null;
            InternationalSymbolName = null;
            InternationalCodeName = null;
            Comment = null;
        }
    }
}
