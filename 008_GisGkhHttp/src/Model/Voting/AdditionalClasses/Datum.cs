/*
 * Models a reference-dictionary response. GeneralMeetingDecisionsType pairs one Header with an
 * array of Datum rows. Each row holds identity, dates, tree-position fields and twenty numbered
 * value slots, while the Header holds twenty numbered name slots and its own metadata.
 * DocumentType and Document describe a document reference whose unset fields are omitted on
 * output, and House describes a house record with address and type. No class here converts or
 * checks values; each only maps JSON keys to properties.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Voting.AdditionalClasses
{
    /// <summary>
    /// One dictionary row. Dates stay strings, so nothing is parsed on read and whatever format the
    /// service sends is kept verbatim.
    /// </summary>
    public class Datum
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("rootEntityGuid")]
        public string RootEntityGuid { get; set; }

        /// <summary>
        /// Nullable, so a missing or null key stays null rather than becoming false; the same holds
        /// for the other bool? and int? properties of the row.
        /// </summary>
        [JsonProperty("actual")]
        public bool? Actual { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        /// <summary>
        /// fieldValue1 to fieldValue20 are generic string slots whose meaning this class does not
        /// fix; Header's fieldName slots use the same numbering.
        /// </summary>
        [JsonProperty("fieldValue1")]
        public string FieldValue1 { get; set; }

        [JsonProperty("fieldValue2")]
        public string FieldValue2 { get; set; }

        [JsonProperty("fieldValue3")]
        public string FieldValue3 { get; set; }

        [JsonProperty("fieldValue4")]
        public string FieldValue4 { get; set; }

        [JsonProperty("fieldValue5")]
        public string FieldValue5 { get; set; }

        [JsonProperty("fieldValue6")]
        public string FieldValue6 { get; set; }

        [JsonProperty("fieldValue7")]
        public string FieldValue7 { get; set; }

        [JsonProperty("fieldValue8")]
        public string FieldValue8 { get; set; }

        [JsonProperty("fieldValue9")]
        public string FieldValue9 { get; set; }

        [JsonProperty("fieldValue10")]
        public string FieldValue10 { get; set; }

        [JsonProperty("fieldValue11")]
        public string FieldValue11 { get; set; }

        [JsonProperty("fieldValue12")]
        public string FieldValue12 { get; set; }

        [JsonProperty("fieldValue13")]
        public string FieldValue13 { get; set; }

        [JsonProperty("fieldValue14")]
        public string FieldValue14 { get; set; }

        [JsonProperty("fieldValue15")]
        public string FieldValue15 { get; set; }

        [JsonProperty("fieldValue16")]
        public string FieldValue16 { get; set; }

        [JsonProperty("fieldValue17")]
        public string FieldValue17 { get; set; }

        [JsonProperty("fieldValue18")]
        public string FieldValue18 { get; set; }

        [JsonProperty("fieldValue19")]
        public string FieldValue19 { get; set; }

        [JsonProperty("fieldValue20")]
        public string FieldValue20 { get; set; }

        [JsonProperty("nsiObjectName")]
        public string NsiObjectName { get; set; }

        [JsonProperty("editable")]
        public bool? Editable { get; set; }

        [JsonProperty("level")]
        public int? Level { get; set; }

        [JsonProperty("parentGuid")]
        public string ParentGuid { get; set; }

        [JsonProperty("hasChildren")]
        public bool? HasChildren { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        /// <summary>
        /// Typed object, so any JSON value, including a nested object or array, is kept as Json.NET
        /// produces it.
        /// </summary>
        [JsonProperty("loadAttribute")]
        public object LoadAttribute { get; set; }

        [JsonProperty("isAddedManually")]
        public bool? IsAddedManually { get; set; }

        [JsonProperty("isSystem")]
        public bool? IsSystem { get; set; }

        [JsonProperty("citizenRole")]
        public bool? CitizenRole { get; set; }
    }

    /// <summary>
    /// Header part of the response: name and code, twenty numbered field names, and flags.
    /// </summary>
    public class Header
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        /// <summary>
        /// A plain bool, unlike the other flags, so a missing key reads as false.
        /// </summary>
        [JsonProperty("isHierarchy")]
        public bool IsHierarchy { get; set; }

        /// <summary>
        /// fieldName1 to fieldName20 share numbering with Datum's fieldValue slots. No class here
        /// pairs them, so code that labels row values must match the numbers itself.
        /// </summary>
        [JsonProperty("fieldName1")]
        public string FieldName1 { get; set; }

        [JsonProperty("fieldName2")]
        public string FieldName2 { get; set; }

        [JsonProperty("fieldName3")]
        public string FieldName3 { get; set; }

        [JsonProperty("fieldName4")]
        public string FieldName4 { get; set; }

        [JsonProperty("fieldName5")]
        public string FieldName5 { get; set; }

        [JsonProperty("fieldName6")]
        public string FieldName6 { get; set; }

        [JsonProperty("fieldName7")]
        public string FieldName7 { get; set; }

        [JsonProperty("fieldName8")]
        public string FieldName8 { get; set; }

        [JsonProperty("fieldName9")]
        public string FieldName9 { get; set; }

        [JsonProperty("fieldName10")]
        public string FieldName10 { get; set; }

        [JsonProperty("fieldName11")]
        public string FieldName11 { get; set; }

        [JsonProperty("fieldName12")]
        public string FieldName12 { get; set; }

        [JsonProperty("fieldName13")]
        public string FieldName13 { get; set; }

        [JsonProperty("fieldName14")]
        public string FieldName14 { get; set; }

        [JsonProperty("fieldName15")]
        public string FieldName15 { get; set; }

        [JsonProperty("fieldName16")]
        public string FieldName16 { get; set; }

        [JsonProperty("fieldName17")]
        public string FieldName17 { get; set; }

        [JsonProperty("fieldName18")]
        public string FieldName18 { get; set; }

        [JsonProperty("fieldName19")]
        public string FieldName19 { get; set; }

        [JsonProperty("fieldName20")]
        public string FieldName20 { get; set; }

        [JsonProperty("nsiObjectName")]
        public string NsiObjectName { get; set; }

        [JsonProperty("downloadable")]
        public bool? Downloadable { get; set; }

        [JsonProperty("editable")]
        public bool? Editable { get; set; }

        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        [JsonProperty("section")]
        public string Section { get; set; }

        [JsonProperty("isSystem")]
        public bool? IsSystem { get; set; }

        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("mainDictionaryName")]
        public string MainDictionaryName { get; set; }

        [JsonProperty("actual")]
        public bool? Actual { get; set; }
    }

    /// <summary>
    /// Shares its name with GisGkhHttp.Model.Votes.Search.GeneralMeetingDecisionsType, which holds
    /// only a code, so a file importing both namespaces must qualify the name. This one carries the
    /// Header and the Data rows together.
    /// </summary>
    public class GeneralMeetingDecisionsType
    {
        [JsonProperty("data")]
        public Datum[] Data { get; set; }

        [JsonProperty("header")]
        public Header Header { get; set; }
    }

    /// <summary>
    /// Single code wrapper with no NullValueHandling.Ignore, so how a null code is written depends
    /// on the serializer settings.
    /// </summary>
    public class DocumentType
    {
        [JsonProperty("code")]
        public string Code { get; set; }
    }

    /// <summary>
    /// Each key is ignored when null. For example, a Document with only Number "123" serializes as
    /// {"number":"123"}.
    /// </summary>
    public class Document
    {
        [JsonProperty("documentType", NullValueHandling = NullValueHandling.Ignore)]
        public DocumentType DocumentType { get; set; }

        [JsonProperty("series", NullValueHandling = NullValueHandling.Ignore)]
        public string Series { get; set; }

        [JsonProperty("number", NullValueHandling = NullValueHandling.Ignore)]
        public string Number { get; set; }
    }

    /// <summary>
    /// Shares its name with the guid/code House in GisGkhHttp.Model.Voting.Search, so importing
    /// both namespaces makes the name ambiguous. Here LastUpdateUnixTime is long?, so a JSON number
    /// is read into it directly, while the dates remain strings.
    /// </summary>
    public class House
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        [JsonProperty("lastUpdateUnixTime")]
        public long? LastUpdateUnixTime { get; set; }

        [JsonProperty("lastEventDate")]
        public string LastEventDate { get; set; }

        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        [JsonProperty("address")]
        public Address Address { get; set; }

        [JsonProperty("houseType")]
        public HouseType HouseType { get; set; }
    }

}
