/*
 * Holds a full management agreement or regulation as exchanged with the agreements REST service;
 * dates pass through DateConverter and most enums are written by name. Update re-reads the record:
 * it picks the regulations or managements endpoint from AgreementType, fetches a fresh
 * AgreementData for the current Guid through the Service of ProfileDataHelper, and copies that
 * result onto the existing instance. Guid and AgreementType must therefore be set before Update is
 * called.
 */
using GisGkhHttp.CustomJson;
using GisGkhHttp.Helpers;
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.Managment.Agreement.AdditionalClasses;
using GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.Address;
using GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.Enums;
using GisGkhHttp.Model.Managment.Agreement.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Reflection;


namespace GisGkhHttp.Model.Managment.Agreement.AgreementData
{
    [System.Reflection.Obfuscation(Feature = "trigger", Exclude = false)]
    public class AgreementData
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// A plain long, so a missing lastUpdate reads as zero.
        /// </summary>
        [JsonProperty("lastUpdate")]
        public long LastUpdate { get; set; }

        [JsonProperty("agreementType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public AgreementType AgreementType { get; set; }
        [JsonProperty("versionInfoDTO")]
        public VersionInfoDTO VersionInfoDTO { get; set; }

        [JsonProperty("number")]
        public string Number { get; set; }

        /// <summary>
        /// SignDate, EffectiveDate and EndDate are non-nullable, so an absent key leaves
        /// DateTime.MinValue. TerminationDate and AnnulmentDate below are nullable and stay null
        /// instead.
        /// </summary>
        [JsonProperty("signDate")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime SignDate { get; set; }

        [JsonProperty("effectiveDate")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime EffectiveDate { get; set; }

        [JsonProperty("endDate")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// AgreementStatus and DbStatus share the ManagementAgreementStatus enum, are read from
        /// separate keys, and are both written by member name.
        /// </summary>
        [JsonProperty("agreementStatus")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ManagementAgreementStatus AgreementStatus { get; set; }

        [JsonProperty("dbStatus")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ManagementAgreementStatus DbStatus { get; set; }

        [JsonProperty("actual")]
        public bool Actual { get; set; }

        [JsonProperty("published")]
        public bool Published { get; set; }

        [JsonProperty("managedObjectList")]
        public ManagedObject[] ManagedObjectList { get; set; }

        /// <summary>
        /// TotalCount is read from its own key as a separate int; it is not computed from the
        /// length of ManagedObjectList.
        /// </summary>
        [JsonProperty("totalCount")]
        public int TotalCount { get; set; }

        [JsonProperty("asyncInProgress")]
        public bool AsyncInProgress { get; set; }

        [JsonProperty("managementOrgRootGuid")]
        public string ManagementOrgRootGuid { get; set; }

        [JsonProperty("terminationDate")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime? TerminationDate { get; set; }

        [JsonProperty("managementOrgGuid")]
        public string ManagementOrgGuid { get; set; }

        [JsonProperty("agreementPartyType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public AgreementPartyType AgreementPartyType { get; set; }

        /// <summary>
        /// Term is a plain int, so a missing key reads as zero.
        /// </summary>
        [JsonProperty("term")]
        public int Term { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        [JsonProperty("agreementBasis")]
        public AgreementBasis AgreementBasis { get; set; }

        [JsonProperty("fromExternalSystem")]
        public bool FromExternalSystem { get; set; }

        [JsonProperty("hasAdditionalAgreements")]
        public bool HasAdditionalAgreements { get; set; }

        [JsonProperty("terminationReason")]
        public TerminationReason TerminationReason { get; set; }

        [JsonProperty("annulmentDate")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime? AnnulmentDate { get; set; }

        [JsonProperty("annulmentReason")]
        public AnnulmentReason AnnulmentReason { get; set; }

        [JsonProperty("meteringMeasurementPeriodFrom")]
        public DayMonth MeteringMeasurementPeriodFrom { get; set; }

        [JsonProperty("meteringMeasurementPeriodTo")]
        public DayMonth MeteringMeasurementPeriodTo { get; set; }

        [JsonProperty("paymentDay")]
        public DayMonth PaymentDay { get; set; }

        [JsonProperty("gkuPaymentDay")]
        public DayMonth GkuPaymentDay { get; set; }

        [JsonProperty("ownerVotingGuidList")]
        public object[] OwnerVotingGuidList { get; set; }

        /// <summary>
        /// The attachment groups are FileDetails arrays, and each is null rather than empty when
        /// its key is absent.
        /// </summary>
        [JsonProperty("protocol")]
        public FileDetails[] Protocol { get; set; }

        [JsonProperty("protocolPoll")]
        public FileDetails[] ProtocolPoll { get; set; }

        [JsonProperty("terminationDocument")]
        public FileDetails[] TerminationDocument { get; set; }

        [JsonProperty("additionalInformation")]
        public FileDetails[] AdditionalInformation { get; set; }

        [JsonProperty("ownerRegisterAttatchments")]
        public FileDetails[] OwnerRegisterAttatchments { get; set; }

        /// <summary>
        /// The internal setter stops other assemblies from assigning this property, while the
        /// JsonProperty attribute still lets Json.NET fill it on read.
        /// </summary>
        [JsonProperty("cooperativeBuilderAttachments")]
        public FileDetails[] CooperativeBuilderAttachments { get; internal set; }

        [JsonProperty("userAccept")]
        public bool UserAccept { get; set; }

        [JsonProperty("secondPartyOrg")]
        public SecondPartyOrg SecondPartyOrg { get; set; }

        [JsonProperty("secondPartyOrgGuid")]
        public object SecondPartyOrgGuid { get; set; }

        [JsonProperty("secondPartyOrgRootGuid")]
        public string SecondPartyOrgRootGuid { get; set; }

        /// <summary>
        /// A nullable enum written by name; without an Ignore setting, an unset value is sent as
        /// JSON null.
        /// </summary>
        [JsonProperty("applicationBaseType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ApplicationBaseType? ApplicationBaseType { get; set; }

        [JsonProperty("startExploitationPermit")]
        public object[] StartExploitationPermit { get; set; }

        [JsonProperty("regulation")]
        public object[] Regulation { get; set; }

        [JsonProperty("openCompetitionExists")]
        public bool OpenCompetitionExists { get; set; }

        [JsonProperty("purchaseNumber")]
        public string PurchaseNumber { get; set; }

        [JsonProperty("prolonged")]
        public bool Prolonged { get; set; }

        [JsonProperty("autoProlongation")]
        public bool AutoProlongation { get; set; }

        [JsonProperty("allowTransfer")]
        public bool? AllowTransfer { get; set; }
        /// <summary>
        /// From here on, the organisation fields use NullValueHandling.Ignore, so null strings and
        /// a null ManagementOrg are omitted on output. The non-nullable UnlimitedTerm, ZhskBuilding
        /// and ProtocolEmpty are still always written.
        /// </summary>
        [JsonProperty("organizationRootGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string OrganizationRootGuid { get; set; }

        [JsonProperty("organizationGuid", NullValueHandling = NullValueHandling.Ignore)]
        public string OrganizationGuid { get; set; }

        [JsonProperty("unlimitedTerm", NullValueHandling = NullValueHandling.Ignore)]
        public bool UnlimitedTerm { get; set; }

        [JsonProperty("orgRegistrationDate", NullValueHandling = NullValueHandling.Ignore)]
        public string OrgRegistrationDate { get; set; }

        [JsonProperty("zhskBuilding", NullValueHandling = NullValueHandling.Ignore)]
        public bool ZhskBuilding { get; set; }

        [JsonProperty("protocolEmpty", NullValueHandling = NullValueHandling.Ignore)]
        public bool ProtocolEmpty { get; set; }

        [JsonProperty("managementOrg", NullValueHandling = NullValueHandling.Ignore)]
        public ManagementOrg ManagementOrg { get; set; }

        [JsonProperty("transferRightProducer")]
        public bool? TransferRightProducer { get; set; }

        [JsonProperty("createdWithinReorganization")]
        public bool? CreatedWithinReorganization { get; set; }
        [JsonProperty("source")]
        public string Source { get; set; }
        /// <summary>
        /// Обновление данных объекта
        /// </summary>
        public void Update(ProfileDataHelper pdf)
        {
            // Receives the freshly fetched copy; this instance changes only at the copy step at
            // the end.
            AgreementData agreementData;
            // REGULATION records are read from the regulations route and every other AgreementType
            // from managements, so a wrong AgreementType asks the wrong endpoint for this Guid.
            if (AgreementType == AgreementType.REGULATION) 
            {
                // Two paths go to SendGetRequest: the REST resource to read, built from Guid, and
                // a second charter edit-page path built from the same Guid.
                agreementData = pdf.Service.SendGetRequest<AgreementData>(
                  $"/agreements/api/rest/services/agreements/regulations/{Guid}",
                  $"/charter/edit/info/{Guid}");
            }
            else 
            {
                // The same call for management agreements, with the contract edit-page path as the
                // second argument; if Guid is null, both paths end in an empty segment.
                agreementData = pdf.Service.SendGetRequest<AgreementData>(
                    $"agreements/api/rest/services/agreements/managements/{Guid}",
                  $"/agreements/contract/edit/{Guid}/info");
            }

            // Hands the fetched object and this instance to CopyProperties, so the caller's
            // existing reference sees the new values instead of receiving a new object.
            agreementData.CopyProperties(this);
        }
    }

}
