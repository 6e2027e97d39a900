// Proxy types of the service reference that the code uses, written from their uses.
namespace GisGkhApi.NsiService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class BaseType {
        /// <summary>
        /// Each request body below derives from BaseType, so every one of them carries this value.
        /// Because it is an XML attribute, it is written on the request's root element and not as a
        /// child element. A null value writes no attribute at all.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()] public string Id { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class Fault {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class HeaderType {
        /// <summary>
        /// The Order values fix the sequence of the header's child elements: Date comes before
        /// MessageGUID. Date is a non-nullable DateTime, so it is always written. A header built
        /// without setting it therefore sends DateTime.MinValue.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public System.DateTime Date { get; set; }
        /// <summary>
        /// A string element: when it is left null, the serializer writes no MessageGUID element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string MessageGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/")]
    public partial class ImportOrganizationWorkType {
        /// <summary>
        /// The Order numbers in this type only sort its elements. ItemElementName is XmlIgnore, so
        /// it takes no place in the XML even though the numbering skips a value around it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string ElementGuid { get; set; }
        /// <summary>
        /// Declared as object, so the runtime type of whatever is assigned decides what the
        /// serializer writes here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public object ImportOrganizationWork { get; set; }
        /// <summary>
        /// Carries no choice attribute in this type, so it is always written under the element name
        /// Item.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string Item { get; set; }
        /// <summary>
        /// XmlIgnore keeps this out of the XML entirely; the serializer never reads it when writing
        /// this type.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public GisGkhApi.NsiService.ItemChoiceType2 ItemElementName { get; set; }
        /// <summary>
        /// An XmlElement on an array writes one RequiredServiceRef element per entry, with no
        /// wrapping element. A null or empty array writes nothing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public nsiRef[] RequiredServiceRef { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)] public nsiRef ServiceTypeRef { get; set; }
        /// <summary>
        /// Each item of an import carries its own transport GUID. Elsewhere in this program, these
        /// are generated per item with ServiceHelper.GenerateGUID.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)] public string TransportGUID { get; set; }
        /// <summary>
        /// The work's name as sent; it is written after TransportGUID because of its higher Order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)] public string WorkName { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IsNullable=false)]
    public partial class ImportResult {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-base/")]
    public partial class NsiElementBooleanFieldType : NsiElementFieldType {
        /// <summary>
        /// A non-nullable bool is always serialized, so a read-back false cannot be told apart from
        /// a false that was sent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public bool Value { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-base/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NsiElementBooleanFieldType))][System.Xml.Serialization.XmlIncludeAttribute(typeof(NsiElementNsiRefFieldType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NsiElementOkeiRefFieldType))][System.Xml.Serialization.XmlIncludeAttribute(typeof(NsiElementStringFieldType))]
    public partial class NsiElementFieldType {
        /// <summary>
        /// The base element type carries XmlInclude for its four subclasses. Those attributes let
        /// the serializer turn an NsiElementField tagged with xsi:type into the matching subclass.
        /// Code reading NsiElementType.NsiElementField therefore has to test each entry's runtime
        /// type to reach its value, since only Name is shared.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string Name { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-base/")]
    public partial class NsiElementNsiRefFieldType : NsiElementFieldType {
        /// <summary>
        /// Holds the reference to another registry's element for a reference-typed field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public NsiElementNsiRefFieldTypeNsiRef NsiRef { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/")]
    public partial class NsiElementNsiRefFieldTypeNsiRef {
        /// <summary>
        /// The referenced element itself, as an nsiRef with Code, GUID and Name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public nsiRef Ref { get; set; }
        /// <summary>
        /// The registry number of the referenced registry; it is written after Ref.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string NsiItemRegistryNumber { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-base/")]
    public partial class NsiElementOkeiRefFieldType : NsiElementFieldType {
        /// <summary>
        /// For this field type the value is only a code string; no name comes with it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string Code { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-base/")]
    public partial class NsiElementStringFieldType : NsiElementFieldType {
        /// <summary>
        /// Plain text value of a string-typed field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string Value { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-base/")]
    public partial class NsiElementType {
        /// <summary>
        /// Code, GUID and IsActual identify the element and whether it is current. IsActual is a
        /// non-nullable bool, so it always has a value after reading.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string Code { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string GUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public bool IsActual { get; set; }
        /// <summary>
        /// An unnamed XmlElement on a DateTime array reads and writes each entry as a repeated
        /// Items element. Nothing in this type says which date each entry stands for.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public System.DateTime[] Items { get; set; }
        /// <summary>
        /// May mix all four field subclasses in one array; see NsiElementFieldType.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public NsiElementFieldType[] NsiElementField { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-base/")]
    public partial class NsiItemType {
        /// <summary>
        /// One registry's content: a flat array of its elements, each with its own fields.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public NsiElementType[] NsiElement { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IsNullable=false)]
    public partial class RequestHeader : HeaderType {
        /// <summary>
        /// The two XmlElement names plus XmlChoiceIdentifier make this one string go out either as
        /// SenderID or as orgPPAGUID. Which name is used is taken from ItemElementName. Setting
        /// Item alone leaves ItemElementName at its enum default, which then picks the name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SenderID", typeof(string), Order=0)][System.Xml.Serialization.XmlElementAttribute("orgPPAGUID", typeof(string), Order=0)][System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")] public string Item { get; set; }
        /// <summary>
        /// XmlIgnore keeps the selector itself out of the header; it only steers the element name
        /// of Item.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public ItemChoiceType1 ItemElementName { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class ResultHeader : HeaderType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/", IsNullable=false)]
    public partial class exportDataProviderNsiItemRequest : BaseType {
        /// <summary>
        /// The number of the registry whose items are asked for; the request root also gets the
        /// inherited Id attribute.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string RegistryNumber { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportDataProviderNsiItemRequest1 {
        /// <summary>
        /// IsWrapped=false makes this field the SOAP body itself, with no extra wrapper element.
        /// The sibling RequestHeader field, marked MessageHeader, goes into the SOAP header. Each
        /// request/response pair below follows the same split.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/", Order=0)] public GisGkhApi.NsiService.exportDataProviderNsiItemRequest exportDataProviderNsiItemRequest;
        /// <summary>
        /// The caller fills this header per call; it travels outside the body.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportDataProviderNsiItemResponse {
        /// <summary>
        /// The reply body; its Item holds either an error or the registry content (see
        /// exportNsiItemResult).
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/", Order=0)] public GisGkhApi.NsiService.exportNsiItemResult exportNsiItemResult;
        /// <summary>
        /// The service's result header is read from the SOAP header, not from the body.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/", IsNullable=false)]
    public partial class exportDataProviderNsiPagingItemRequest : BaseType {
        /// <summary>
        /// Page is a non-nullable int, so it is always sent. The caller moves through a large
        /// registry by repeating the call with a different page number.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public int Page { get; set; }
        /// <summary>
        /// The same registry number as in the non-paged request.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string RegistryNumber { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportDataProviderNsiPagingItemRequest1 {
        /// <summary>
        /// Same body/header split as the non-paged request.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/", Order=0)] public GisGkhApi.NsiService.exportDataProviderNsiPagingItemRequest exportDataProviderNsiPagingItemRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportDataProviderNsiPagingItemResponse {
        /// <summary>
        /// The paged reply body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/", Order=0)] public GisGkhApi.NsiService.exportNsiPagingItemResult exportNsiPagingItemResult;
        /// <summary>
        /// The paged reply's result header, read from the SOAP header.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/", IsNullable=false)]
    public partial class exportNsiItemResult {
        /// <summary>
        /// A choice between two elements: an ErrorMessage element becomes an ErrorMessageType, and
        /// a NsiItem element becomes an NsiItemType. Code reading the reply must test the runtime
        /// type of Item to learn whether it got data or an error.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ErrorMessage", typeof(ErrorMessageType), Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("NsiItem", typeof(NsiItemType), Order=0)] public object Item { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class ErrorMessageType {
        /// <summary>
        /// The code, text and stack trace of a service error are three separate string elements;
        /// any of them may be absent and come back null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string ErrorCode { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string Description { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string StackTrace { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/", IsNullable=false)]
    public partial class exportNsiPagingItemResult {
        /// <summary>
        /// The same error-or-data choice as the non-paged reply. Here the data element deserializes
        /// to exportNsiPagingItemResultNsiItem instead of NsiItemType.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ErrorMessage", typeof(ErrorMessageType), Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("NsiItem", typeof(exportNsiPagingItemResultNsiItem), Order=0)] public object Item { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/", IsNullable=false)]
    public partial class importAdditionalServicesRequest : BaseType {
        /// <summary>
        /// One request can carry delete, import and recover lists together. Each array is written
        /// as repeated elements in Order 0, 1, 2, and a null array sends nothing for that
        /// operation.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public importAdditionalServicesRequestDeleteAdditionalServiceType[] DeleteAdditionalServiceType { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public importAdditionalServicesRequestImportAdditionalServiceType[] ImportAdditionalServiceType { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public importAdditionalServicesRequestRecoverAdditionalServiceType[] RecoverAdditionalServiceType { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importAdditionalServicesRequest1 {
        /// <summary>
        /// The import request forms the SOAP body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/", Order=0)] public GisGkhApi.NsiService.importAdditionalServicesRequest importAdditionalServicesRequest;
        /// <summary>
        /// The request header is sent alongside the body in the SOAP header.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/")]
    public partial class importAdditionalServicesRequestDeleteAdditionalServiceType {
        /// <summary>
        /// A delete names the existing element by ElementGuid and adds its own TransportGUID.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string ElementGuid { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string TransportGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/")]
    public partial class importAdditionalServicesRequestImportAdditionalServiceType {
        /// <summary>
        /// Order fixes the sequence of these elements: name, ElementGuid, Item, TransportGUID.
        /// ItemElementName is XmlIgnore and is not written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string AdditionalServiceTypeName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string ElementGuid { get; set; }
        /// <summary>
        /// Written as a plain Item element in this type, since no choice attribute is attached.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string Item { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public GisGkhApi.NsiService.ItemChoiceType ItemElementName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public string TransportGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/")]
    public partial class importAdditionalServicesRequestRecoverAdditionalServiceType {
        /// <summary>
        /// A recover has the same two fields as a delete.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string ElementGuid { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string TransportGUID { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importAdditionalServicesResponse {
        /// <summary>
        /// The import replies put an ImportResult from the base namespace in the body, not one of
        /// the nsi namespace.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.NsiService.ImportResult ImportResult;
        /// <summary>
        /// The reply's result header comes from the SOAP header.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/", IsNullable=false)]
    public partial class importMunicipalServicesRequest : BaseType {
        /// <summary>
        /// Same three-way delete/import/recover layout as the additional services request.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public importMunicipalServicesRequestDeleteMainMunicipalService[] DeleteMainMunicipalService { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public importMunicipalServicesRequestImportMainMunicipalService[] ImportMainMunicipalService { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public importMunicipalServicesRequestRecoverMainMunicipalService[] RecoverMainMunicipalService { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importMunicipalServicesRequest1 {
        /// <summary>
        /// The municipal services request forms the SOAP body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/", Order=0)] public GisGkhApi.NsiService.importMunicipalServicesRequest importMunicipalServicesRequest;
        /// <summary>
        /// Its request header goes in the SOAP header.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/")]
    public partial class importMunicipalServicesRequestDeleteMainMunicipalService {
        /// <summary>
        /// Delete by the element's GUID, with a per-item transport GUID.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string ElementGuid { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string TransportGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/")]
    public partial class importMunicipalServicesRequestImportMainMunicipalService {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string ElementGuid { get; set; }
        /// <summary>
        /// A bool beside a matching XmlIgnore …Specified property follows the XmlSerializer
        /// pattern. GeneralNeeds is written only when GeneralNeedsSpecified is true, so setting
        /// GeneralNeeds = true alone sends nothing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public bool GeneralNeeds { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool GeneralNeedsSpecified { get; set; }
        /// <summary>
        /// Typed as object; the runtime value decides what is written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public object Item { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public string MainMunicipalServiceName { get; set; }
        /// <summary>
        /// Repeated MunicipalResourceRef elements, one per array entry, with no wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)] public nsiRef[] MunicipalResourceRef { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)] public nsiRef MunicipalServiceRef { get; set; }
        /// <summary>
        /// A plain string element; a null value writes no element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)] public string OKEI { get; set; }
        /// <summary>
        /// Same pattern as GeneralNeeds: it is written only when SelfProducedSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)] public bool SelfProduced { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool SelfProducedSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=10)] public string TransportGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/")]
    public partial class importMunicipalServicesRequestRecoverMainMunicipalService {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string ElementGuid { get; set; }
        /// <summary>
        /// HierarchyRecover goes out only when HierarchyRecoverSpecified is true; otherwise the
        /// element is omitted.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public bool HierarchyRecover { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool HierarchyRecoverSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public string TransportGUID { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importMunicipalServicesResponse {
        /// <summary>
        /// Same reply layout as the other import operations.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.NsiService.ImportResult ImportResult;
        /// <summary>
        /// The result header of the municipal services reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/", IsNullable=false)]
    public partial class importOrganizationWorksRequest : BaseType {
        /// <summary>
        /// Delete and recover use nested types of this request, while imports use the named
        /// ImportOrganizationWorkType shown above.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public importOrganizationWorksRequestDeleteOrganizationWork[] DeleteOrganizationWork { get; set; }
        /// <summary>
        /// Each entry of this array is serialized with its own elements in
        /// ImportOrganizationWorkType's order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public ImportOrganizationWorkType[] ImportOrganizationWork { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public importOrganizationWorksRequestRecoverOrganizationWork[] RecoverOrganizationWork { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importOrganizationWorksRequest1 {
        /// <summary>
        /// The organization works request forms the SOAP body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/", Order=0)] public GisGkhApi.NsiService.importOrganizationWorksRequest importOrganizationWorksRequest;
        /// <summary>
        /// Its request header goes in the SOAP header.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/")]
    public partial class importOrganizationWorksRequestDeleteOrganizationWork {
        /// <summary>
        /// Delete by the element's GUID, with a per-item transport GUID.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string ElementGuid { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string TransportGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/")]
    public partial class importOrganizationWorksRequestRecoverOrganizationWork {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string ElementGuid { get; set; }
        /// <summary>
        /// Written only when HierarchyRecoverSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public bool HierarchyRecover { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool HierarchyRecoverSpecified { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public string TransportGUID { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importOrganizationWorksResponse {
        /// <summary>
        /// Same reply layout as the other import operations.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.NsiService.ImportResult ImportResult;
        /// <summary>
        /// The result header of the organization works reply.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-base/")]
    public partial class nsiRef {
        /// <summary>
        /// A reference to a registry element by Code, GUID and Name. Each field is optional on the
        /// wire, since a null string writes no element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string Code { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string GUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string Name { get; set; }
    }
    /// <summary>
    /// WCF looks up this contract's endpoint in configuration by ConfigurationName. A client for
    /// this interface therefore needs an endpoint entry that names NsiService.NsiPortsType as its
    /// contract.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-service/", ConfigurationName="NsiService.NsiPortsType")]
    public interface NsiPortsType {
        /// <summary>
        /// Each operation is matched by its urn Action, and ReplyAction="*" accepts a reply with
        /// any action. FaultContract plus XmlSerializerFormat(SupportFaults=true) lets a SOAP fault
        /// carrying a Fault detail reach the caller as FaultException&lt;Fault&gt;. The
        /// XmlSerializer, not the DataContractSerializer, builds these messages, which is why the
        /// types above use Xml attributes.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportDataProviderNsiItem", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:exportDataProviderNsiItem", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        exportDataProviderNsiItemResponse exportDataProviderNsiItem(exportDataProviderNsiItemRequest1 request);
        /// <summary>
        /// The paged variant takes the same fault and serializer settings; the caller chooses the
        /// page inside the request.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportDataProviderNsiPagingItem", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:exportDataProviderNsiPagingItem", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        exportDataProviderNsiPagingItemResponse exportDataProviderNsiPagingItem(exportDataProviderNsiPagingItemRequest1 request);
        /// <summary>
        /// Imports, deletes and recovers of additional services all go through this single
        /// operation, chosen by which arrays the request fills.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:importAdditionalServices", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:importAdditionalServices", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        importAdditionalServicesResponse importAdditionalServices(importAdditionalServicesRequest1 request);
        /// <summary>
        /// The same single-operation layout, for municipal services.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:importMunicipalServices", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:importMunicipalServices", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        importMunicipalServicesResponse importMunicipalServices(importMunicipalServicesRequest1 request);
        /// <summary>
        /// The same single-operation layout, for organization works.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:importOrganizationWorks", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:importOrganizationWorks", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        importOrganizationWorksResponse importOrganizationWorks(importOrganizationWorksRequest1 request);
    }
}
