/*
 * Two Newtonsoft.Json shapes for an apartment record read from the service: ApartmentData and
 * ApartmentInfo share most keys but differ in several property types and in the extra collections
 * each one carries. Every property is bound through an explicit JsonProperty name, so a C# name
 * can be renamed while the JSON key cannot. Keys typed object accept any JSON value without a
 * converter: nested objects arrive as JObject, arrays as JArray and scalars as boxed primitives.
 * Nullable types let a JSON null or a missing key come through as null instead of failing
 * deserialization.
 */
using System;

using GisGkhHttp.Model.Houses.AdditionalClasses;

using Newtonsoft.Json;

namespace GisGkhHttp.Model.Houses.Apartment
{
    /// <summary>
    /// Apartment record that carries its linked Account array. Its areas are double?, so JSON
    /// numbers bind directly. ApartmentInfo keeps the same area keys as strings, so code moving
    /// values between the two classes has to convert them.
    /// </summary>
    public class ApartmentData
    {
        /// <summary>
        /// Guid is the only identifier typed as string. rootGuid and versionNumber stay object, so
        /// whatever JSON token type arrives is kept as is, and callers must check its runtime type
        /// before using it.
        /// </summary>
        [JsonProperty("guid")]
        public string Guid                                    { get; set; }

        [JsonProperty("rootGuid")]
        public object RootGuid                                { get; set; }

        [JsonProperty("versionNumber")]
        public object VersionNumber                           { get; set; }

        /// <summary>
        /// This value is kept as object here, so a JSON integer arrives boxed as long and needs a
        /// cast. ApartmentResult binds the same key to long? instead.
        /// </summary>
        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime                      { get; set; }

        /// <summary>
        /// Typed string, so the date text is kept exactly as sent and nothing parses it. createDate
        /// below is object, and under Newtonsoft's default date handling a date-looking string
        /// there can arrive as a DateTime rather than a string.
        /// </summary>
        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate                          { get; set; }

        [JsonProperty("createDate")]
        public object CreateDate                              { get; set; }

        /// <summary>
        /// These flags are nullable. true and false map directly, while a JSON null or an absent
        /// key gives null, so callers have to handle null separately from false.
        /// </summary>
        [JsonProperty("readOnly")]
        public bool? ReadOnly                               { get; set; }

        [JsonProperty("active")]
        public bool? Active                                 { get; set; }

        [JsonProperty("apartmentUid")]
        public string ApartmentUid                            { get; set; }

        [JsonProperty("flatNumber")]
        public string FlatNumber                              { get; set; }

        [JsonProperty("flatNumberReadOnly")]
        public bool? FlatNumberReadOnly                     { get; set; }

        /// <summary>
        /// A JSON number binds directly, so 54.3 becomes 54.3. An empty string or null becomes
        /// null, and text that does not parse as a number makes deserialization throw.
        /// </summary>
        [JsonProperty("totalSquare")]
        public double? TotalSquare                          { get; set; }

        [JsonProperty("totalSquareReadOnly")]
        public bool? TotalSquareReadOnly                    { get; set; }

        [JsonProperty("begDate")]
        public object BegDate                                 { get; set; }

        [JsonProperty("endDate")]
        public object EndDate                                 { get; set; }

        /// <summary>
        /// Each array element is stored as an object: scalars are boxed and objects become JObject.
        /// A missing or null key leaves the array null, while [] gives a zero-length array.
        /// </summary>
        [JsonProperty("storeyList")]
        public object[] StoreyList                            { get; set; }

        [JsonProperty("hasShare")]
        public bool? HasShare                               { get; set; }

        [JsonProperty("hasActualShare")]
        public bool? HasActualShare                         { get; set; }

        [JsonProperty("hasDummyShare")]
        public bool? HasDummyShare                          { get; set; }

        /// <summary>
        /// CadastreNumber and CadastreNumberIsAbsent are independent fields, and nothing in this
        /// class keeps them consistent. A null or empty number may come with either value of the
        /// flag.
        /// </summary>
        [JsonProperty("cadastreNumber")]
        public string CadastreNumber                          { get; set; }

        [JsonProperty("cadastreNumberIsAbsent")]
        public bool? CadastreNumberIsAbsent                 { get; set; }

        [JsonProperty("parentCadastreNumber")]
        public object ParentCadastreNumber                    { get; set; }

