// Proxy types of the service reference that the code uses, written from their uses.
namespace GisGkhApi.ServicesService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class Attachment {
        /// <summary>
        /// Element name and namespace come from the Attachment class's XmlType, so this GUID is
        /// written as an AttachmentGUID element in the base namespace, nested inside whatever
        /// element holds the Attachment.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string AttachmentGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class AttachmentType {
        /// <summary>
        /// XmlSerializer writes these four elements in ascending Order, so the sequence is always
        /// Attachment, Name, Description, AttachmentHASH; reordering the Order values changes the
        /// XML that is sent and expected back.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public Attachment Attachment { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string Name { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string Description { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public string AttachmentHASH { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class BaseType {
        /// <summary>
        /// Marked as an XML attribute rather than an element, so every request class that derives
        /// from BaseType carries Id as an attribute on its root element; a null value leaves the
        /// attribute out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()] public string Id { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class DocumentPortalType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class Fault {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IsNullable=false)]
    public partial class ImportResult {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class OKTMORefType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/services/")]
    public partial class RegionType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/services/")]
    public partial class WorkingListBaseTypeMonthYearTo {
        /// <summary>
        /// Month and Year are value types with no matching Specified property, so XmlSerializer
        /// always writes them; an instance left unset goes out as Month 0 and Year 0 instead of
        /// omitting the elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public int Month { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public short Year { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/services/")]
    public partial class WorkingPlanType {
        /// <summary>
        /// Elements follow the Order numbers: TransportGUID, WorkListGUID, each WorkPlanItem, then
        /// Year.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string TransportGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string WorkListGUID { get; set; }
        /// <summary>
        /// Because the array carries XmlElement and not XmlArray, each entry becomes its own
        /// repeated WorkPlanItem element with no wrapping parent; a null or empty array produces no
        /// WorkPlanItem elements at all.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public WorkingPlanTypeWorkPlanItem[] WorkPlanItem { get; set; }
        /// <summary>
        /// As a short with no Specified flag, Year is always emitted, and a default instance sends
        /// 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public short Year { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/services/")]
    public partial class WorkingPlanTypeWorkPlanItem {
        /// <summary>
        /// No element names or types are declared for these entries, unlike the choice arrays
        /// elsewhere in this file.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public object[] Items { get; set; }
        /// <summary>
        /// Month, Year and WorkCount are all value types, so they are written for every item even
        /// when the caller never assigned them; a new item serializes Month 0, Year 0 and WorkCount
        /// 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public int Month { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string TransportGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public string WorkListItemGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public short Year { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)] public decimal WorkCount { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportCompletedWorksRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportCompletedWorksResponse {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportHMServicesTarifsRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportHMServicesTarifsResponse {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/services/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/services/", IsNullable=false)]
    public partial class exportWorkingListRequest : BaseType {
        /// <summary>
        /// All four choices share Order 0 and two of them, FIASHouseGuid and WorkListGUID, are
        /// plain strings, so the runtime type of an entry cannot tell which element to write.
        /// XmlSerializer therefore reads the element name from ItemsElementName at the same index.
        /// For example, Items = { "a-guid", monthFrom } paired with ItemsElementName entries for
        /// FIASHouseGuid and MonthYearFrom produces a FIASHouseGuid element followed by a
        /// MonthYearFrom element, in array order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FIASHouseGuid", typeof(string), Order=0)][System.Xml.Serialization.XmlElementAttribute("MonthYearFrom", typeof(exportWorkingListRequestMonthYearFrom), Order=0)][System.Xml.Serialization.XmlElementAttribute("MonthYearTo", typeof(exportWorkingListRequestMonthYearTo), Order=0)][System.Xml.Serialization.XmlElementAttribute("WorkListGUID", typeof(string), Order=0)][System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")] public object[] Items { get; set; }
        /// <summary>
        /// Ignored by the serializer as its own element; it exists only to name each entry of
        /// Items, so it must have the same length as Items and be filled index by index alongside
        /// it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public GisGkhApi.ServicesService.ItemsChoiceType3[] ItemsElementName { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportWorkingListRequest1 {
        /// <summary>
        /// With IsWrapped=false this request object becomes the direct child of the SOAP Body, in
        /// the services namespace, without an extra operation wrapper element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/services/", Order=0)] public GisGkhApi.ServicesService.exportWorkingListRequest exportWorkingListRequest;
        /// <summary>
        /// Sent as a SOAP header element in the base namespace, separate from the body, so it must
        /// be set on this wrapper and not on the inner request.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportWorkingListResponse {
        /// <summary>
        /// The reply body is unwrapped the same way: the exportWorkingListResult element sits
        /// directly in the SOAP Body and is read into this field.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/services/", Order=0)] public GisGkhApi.ServicesService.exportWorkingListResult exportWorkingListResult;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/services/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/services/", IsNullable=false)]
    public partial class exportWorkingListResult {
        /// <summary>
        /// No choice identifier is needed here because the two possible entries have different CLR
        /// types; the serializer picks the element from the runtime type. A caller tells a failure
        /// from data by testing each entry for ErrorMessageType versus exportWorkingListResultType.
        /// The ErrorMessage element lives in the base namespace while its sibling stays in the
        /// services namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ErrorMessage", typeof(ErrorMessageType), Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("exportWorkingListResult", typeof(exportWorkingListResultType), Order=0)] public object[] Items { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class ErrorMessageType {
        /// <summary>
        /// Emitted in the order ErrorCode, Description, StackTrace; all three are strings, so a
        /// null one is simply absent from the XML.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string ErrorCode { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string Description { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string StackTrace { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/services/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/services/", IsNullable=false)]
    public partial class exportWorkingPlanRequest : BaseType {
        /// <summary>
        /// The element name is taken from the property name, so it is written and read as lowercase
        /// work; XML names are case-sensitive. Each array entry is a separate work element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public exportWorkingPlanRequestWork[] work { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportWorkingPlanRequest1 {
        /// <summary>
        /// Same unwrapped layout as the working-list request: the request object is the body
        /// element and the header travels separately.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/services/", Order=0)] public GisGkhApi.ServicesService.exportWorkingPlanRequest exportWorkingPlanRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/services/")]
    public partial class exportWorkingPlanRequestWork {
        /// <summary>
        /// WorkListGUID is written before Year; Year as a short value type is always present, 0
        /// when unset.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string WorkListGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public short Year { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportWorkingPlanResponse {
        /// <summary>
        /// The response body element maps straight onto this field under the services namespace.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/services/", Order=0)] public GisGkhApi.ServicesService.exportWorkingPlanResult exportWorkingPlanResult;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/services/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/services/", IsNullable=false)]
    public partial class exportWorkingPlanResult {
        /// <summary>
        /// Same error-or-data pattern as the working-list result, but the data element here is
        /// named ExportWorkingPlanResult with a capital E, while the working-list one is lowercase;
        /// since XML matching is case-sensitive each name must stay as written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ErrorMessage", typeof(ErrorMessageType), Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("ExportWorkingPlanResult", typeof(exportWorkingPlanResultType), Order=0)] public object[] Items { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/services/")]
    public partial class exportWorkingPlanResultType {
        /// <summary>
        /// A single nested WorkingPlan element; a null value writes nothing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public exportWorkingPlanResultTypeWorkingPlan WorkingPlan { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/services/")]
    public partial class exportWorkingPlanResultTypeWorkingPlan {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string WorkListGUID { get; set; }
        /// <summary>
        /// One ReportingPeriod element per array entry, after WorkListGUID.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public exportWorkingPlanResultTypeWorkingPlanReportingPeriod[] ReportingPeriod { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/services/")]
    public partial class exportWorkingPlanResultTypeWorkingPlanReportingPeriod {
        /// <summary>
        /// Here Year comes before Month, the reverse of the MonthYearTo type above, so the two
        /// shapes are not interchangeable on the wire.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public exportWorkingPlanResultTypeWorkingPlanReportingPeriodMonthYear MonthYear { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public exportWorkingPlanResultTypeWorkingPlanReportingPeriodWorkPlanItem[] WorkPlanItem { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/services/")]
    public partial class exportWorkingPlanResultTypeWorkingPlanReportingPeriodMonthYear {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public short Year { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public int Month { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/services/")]
    public partial class exportWorkingPlanResultTypeWorkingPlanReportingPeriodWorkPlanItem {
        /// <summary>
        /// Refers to a dictionary entry through nsiRef, whose child elements use the nsi-base
        /// namespace declared on that class.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public nsiRef WorkGUID { get; set; }
        /// <summary>
        /// Held as a string, so the sort key is passed through as text and the serializer does not
        /// check it as a number.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string sortIndex { get; set; }
        /// <summary>
        /// Like the plan-item Items above, no element names or types are listed for these entries.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public object[] Items { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importCompletedWorksRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importCompletedWorksResponse {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/services/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/services/", IsNullable=false)]
    public partial class importWorkingListRequest : BaseType {
        /// <summary>
        /// The single element is named Item after the property and holds the whole approved working
        /// list.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public importWorkingListRequestApprovedWorkingListData Item { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importWorkingListRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/services/", Order=0)] public GisGkhApi.ServicesService.importWorkingListRequest importWorkingListRequest;
        /// <summary>
        /// The header is again a separate SOAP header member, set independently of the body.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/services/")]
    public partial class importWorkingListRequestApprovedWorkingListData {
        /// <summary>
        /// The seven child elements are written in the Order values given, from ContractGUID
        /// through the repeated WorkListItem entries.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string ContractGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string FIASHouseGuid { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public GisGkhApi.ServicesService.WorkingListBaseTypeMonthYearFrom MonthYearFrom { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public WorkingListBaseTypeMonthYearTo MonthYearTo { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public string TransportGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)] public string WorkListGUID { get; set; }
        /// <summary>
        /// Each entry becomes its own WorkListItem element, so a list of N works produces N sibling
        /// elements after WorkListGUID.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)] public importWorkingListRequestApprovedWorkingListDataWorkListItem[] WorkListItem { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/services/")]
    public partial class importWorkingListRequestApprovedWorkingListDataWorkListItem {
        /// <summary>
        /// Index comes first in each item, as Order 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string Index { get; set; }
        /// <summary>
        /// Four alternatives share one slot at Order 1; Amount, Price and TotalCost all map to
        /// decimal, so the type alone is ambiguous and ItemsElementName decides each name. Count is
        /// a string marked nonNegativeInteger, so its value must already be text of a whole number
        /// of zero or more. For example, Items = { 3.5m, 7m } with names for Price and TotalCost
        /// writes a Price element then a TotalCost element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Amount", typeof(decimal), Order=1)][System.Xml.Serialization.XmlElementAttribute("Count", typeof(string), DataType="nonNegativeInteger", Order=1)][System.Xml.Serialization.XmlElementAttribute("Price", typeof(decimal), Order=1)][System.Xml.Serialization.XmlElementAttribute("TotalCost", typeof(decimal), Order=1)][System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")] public object[] Items { get; set; }
        /// <summary>
        /// Must line up index for index with Items; the serializer uses it only to choose element
        /// names and never writes it out.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public GisGkhApi.ServicesService.ItemsChoiceType4[] ItemsElementName { get; set; }
        /// <summary>
        /// Written after the Items alternatives because Order 3 sorts after Order 1; the numbers
        /// only need to rise, not to be consecutive.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public string TransportGUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public nsiRef WorkItemNSI { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importWorkingListResponse {
        /// <summary>
        /// The import reply body is an ImportResult element in the base namespace, not the services
        /// namespace the request used.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.ServicesService.ImportResult ImportResult;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/services/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/services/", IsNullable=false)]
    public partial class importWorkingPlanRequest : BaseType {
        /// <summary>
        /// Each entry becomes a separate WorkingPlan element, so several plans can be imported in
        /// one request.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public WorkingPlanType[] WorkingPlan { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importWorkingPlanRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/services/", Order=0)] public GisGkhApi.ServicesService.importWorkingPlanRequest importWorkingPlanRequest;
        /// <summary>
        /// The header rides in the SOAP header block beside the unwrapped body.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importWorkingPlanResponse {
        /// <summary>
        /// Read from an ImportResult element in the base namespace, the same shape as the
        /// working-list import reply.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.ServicesService.ImportResult ImportResult;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-base/")]
    public partial class nsiRef {
        /// <summary>
        /// The three reference fields are written as Name, Code and GUID in that order, each in the
        /// nsi-base namespace taken from the class's XmlType; a null string omits that element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string Name { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string Code { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string GUID { get; set; }
    }
}
