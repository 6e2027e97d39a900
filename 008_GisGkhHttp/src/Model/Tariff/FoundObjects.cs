/*
 * Deserialization target for one tariff record returned by a FoundObjectsSearch query, holding
 * version, publication, annulment and component data. Each timestamp arrives as three string keys:
 * the value, an offset and a zone name. This holds for the creation, last update, root-entity last
 * update and publish times, and this class never combines them into a DateTime. Nested references
 * such as UserInfo, OrganizationRef, TariffTypeNsiRef and the Component, OktmoRef and
 * NpaDocumentNsiRef arrays bind to their own model classes.
 */
using Newtonsoft.Json;
using System.Reflection;
using GisGkhHttp.Model.Accounts.AdditionalClasses;

namespace GisGkhHttp.Model.Tariff
{
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class FoundObjects
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }
        [JsonProperty("code")]
        public string Code { get; set; }
        [JsonProperty("headGuid")]
        public string HeadGuid { get; set; }
        /// <summary>
        /// VersionNumber is an int, so a missing versionNumber reads as 0, as do the component
        /// counts further down.
        /// </summary>
        [JsonProperty("versionNumber")]
        public int VersionNumber { get; set; }
        [JsonProperty("versionStatus")]
        public string VersionStatus { get; set; }
        [JsonProperty("creationDate")]
        public string CreationDate { get; set; }
        [JsonProperty("creationDateTimeZoneOffset")]
        public string CreationDateTimeZoneOffset { get; set; }
        [JsonProperty("creationDateTimeZone")]
        public string CreationDateTimeZone { get; set; }
        [JsonProperty("lastUpdate")]
        public string LastUpdate { get; set; }
        [JsonProperty("lastUpdateTimeZoneOffset")]
        public string LastUpdateTimeZoneOffset { get; set; }
        [JsonProperty("lastUpdateTimeZone")]
        public string LastUpdateTimeZone { get; set; }
        /// <summary>
        /// IsAnnuled and Annuled are bound from two separate keys to two separate bools, and
        /// nothing here keeps them in step.
        /// </summary>
        [JsonProperty("isAnnuled")]
        public bool IsAnnuled { get; set; }
        /// <summary>
        /// AnnulationDate and AnnulmentReason are typed object, so they hold null or the raw token
        /// as sent.
        /// </summary>
        [JsonProperty("annulationDate")]
        public object AnnulationDate { get; set; }
        [JsonProperty("annulmentReason")]
        public object AnnulmentReason { get; set; }
        [JsonProperty("rootEntityLastUpdate")]
        public string RootEntityLastUpdate { get; set; }
        [JsonProperty("rootEntityLastUpdateTimeZoneOffset")]
        public string RootEntityLastUpdateTimeZoneOffset { get; set; }
        [JsonProperty("rootEntityLastUpdateTimeZone")]
        public string RootEntityLastUpdateTimeZone { get; set; }
        [JsonProperty("actual")]
        public bool Actual { get; set; }
        [JsonProperty("lastPublished")]
        public bool LastPublished { get; set; }
        [JsonProperty("organizationGuid")]
        public string OrganizationGuid { get; set; }
        [JsonProperty("organizationName")]
        public string OrganizationName { get; set; }
        [JsonProperty("userInfo")]
        public UserInfo UserInfo { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("npaDocumentNsiRefs")]
        public NpaDocumentNsiRef[] NpaDocumentNsiRefs { get; set; }
        /// <summary>
        /// OktmoRefs is null when the key is missing and empty when the server sends [].
        /// </summary>
        [JsonProperty("oktmoRefs")]
        public OktmoRef[] OktmoRefs { get; set; }
        [JsonProperty("startDate")]
        public string StartDate { get; set; }
        [JsonProperty("endDate")]
        public string EndDate { get; set; }
        [JsonProperty("diffCriteriasActual")]
        public bool DiffCriteriasActual { get; set; }
        [JsonProperty("publishDate")]
        public string PublishDate { get; set; }
        [JsonProperty("publishDateTimeZoneOffset")]
        public string PublishDateTimeZoneOffset { get; set; }
        [JsonProperty("publishDateTimeZone")]
        public string PublishDateTimeZone { get; set; }
        [JsonProperty("newOldMoscowOktmo")]
        public object NewOldMoscowOktmo { get; set; }
        [JsonProperty("organizationRef")]
        public OrganizationRef OrganizationRef { get; set; }
        [JsonProperty("tariffTypeNsiRef")]
        public TariffTypeNsiRef TariffTypeNsiRef { get; set; }
        /// <summary>
        /// ComponentsNumber, ComponentOneRateNumber and ComponentTwoRateNumber are read straight
        /// from the server. They are not computed from ComponentList, and nothing checks them
        /// against its length.
        /// </summary>
        [JsonProperty("componentsNumber")]
        public int ComponentsNumber { get; set; }
        [JsonProperty("componentOneRateNumber")]
        public int ComponentOneRateNumber { get; set; }
        [JsonProperty("componentTwoRateNumber")]
        public int ComponentTwoRateNumber { get; set; }
        [JsonProperty("componentList")]
        public Component[] ComponentList { get; set; }
        /// <summary>
        /// PaidResources is a string array. Services, CitizenCategories, CompoundTariffList and
        /// DifferentiationCriterias are object arrays that hold raw tokens.
        /// </summary>
        [JsonProperty("paidResources")]
        public string[] PaidResources { get; set; }
        [JsonProperty("reduced")]
        public bool Reduced { get; set; }
        [JsonProperty("allCitizenCategories")]
        public bool AllCitizenCategories { get; set; }
        [JsonProperty("services")]
        public object[] Services { get; set; }
        [JsonProperty("citizenCategories")]
        public object[] CitizenCategories { get; set; }
        [JsonProperty("compoundTariffList")]
        public object[] CompoundTariffList { get; set; }
        [JsonProperty("notActualOrg")]
        public object NotActualOrg { get; set; }
        [JsonProperty("tariffEntityType")]
        public string TariffEntityType { get; set; }
        [JsonProperty("differentiationCriterias")]
        public object[] DifferentiationCriterias { get; set; }
        [JsonProperty("annuled")]
        public bool Annuled { get; set; }
        /// <summary>
        /// ValidDates and ValidName are plain deserialized flags; no member of this class computes
        /// them.
        /// </summary>
        [JsonProperty("validDates")]
        public bool ValidDates { get; set; }
        [JsonProperty("validName")]
        public bool ValidName { get; set; }
    }
}