        /// <summary>
        /// Typed bool? here but object in ApartmentInfo, so the same key yields a nullable bool in
        /// one class and a boxed value in the other.
        /// </summary>
        [JsonProperty("parentCadastreNumberMismatch")]
        public bool? ParentCadastreNumberMismatch           { get; set; }

        [JsonProperty("cadastreNumberDate")]
        public object CadastreNumberDate                      { get; set; }

        [JsonProperty("cadastreRemovalDate")]
        public object CadastreRemovalDate                     { get; set; }

        [JsonProperty("prevStateRegNumber")]
        public object PrevStateRegNumber                      { get; set; }

        [JsonProperty("incompleteData")]
        public object IncompleteData                          { get; set; }

        [JsonProperty("rosreestrVersionsHistoryExists")]
        public object RosreestrVersionsHistoryExists          { get; set; }

        [JsonProperty("floor")]
        public object Floor                                   { get; set; }

        [JsonProperty("floorReadOnly")]
        public bool? FloorReadOnly                          { get; set; }

        [JsonProperty("commonProperty")]
        public bool? CommonProperty                         { get; set; }

        [JsonProperty("commonPropertyReadOnly")]
        public bool? CommonPropertyReadOnly                 { get; set; }

        /// <summary>
        /// String here but object in ApartmentInfo; a string token arrives as a string in both
        /// cases, but only this class guarantees the type at compile time.
        /// </summary>
        [JsonProperty("rosreestrRootGuid")]
        public string RosreestrRootGuid                       { get; set; }

        [JsonProperty("rightRootGuidList")]
        public object RightRootGuidList                       { get; set; }

        [JsonProperty("rosreestrAddress")]
        public object RosreestrAddress                        { get; set; }

        [JsonProperty("rosreestrLocationNote")]
        public object RosreestrLocationNote                   { get; set; }

        [JsonProperty("rosreestrObjectName")]
        public object RosreestrObjectName                     { get; set; }

        /// <summary>
        /// Capability flags exactly as the service reports them. Nothing in this class checks them,
        /// so callers read them before offering the matching action.
        /// </summary>
        [JsonProperty("canDelete")]
        public bool? CanDelete                              { get; set; }

        [JsonProperty("canAdd")]
        public bool? CanAdd                                 { get; set; }

        [JsonProperty("canUnlinkFromRosreestr")]
        public bool? CanUnlinkFromRosreestr                 { get; set; }

        [JsonProperty("canUnlinkWithEGRP")]
        public bool? CanUnlinkWithEGRP                      { get; set; }

        [JsonProperty("canLinkWithEGRP")]
        public bool? CanLinkWithEGRP                        { get; set; }

        [JsonProperty("hasMunicipalServices")]
        public bool? HasMunicipalServices                   { get; set; }

        /// <summary>
        /// Nested object bound to the House type from AdditionalClasses through that type's own
        /// mapping. It is null when the key is missing or null.
        /// </summary>
        [JsonProperty("house")]
        public House House                                    { get; set; }

        [JsonProperty("address")]
        public object Address                                 { get; set; }

        /// <summary>
        /// Like House, these three nested objects bind to AdditionalClasses types, and each is null
        /// when its key is absent.
        /// </summary>
        [JsonProperty("apartmentCategory")]
        public ApartmentCategory ApartmentCategory            { get; set; }

        [JsonProperty("porchRef")]
        public PorchRef PorchRef                              { get; set; }

        [JsonProperty("residentialHouseType")]
        public object ResidentialHouseType                    { get; set; }

        [JsonProperty("residentialPremiseType")]
        public ResidentialPremiseType ResidentialPremiseType  { get; set; }

        [JsonProperty("apartmentNumberOfRoom")]
        public object ApartmentNumberOfRoom                   { get; set; }

        /// <summary>
        /// Same binding as TotalSquare: a JSON number maps directly, and null or an empty string
        /// gives null.
        /// </summary>
        [JsonProperty("residentialSquare")]
        public double? ResidentialSquare                    { get; set; }

        [JsonProperty("residentialSquareIsAbsent")]
        public bool? ResidentialSquareIsAbsent              { get; set; }

        [JsonProperty("residentialSquareReadOnly")]
        public object ResidentialSquareReadOnly               { get; set; }

        [JsonProperty("registeredCount")]
        public object RegisteredCount                         { get; set; }

        [JsonProperty("livingCount")]
        public object LivingCount                             { get; set; }

