/*
 * Maps the JSON of a member of an association or cooperative in two classes. HoaMemberData is the
 * wide record that search results and detail payloads deserialize into, and HoaMemberSave is a
 * narrower set of the same keys. Dates pass through DateConverter, Status and TerminationReason
 * are written as enum names by StringEnumConverter, and ElectionInfo goes through
 * AliasEnumConverter. Update fetches the record for the stored HoaMemberGuid through the helper's
 * Service and hands this instance to CopyProperties, so the GUID must be set before the call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using GisGkhHttp.CustomJson;
using GisGkhHttp.Helpers;
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.HoaMembers.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.HoaMembers
{
    /// <summary>
    /// Most members carry NullValueHandling.Ignore, which drops a null from output and skips a JSON
    /// null on read. On the non-nullable HoaMemberVersion, ContainsAnnulHouse and IsCitizen it only
    /// guards reading, because writing always emits their value, 0 or false when unset. Members
    /// without it, such as Guid and the date pairs, are written as null when unset under default
    /// serializer settings.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "trigger")]
    public class HoaMemberData
    {
        [JsonProperty("guid")] public string Guid { get; set; }

        [JsonProperty("createDate"), JsonConverter(typeof(DateConverter))]
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// Typed as object with no converter, so any JSON kind is accepted and its form on read and
        /// write is left to the serializer defaults, unlike the DateConverter dates around it.
        /// </summary>
        [JsonProperty("lastEventDate")] public object LastEventDate { get; set; }

        [JsonProperty("hoaMemberGuid"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public string HoaMemberGuid { get; set; }

        [JsonProperty("hoaMemberVersion"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public int HoaMemberVersion { get; set; }

        [JsonProperty("name"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public string Name { get; set; }

        /// <summary>
        /// This enum is non-nullable and has no null handling. Its name is written out, and reading
        /// fails on a JSON null or on a name that HoaMemberStatus does not define.
        /// </summary>
        [JsonProperty("status"), JsonConverter(typeof(StringEnumConverter))]
        public HoaMemberStatus Status { get; set; }

        [JsonProperty("adoptionDate"), JsonConverter(typeof(DateConverter))]
        public DateTime? AdoptionDate { get; set; }

        [JsonProperty("containsAnnulHouse"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public bool ContainsAnnulHouse { get; set; }

        /// <summary>
        /// These two are plain bools with no null handling, so false is written when they are unset
        /// and a missing key reads as false.
        /// </summary>
        [JsonProperty("boardCommissionChairman")]
        public bool BoardCommissionChairman { get; set; }

        [JsonProperty("auditCommissionChairman")]
        public bool AuditCommissionChairman { get; set; }

        [JsonProperty("versionNumber")] public int VersionNumber { get; set; }

        [JsonProperty("electionInfo"), JsonConverter(typeof(AliasEnumConverter))]
        public ElectionInfo ElectionInfo { get; set; }

        [JsonProperty("boardFromDate"), JsonConverter(typeof(DateConverter))]
        public DateTime? BoardFromDate { get; set; }

        [JsonProperty("boardToDate"), JsonConverter(typeof(DateConverter))]
        public DateTime? BoardToDate { get; set; }

        [JsonProperty("boardChairmanFromDate"), JsonConverter(typeof(DateConverter))]
        public DateTime? BoardChairmanFromDate { get; set; }

        [JsonProperty("boardChairmanToDate"), JsonConverter(typeof(DateConverter))]
        public DateTime? BoardChairmanToDate { get; set; }

        [JsonProperty("auditCommissionFromDate"), JsonConverter(typeof(DateConverter))]
        public DateTime? AuditCommissionFromDate { get; set; }

        [JsonProperty("auditCommissionToDate"), JsonConverter(typeof(DateConverter))]
        public DateTime? AuditCommissionToDate { get; set; }

        [JsonProperty("auditCommissionChairmanFromDate"), JsonConverter(typeof(DateConverter))]
        public DateTime? AuditCommissionChairmanFromDate { get; set; }

        [JsonProperty("auditCommissionChairmanToDate"), JsonConverter(typeof(DateConverter))]
        public DateTime? AuditCommissionChairmanToDate { get; set; }

        [JsonProperty("isCitizen"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public bool IsCitizen { get; set; }

        [JsonProperty("hoaGuid"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public string HoaGuid { get; set; }

        [JsonProperty("hoaRootGuid"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public string HoaRootGuid { get; set; }

        [JsonProperty("organizationInfo"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public OrganizationInfo OrganizationInfo { get; set; }

        [JsonProperty("personInfo"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public PersonInfo PersonInfo { get; set; }

        [JsonProperty("ownershipInfoList"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public List<OwnershipInfoList> OwnershipInfoList { get; set; }

        [JsonProperty("phone"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public string Phone { get; set; }

        [JsonProperty("fax"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public string Fax { get; set; }

        [JsonProperty("email"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public string Email { get; set; }

        /// <summary>
        /// Nullable and ignored when null, so leaving Member unset omits the key entirely, whereas
        /// HoaMemberSave writes its member key as null.
        /// </summary>
        [JsonProperty("member"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public bool? Member { get; set; }


        //создание
        [JsonProperty("membershipApplicationAttachments"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public FileDetails[] MembershipApplicationAttachments { get; set; }

        /// <summary>
        /// FullName, EntranceFee and ContributionShare are typed object with no converter attached,
        /// so they hold any JSON value, numbers or strings alike, and are left out of output when
        /// null.
        /// </summary>
        [JsonProperty("fullName"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public object FullName { get; set; }

        [JsonProperty("entranceFee"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public object EntranceFee { get; set; }

        [JsonProperty("contributionShare"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public object ContributionShare { get; set; }

        [JsonProperty("isPerson"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public bool? IsPerson { get; set; }

        //удаление
        [JsonProperty("terminationDate"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public object TerminationDate { get; set; }

        /// <summary>
        /// Uses the same FileDetails element type as MembershipApplicationAttachments, and both
        /// arrays are dropped from output when null.
        /// </summary>
        [JsonProperty("terminationApplicationAttachments"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public FileDetails[] TerminationApplicationAttachments { get; set; }

        [JsonProperty("annulmentReason"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public string AnnulmentReason { get; set; }

        /// <summary>
        /// A nullable int separate from the non-nullable HoaMemberVersion and VersionNumber. Only
        /// this one disappears from output when unset.
        /// </summary>
        [JsonProperty("version"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public int? Version { get; set; }

        /// <summary>
        /// Nullable here, so an unset reason is omitted. HoaMemberTerminate declares a non-nullable
        /// TerminationReason of the same enum, which is always written.
        /// </summary>
        [JsonProperty("terminationReason"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        [JsonConverter(typeof(StringEnumConverter))]
        public Enums.TerminationReason? TerminationReason { get; set; }

        [JsonProperty("actual"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public bool? Actual { get; set; }

        /// <summary>
        /// The fetch is keyed only by HoaMemberGuid, so that must be filled in first. The record
        /// returned by GetHoaMember on pdf.Service is the receiver of CopyProperties and this
        /// instance is its argument. A null pdf or Service throws before any fetch.
        /// </summary>
        public void Update(ProfileDataHelper pdf)
        {
            pdf.Service.GetHoaMember(this.HoaMemberGuid).CopyProperties(this);
        }
    }


    /// <summary>
    /// Carries the keys of HoaMemberData minus status, name, version-number, termination and
    /// several flag fields. Only HoaMemberGuid and Version are dropped when null, so every other
    /// unset reference or nullable member is written as JSON null. IsPerson is a plain bool here,
    /// so false is sent when unset. Guid and OrganizationInfo are typed object rather than string
    /// and OrganizationInfo.
    /// </summary>
    [Obfuscation(Exclude = false, Feature = "trigger")]
    public class HoaMemberSave
    {
        [JsonProperty("guid")] public object Guid { get; set; }

        [JsonProperty("createDate"), JsonConverter(typeof(DateConverter))]
        public DateTime? CreateDate { get; set; }

        [JsonProperty("lastEventDate")] public object LastEventDate { get; set; }

        [JsonProperty("hoaGuid")] public string HoaGuid { get; set; }

        [JsonProperty("hoaRootGuid")] public string HoaRootGuid { get; set; }

        [JsonProperty("hoaMemberGuid"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public string HoaMemberGuid { get; set; }

        [JsonProperty("organizationInfo")] public object OrganizationInfo { get; set; }

        [JsonProperty("personInfo")] public PersonInfo PersonInfo { get; set; }

        [JsonProperty("ownershipInfoList")]
        public List<OwnershipInfoList> OwnershipInfoList { get; set; }

        [JsonProperty("phone")] public string Phone { get; set; }

        [JsonProperty("fax")] public string Fax { get; set; }

        [JsonProperty("email")] public string Email { get; set; }

        [JsonProperty("adoptionDate"), JsonConverter(typeof(DateConverter))]
        public DateTime? AdoptionDate { get; set; }

        [JsonProperty("electionInfo"), JsonConverter(typeof(AliasEnumConverter))]
        public ElectionInfo ElectionInfo { get; set; }

        [JsonProperty("member")] public bool? Member { get; set; }

        [JsonProperty("boardCommissionChairman")]
        public bool BoardCommissionChairman { get; set; }

        [JsonProperty("auditCommissionChairman")]
        public bool AuditCommissionChairman { get; set; }

        [JsonProperty("boardFromDate"), JsonConverter(typeof(DateConverter))]
        public DateTime? BoardFromDate { get; set; }

        [JsonProperty("boardToDate"), JsonConverter(typeof(DateConverter))]
        public DateTime? BoardToDate { get; set; }

        [JsonProperty("boardChairmanFromDate"), JsonConverter(typeof(DateConverter))]
        public DateTime? BoardChairmanFromDate { get; set; }

        [JsonProperty("boardChairmanToDate"), JsonConverter(typeof(DateConverter))]
        public DateTime? BoardChairmanToDate { get; set; }

        [JsonProperty("auditCommissionFromDate"), JsonConverter(typeof(DateConverter))]
        public DateTime? AuditCommissionFromDate { get; set; }

        [JsonProperty("auditCommissionToDate"), JsonConverter(typeof(DateConverter))]
        public DateTime? AuditCommissionToDate { get; set; }

        [JsonProperty("auditCommissionChairmanFromDate"), JsonConverter(typeof(DateConverter))]
        public DateTime? AuditCommissionChairmanFromDate { get; set; }

        [JsonProperty("auditCommissionChairmanToDate"), JsonConverter(typeof(DateConverter))]
        public DateTime? AuditCommissionChairmanToDate { get; set; }

        [JsonProperty("membershipApplicationAttachments")]
        public FileDetails[] MembershipApplicationAttachments { get; set; }

        [JsonProperty("fullName")] public object FullName { get; set; }

        [JsonProperty("entranceFee")] public object EntranceFee { get; set; }

        [JsonProperty("contributionShare")] public object ContributionShare { get; set; }

        [JsonProperty("isPerson")] public bool IsPerson { get; set; }

        [JsonProperty("version"
            , NullValueHandling = NullValueHandling.Ignore
        )]
        public int? Version { get; set; }
    }
}
