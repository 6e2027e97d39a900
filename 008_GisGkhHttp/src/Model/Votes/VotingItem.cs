/*
 * Maps one voting record from JSON: identifiers, house, voting form and date, protocol status and
 * date, authorship and permission flags. Properties typed object take any JSON value as Json.NET
 * reads it, primitives or a JObject. The nullable flags stay null when a key is missing or null.
 */
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.Votes.Search;
using GisGkhHttp.Model.Voting.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace GisGkhHttp.Model.Votes
{
    public class VotingItem
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime { get; set; }

        [JsonProperty("lastEventDate")]
        public string LastEventDate { get; set; }

        [JsonProperty("createDate")]
        public object CreateDate { get; set; }

        [JsonProperty("protocolGuid")]
        public string ProtocolGuid { get; set; }

        [JsonProperty("protocolCode")]
        public string ProtocolCode { get; set; }

        [JsonProperty("messageGuid")]
        public string MessageGuid { get; set; }

        [JsonProperty("votingSubject")]
        public object VotingSubject { get; set; }

        [JsonProperty("house")]
        public House House { get; set; }

        [JsonProperty("votingForm")]
        public string VotingForm { get; set; }

        [JsonProperty("votingDate")]
        public VotingDate VotingDate { get; set; }

        /// <summary>
        /// Read and written by enum name through StringEnumConverter. It is the same enum that
        /// VotesSearchParams filters on, so a status read here can be put straight into that status
        /// list. Because it is non-nullable, a missing key leaves the enum's zero value.
        /// </summary>
        [JsonProperty("votingProtocolStatus")]
        [JsonConverter(typeof(StringEnumConverter))]
        public VotingProtocolStatusEnum VotingProtocolStatus { get; set; }

        [JsonProperty("editable")]
        public bool? Editable { get; set; }

        /// <summary>
        /// Parsed by the project's DateTimeWorkConverter instead of Json.NET's default date
        /// handling. It stays null when the key is absent.
        /// </summary>
        [JsonProperty("protocolDate")]
        [JsonConverter(typeof(DateTimeWorkConverter))]
        public DateTime? ProtocolDate { get; set; }

        [JsonProperty("signedBy")]
        public string SignedBy { get; set; }

        [JsonProperty("isCurrentUserInitiator")]
        public bool? IsCurrentUserInitiator { get; set; }

        [JsonProperty("createdBy")]
        public string CreatedBy { get; set; }

        [JsonProperty("createdByOrgRootGuid")]
        public string CreatedByOrgRootGuid { get; set; }

        [JsonProperty("deletable")]
        public bool? Deletable { get; set; }

        [JsonProperty("hasPermissionToMessage")]
        public object HasPermissionToMessage { get; set; }

        [JsonProperty("isHistoryHidden")]
        public bool? IsHistoryHidden { get; set; }

        [JsonProperty("makingDecisionDate")]
        public object MakingDecisionDate { get; set; }
    }
}