        [JsonProperty("hasLinkedRooms")]
        public bool? HasLinkedRooms                         { get; set; }

        [JsonProperty("fmsInfo")]
        public object FmsInfo                                 { get; set; }

        [JsonProperty("houseFMSInfoExists")]
        public bool? HouseFMSInfoExists                     { get; set; }

        /// <summary>
        /// Present only in this class. An empty JSON array gives a zero-length array, while a
        /// missing or null key gives null, so callers must check for both before iterating.
        /// </summary>
        [JsonProperty("accounts")]
        public Account[] Accounts                             { get; set; }

        [JsonProperty("hasLinkWithDevice")]
        public bool? HasLinkWithDevice                      { get; set; }

        [JsonProperty("actual")]
        public bool? Actual                                 { get; set; }

        [JsonProperty("cooperativePremisePurpose")]
        public object CooperativePremisePurpose               { get; set; }

        [JsonProperty("locationType")]
        public object LocationType                            { get; set; }

        /// <summary>
        /// Non-nullable, unlike the other flags: an absent key leaves it false, and a JSON null for
        /// this key makes Newtonsoft throw during deserialization.
        /// </summary>
        [JsonProperty("houseCancelled")]
        public bool HouseCancelled                          { get; set; }

        [JsonProperty("asyncProcessing")]
        public bool? AsyncProcessing                        { get; set; }

        /// <summary>
        /// Status is kept as raw text with no enum mapping, so any value the service sends is
        /// accepted unchanged.
        /// </summary>
        [JsonProperty("status")]
        public string Status                                  { get; set; }

        [JsonProperty("cancellationReasonCode")]
        public object CancellationReasonCode                  { get; set; }

        [JsonProperty("cancellationComment")]
        public object CancellationComment                     { get; set; }

        [JsonProperty("oldCadastreNumber")]
        public object OldCadastreNumber                       { get; set; }

        [JsonProperty("canUpdateFms")]
        public object CanUpdateFms                            { get; set; }

        [JsonProperty("confirmedBySupplier")]
        public bool? ConfirmedBySupplier                    { get; set; }

        [JsonProperty("hasActualLinkedRooms")]
        public bool? HasActualLinkedRooms                   { get; set; }

        [JsonProperty("canceledOrAsyncProcessed")]
        public bool? CanceledOrAsyncProcessed               { get; set; }

        [JsonProperty("asyncProcessType")]
        public object AsyncProcessType                        { get; set; }

        [JsonProperty("approved")]
        public bool? Approved                               { get; set; }

        [JsonProperty("canViewShare")]
        public bool? CanViewShare                           { get; set; }

        [JsonProperty("rosreestrNumber")]
        public object RosreestrNumber                         { get; set; }

        [JsonProperty("replacedUserFlatNumber")]
        public object ReplacedUserFlatNumber                  { get; set; }

        [JsonProperty("apartmentCategoryReadOnly")]
        public bool? ApartmentCategoryReadOnly              { get; set; }


    }




    /// <summary>
    /// Apartment record variant that adds billing and metering data: accountRefWithBills, devices,
    /// accountsCount, hasActiveDevices, ableEnterDeviceMetering and propertyType. It has no
    /// accounts key, and its area, permission and linked-room types differ from ApartmentData.
    /// </summary>
    public class ApartmentInfo
    {
        [JsonProperty("guid")]
        public string Guid                                    { get; set; }

        [JsonProperty("rootGuid")]
        public object RootGuid                                { get; set; }

        [JsonProperty("versionNumber")]
        public object VersionNumber                           { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public object LastUpdateUnixTime                      { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate                          { get; set; }

        [JsonProperty("createDate")]
        public object CreateDate                              { get; set; }

        [JsonProperty("readOnly")]
        public bool? ReadOnly                               { get; set; }

        [JsonProperty("active")]
        public bool? Active                                 { get; set; }

        [JsonProperty("apartmentUid")]
        public string ApartmentUid                            { get; set; }

        [JsonProperty("flatNumber")]
        public string FlatNumber                              { get; set; }

        [JsonProperty("flatNumberReadOnly")]
        public bool? FlatNumberReadOnly                     { get; set; }

        /// <summary>
        /// Typed string, so a JSON number arrives as its invariant-culture text (54.3 becomes
        /// "54.3"), and any arithmetic needs parsing first. ResidentialSquare below behaves the
        /// same way.
        /// </summary>
        [JsonProperty("totalSquare")]
        public string TotalSquare                           { get; set; }

        [JsonProperty("totalSquareReadOnly")]
        public bool? TotalSquareReadOnly                    { get; set; }

        [JsonProperty("begDate")]
        public object BegDate                                 { get; set; }

        [JsonProperty("endDate")]
        public object EndDate                                 { get; set; }

        [JsonProperty("storeyList")]
        public object[] StoreyList                            { get; set; }

        [JsonProperty("hasShare")]
        public bool? HasShare                               { get; set; }

        [JsonProperty("hasActualShare")]
        public bool? HasActualShare                         { get; set; }

        [JsonProperty("hasDummyShare")]
        public bool? HasDummyShare                          { get; set; }

        [JsonProperty("cadastreNumber")]
        public string CadastreNumber                          { get; set; }

        [JsonProperty("cadastreNumberIsAbsent")]
        public bool? CadastreNumberIsAbsent                 { get; set; }

        [JsonProperty("parentCadastreNumber")]
        public object ParentCadastreNumber                    { get; set; }

        /// <summary>
        /// Object here where ApartmentData uses bool?, so a true or false arrives boxed as bool and
        /// has to be cast before use.
        /// </summary>
        [JsonProperty("parentCadastreNumberMismatch")]
        public object ParentCadastreNumberMismatch            { get; set; }

        [JsonProperty("cadastreNumberDate")]
        public object CadastreNumberDate                      { get; set; }

        [JsonProperty("cadastreRemovalDate")]
        public object CadastreRemovalDate                     { get; set; }

        [JsonProperty("prevStateRegNumber")]
        public object PrevStateRegNumber                      { get; set; }

        [JsonProperty("incompleteData")]
        public object IncompleteData                          { get; set; }

        [JsonProperty("rosreestrVersionsHistoryExists")]
        public object RosreestrVersionsHistoryExists          { get; set; }

        [JsonProperty("floor")]
        public object Floor                                   { get; set; }

        [JsonProperty("floorReadOnly")]
        public bool? FloorReadOnly                          { get; set; }

        [JsonProperty("commonProperty")]
        public bool? CommonProperty                         { get; set; }

        [JsonProperty("commonPropertyReadOnly")]
        public object CommonPropertyReadOnly                  { get; set; }

        [JsonProperty("rosreestrRootGuid")]
        public object RosreestrRootGuid                       { get; set; }

        [JsonProperty("rightRootGuidList")]
        public object RightRootGuidList                       { get; set; }

        [JsonProperty("rosreestrAddress")]
        public object RosreestrAddress                        { get; set; }

        [JsonProperty("rosreestrLocationNote")]
        public object RosreestrLocationNote                   { get; set; }

        [JsonProperty("rosreestrObjectName")]
        public object RosreestrObjectName                     { get; set; }

        [JsonProperty("canDelete")]
        public bool? CanDelete                              { get; set; }

        [JsonProperty("canAdd")]
        public bool? CanAdd                                 { get; set; }

        /// <summary>
        /// These two capability flags are object here but bool? in ApartmentData, so a plain
        /// boolean test needs a type check first.
        /// </summary>
        [JsonProperty("canUnlinkFromRosreestr")]
        public object CanUnlinkFromRosreestr                  { get; set; }

        [JsonProperty("canUnlinkWithEGRP")]
        public object CanUnlinkWithEGRP                       { get; set; }

        [JsonProperty("canLinkWithEGRP")]
        public bool? CanLinkWithEGRP                        { get; set; }

        /// <summary>
        /// Non-nullable here while ApartmentData uses bool?. An absent key leaves false, and a JSON
        /// null makes deserialization throw.
        /// </summary>
        [JsonProperty("hasMunicipalServices")]
        public bool HasMunicipalServices                    { get; set; }

        [JsonProperty("house")]
        public House House                                    { get; set; }

        [JsonProperty("address")]
        public object Address                                 { get; set; }

        [JsonProperty("apartmentCategory")]
        public ApartmentCategory ApartmentCategory            { get; set; }


        [JsonProperty("porchRef")]
        public PorchRef PorchRef                              { get; set; }

        [JsonProperty("residentialHouseType")]
        public object ResidentialHouseType                    { get; set; }

        [JsonProperty("residentialPremiseType")]
        public ResidentialPremiseType ResidentialPremiseType  { get; set; }

        [JsonProperty("apartmentNumberOfRoom")]
        public object ApartmentNumberOfRoom                   { get; set; }

        [JsonProperty("residentialSquare")]
        public string ResidentialSquare                     { get; set; }

        [JsonProperty("residentialSquareIsAbsent")]
        public bool? ResidentialSquareIsAbsent              { get; set; }

        [JsonProperty("residentialSquareReadOnly")]
        public object ResidentialSquareReadOnly               { get; set; }

        [JsonProperty("registeredCount")]
        public object RegisteredCount                         { get; set; }

        [JsonProperty("livingCount")]
        public object LivingCount                             { get; set; }

        [JsonProperty("hasLinkedRooms")]
        public object HasLinkedRooms                          { get; set; }

        [JsonProperty("fmsInfo")]
        public object FmsInfo                                 { get; set; }

        [JsonProperty("houseFMSInfoExists")]
        public bool? HouseFMSInfoExists                     { get; set; }

        [JsonProperty("propertyType")]
        public object PropertyType                            { get; set; }

        /// <summary>
        /// Array of AccountRefWithBills objects; null when the key is absent and zero-length for
        /// [].
        /// </summary>
        [JsonProperty("accountRefWithBills")]
        public AccountRefWithBills[] AccountRefWithBills      { get; set; }

        /// <summary>
        /// The qualified name pins the element type to the AdditionalClasses namespace. As with the
        /// other arrays, the property is null for a missing key and zero-length for [].
        /// </summary>
        [JsonProperty("devices")]
        public AdditionalClasses.Device[] Devices                               { get; set; }

        [JsonProperty("hasLinkWithDevice")]
        public bool? HasLinkWithDevice                      { get; set; }

        [JsonProperty("actual")]
        public bool? Actual                                 { get; set; }

        [JsonProperty("cooperativePremisePurpose")]
        public object CooperativePremisePurpose               { get; set; }

        [JsonProperty("locationType")]
        public object LocationType                            { get; set; }

        [JsonProperty("ableEnterDeviceMetering")]
        public bool? AbleEnterDeviceMetering                { get; set; }

        /// <summary>
        /// Nullable here, so unlike ApartmentData a JSON null or a missing key gives null instead
        /// of throwing or defaulting to false.
        /// </summary>
        [JsonProperty("houseCancelled")]
        public bool? HouseCancelled                         { get; set; }

        [JsonProperty("asyncProcessing")]
        public bool? AsyncProcessing                        { get; set; }

        [JsonProperty("status")]
        public string Status                                  { get; set; }

        [JsonProperty("cancellationReasonCode")]
        public object CancellationReasonCode                  { get; set; }

        [JsonProperty("cancellationComment")]
        public object CancellationComment                     { get; set; }

        [JsonProperty("oldCadastreNumber")]
        public object OldCadastreNumber                       { get; set; }

        [JsonProperty("canUpdateFms")]
        public object CanUpdateFms                            { get; set; }

        [JsonProperty("confirmedBySupplier")]
        public bool? ConfirmedBySupplier                    { get; set; }

        [JsonProperty("hasActualLinkedRooms")]
        public object HasActualLinkedRooms                    { get; set; }

        [JsonProperty("canceledOrAsyncProcessed")]
        public bool? CanceledOrAsyncProcessed               { get; set; }

        /// <summary>
        /// A separate field from the service. Nothing ties it to the length of AccountRefWithBills,
        /// and null means the key was missing or null.
        /// </summary>
        [JsonProperty("accountsCount")]
        public int? AccountsCount                           { get; set; }

        /// <summary>
        /// Nullable flag. Nothing here derives it from the Devices array, so it and the array can
        /// disagree.
        /// </summary>
        [JsonProperty("hasActiveDevices")]
        public bool? HasActiveDevices                       { get; set; }

        [JsonProperty("asyncProcessType")]
        public object AsyncProcessType                        { get; set; }

        [JsonProperty("approved")]
        public bool? Approved                               { get; set; }

        [JsonProperty("canViewShare")]
        public bool? CanViewShare                           { get; set; }

        [JsonProperty("rosreestrNumber")]
        public object RosreestrNumber                         { get; set; }

        [JsonProperty("replacedUserFlatNumber")]
        public object ReplacedUserFlatNumber                  { get; set; }

        [JsonProperty("apartmentCategoryReadOnly")]
        public bool? ApartmentCategoryReadOnly              { get; set; }


    }
}
