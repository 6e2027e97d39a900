// Proxy types of the service reference that the code uses, written from their uses.
namespace GisGkhApi.BillsService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class AcknowledgmentRequestInfoType {
        /// <summary>
        /// Holds the single acknowledgment choice. The only mapped type is
        /// AcknowledgmentRequestInfoTypePaymentDocumentAck, written as a PaymentDocumentAck
        /// element, and reading returns that type, so callers cast Item to it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PaymentDocumentAck", typeof(AcknowledgmentRequestInfoTypePaymentDocumentAck), Order=0)] public object Item { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class AcknowledgmentRequestInfoTypePaymentDocumentAck {
        /// <summary>
        /// XmlSerializer writes decimals in the invariant culture, so 1250.5 appears as 1250.5
        /// whatever the machine's locale. Once any member of a type uses Order, XmlSerializer
        /// requires it on every serialized member and writes elements in ascending Order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public decimal Amount { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string Item { get; set; }
        /// <summary>
        /// XmlIgnore keeps this member out of the XML entirely; it lives only on the object.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public GisGkhApi.BillsService.ItemChoiceType3 ItemElementName { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public string PaymentDocumentID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class BaseType {
        /// <summary>
        /// Becomes an attribute on the root element of each request type derived from BaseType, and
        /// is left out when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()] public string Id { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class DebtType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class Fault {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class HeaderType {
        /// <summary>
        /// XmlSerializer writes base-class members first, so Date and MessageGUID come before a
        /// derived header's own elements. Date is written in xs:dateTime form, and its Kind decides
        /// whether a Z, an offset or no suffix follows.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public System.DateTime Date { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string MessageGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IsNullable=false)]
    public partial class ImportResult {
        /// <summary>
        /// The runtime type of each array entry picks its element name: an ErrorMessageType is
        /// written as ErrorMessage and an ImportResultCommonResult as CommonResult. On reading,
        /// entries come back as these two types in document order, so a caller must test each
        /// entry's type to tell errors from results.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ErrorMessage", typeof(ErrorMessageType), Order=0)][System.Xml.Serialization.XmlElementAttribute("CommonResult", typeof(ImportResultCommonResult), Order=0)] public object[] Items { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class ImportResultCommonResult {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string GUID { get; set; }
        /// <summary>
        /// Has the same field name as the TransportGUID carried by the import request items in this
        /// namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string TransportGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class ErrorMessageType {
        /// <summary>
        /// Filled from the ErrorMessage entries of the result Items arrays below.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string ErrorCode { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string Description { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string StackTrace { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class NotificationOfOrderExecutionTypeOrderInfo {
        /// <summary>
        /// Month is int and Year is short, the same types the request choice arrays declare for
        /// elements of those names.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public decimal Amount { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public System.DateTime OrderDate { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public int Month { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public short Year { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public string PaymentDocumentNumber { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class PDServiceChargeTypeAdditionalServiceVolume {
        /// <summary>
        /// Value has no ValueSpecified flag, so the serializer always writes it, including a value
        /// of 0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public decimal Value { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class PDServiceChargeTypeHousingServiceConsumptionVolume {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public decimal Value { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class PDServiceDebtType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class PaymentDocumentTypeChargeInfo {
        /// <summary>
        /// The runtime type of Item decides which of the three element names is written. A value of
        /// any unlisted type makes serialization throw InvalidOperationException. Reading sets Item
        /// to the type of whichever element is present.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("AdditionalService", typeof(PDServiceChargeTypeAdditionalService), Order=0)][System.Xml.Serialization.XmlElementAttribute("HousingService", typeof(PDServiceChargeTypeHousingService), Order=0)][System.Xml.Serialization.XmlElementAttribute("MunicipalService", typeof(PDServiceChargeTypeMunicipalService), Order=0)] public object Item { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class PaymentDocumentTypeInsuranceConsumptionVolume {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class PaymentInformationExportType {
        /// <summary>
        /// Element names are taken from property names exactly, case included, so
        /// operatingAccountNumber keeps its lower-case start unless the attribute is given an
        /// explicit name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string BankBIK { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string operatingAccountNumber { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IsNullable=false)]
    public partial class RequestHeader : HeaderType {
        /// <summary>
        /// SenderID and orgPPAGUID are both strings, so the type alone can't pick the element name.
        /// XmlChoiceIdentifier makes the serializer read ItemElementName to decide it, so set the
        /// two together: the enum value mapped to the wanted name, with its id in Item. The element
        /// follows Date and MessageGUID from HeaderType.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SenderID", typeof(string), Order=0)][System.Xml.Serialization.XmlElementAttribute("orgPPAGUID", typeof(string), Order=0)][System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")] public string Item { get; set; }
        /// <summary>
        /// The serializer reads this as the choice for Item but never writes it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public ItemChoiceType1 ItemElementName { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class ResultHeader : HeaderType {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportInsuranceProductRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportInsuranceProductResponse {
        /// <summary>
        /// The response header arrives in the SOAP header, not the body.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/", IsNullable=false)]
    public partial class exportNotificationsOfOrderExecutionRequest : BaseType {
        /// <summary>
        /// All selection keys of this export sit in this one child element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public GisGkhApi.BillsService.exportNotificationsOfOrderExecutionRequestSupplierIDs SupplierIDs { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportNotificationsOfOrderExecutionRequest1 {
        /// <summary>
        /// IsWrapped=false puts this object directly in the SOAP body, with no operation wrapper
        /// element around it.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/", Order=0)] public exportNotificationsOfOrderExecutionRequest exportNotificationsOfOrderExecutionRequest;
        /// <summary>
        /// Goes into the SOAP header, separate from the body member above.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class exportNotificationsOfOrderExecutionRequestSupplierIDs {
        /// <summary>
        /// A mixed, ordered list of search keys. Several keys are strings, so ItemsElementName must
        /// be a parallel array of the same length in which entry i names element i. For example,
        /// Items {acct, 7, year} with the AccountNumber, Month and Year choice values writes those
        /// three elements in that order. Month must be a boxed int and Year a boxed short, as the
        /// attributes declare. Each attribute also gives its element its own namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("AccountNumber", typeof(string), Namespace="http://dom.gosuslugi.ru/schema/integration/account-base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("ServiceID", typeof(string), Namespace="http://dom.gosuslugi.ru/schema/integration/account-base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("UnifiedAccountNumber", typeof(string), Namespace="http://dom.gosuslugi.ru/schema/integration/account-base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("Month", typeof(int), Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("Year", typeof(short), Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("PaymentDocumentID", typeof(string), Namespace="http://dom.gosuslugi.ru/schema/integration/bills-base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("PaymentDocumentNumber", typeof(string), Namespace="http://dom.gosuslugi.ru/schema/integration/bills-base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("FIASHouseGuid", typeof(string), Order=0)][System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")] public object[] Items { get; set; }
        /// <summary>
        /// Parallel to Items, index by index; the serializer never writes it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public GisGkhApi.BillsService.ItemsChoiceType4[] ItemsElementName { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportNotificationsOfOrderExecutionResponse {
        /// <summary>
        /// The body member is the result root itself, with no wrapper element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/", Order=0)] public GisGkhApi.BillsService.exportNotificationsOfOrderExecutionResult exportNotificationsOfOrderExecutionResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/", IsNullable=false)]
    public partial class exportNotificationsOfOrderExecutionResult {
        /// <summary>
        /// Entries are either ErrorMessage errors, read from the base namespace, or
        /// ExportNotificationsOfOrderExecutionResult blocks; callers tell them apart by runtime
        /// type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ErrorMessage", typeof(ErrorMessageType), Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("ExportNotificationsOfOrderExecutionResult", typeof(exportNotificationsOfOrderExecutionResultType), Order=0)] public object[] Items { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class exportNotificationsOfOrderExecutionResultType {
        /// <summary>
        /// XmlElement on an array writes one sibling element per entry, with no container element.
        /// If the reply has none, the property stays null rather than empty, so loops over it need
        /// a null check.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public exportNotificationsOfOrderExecutionResultTypeNotificationOfOrderExecutionWithStatus[] NotificationOfOrderExecutionWithStatus { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class exportNotificationsOfOrderExecutionResultTypeNotificationOfOrderExecutionWithStatus {
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public NotificationOfOrderExecutionTypeOrderInfo OrderInfo { get; set; }
        /// <summary>
        /// Uses the same repeated-element layout, and is null when the reply has no such elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public AcknowledgmentRequestInfoType[] AcknowledgmentRequestsList { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportPaymentDocumentDataRequest {
        /// <summary>
        /// The request object goes into the SOAP body as is, with RequestHeader in the SOAP header.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/", Order=0)] public GisGkhApi.BillsService.exportPaymentDocumentRequest exportPaymentDocumentRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportPaymentDocumentDataResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/", Order=0)] public GisGkhApi.BillsService.exportPaymentDocumentResult exportPaymentDocumentResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/", IsNullable=false)]
    public partial class exportPaymentDocumentRequest : BaseType {
        /// <summary>
        /// The same keyed choice list as SupplierIDs of the notification export. Here the entries
        /// of ItemsElementName come from ItemsChoiceType3, one per Items entry.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("AccountNumber", typeof(string), Namespace="http://dom.gosuslugi.ru/schema/integration/account-base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("ServiceID", typeof(string), Namespace="http://dom.gosuslugi.ru/schema/integration/account-base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("UnifiedAccountNumber", typeof(string), Namespace="http://dom.gosuslugi.ru/schema/integration/account-base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("Month", typeof(int), Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("Year", typeof(short), Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("PaymentDocumentID", typeof(string), Namespace="http://dom.gosuslugi.ru/schema/integration/bills-base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("PaymentDocumentNumber", typeof(string), Namespace="http://dom.gosuslugi.ru/schema/integration/bills-base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("FIASHouseGuid", typeof(string), Order=0)][System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")] public object[] Items { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public GisGkhApi.BillsService.ItemsChoiceType3[] ItemsElementName { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/", IsNullable=false)]
    public partial class exportPaymentDocumentResult {
        /// <summary>
        /// Holds either ErrorMessage entries or ExportPaymentDocumentResult blocks; check each
        /// entry's type before casting.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ErrorMessage", typeof(ErrorMessageType), Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("ExportPaymentDocumentResult", typeof(exportPaymentDocumentResultType), Order=0)] public object[] Items { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class exportPaymentDocumentResultType {
        /// <summary>
        /// Only PaymentDocument is mapped, so a read Item is either an
        /// exportPaymentDocumentResultTypePaymentDocument or null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PaymentDocument", typeof(exportPaymentDocumentResultTypePaymentDocument), Order=0)] public object Item { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class exportPaymentDocumentResultTypePaymentDocument {
        /// <summary>
        /// These decimals have no Specified flags. A reply that omits one leaves 0, which can't be
        /// told apart from a zero that was actually sent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public decimal AdvanceBllingPeriod { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public decimal DebtPreviousPeriods { get; set; }
        /// <summary>
        /// Expose and Withdraw are both bool, so ItemElementName records which element the value
        /// came from; Item alone can't show it. For example, reading a Withdraw element holding
        /// true gives Item true and the ItemElementName value mapped to Withdraw.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Expose", typeof(bool), Order=2)][System.Xml.Serialization.XmlElementAttribute("Withdraw", typeof(bool), Order=2)][System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")] public bool Item { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public ItemChoiceType ItemElementName { get; set; }
        /// <summary>
        /// Each ChargeInfo element becomes one entry, always of type PaymentDocumentTypeChargeInfo.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ChargeInfo", typeof(PaymentDocumentTypeChargeInfo), Order=3)] public object[] Items { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public string PaymentDocumentID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=5)] public string PaymentDocumentNumber { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=6)] public PaymentInformationExportType PaymentInformation { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=7)] public decimal totalPiecemealPaymentSum { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportSettlementsRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportSettlementsResponse {
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/", IsNullable=false)]
    public partial class importAcknowledgmentRequest : BaseType {
        /// <summary>
        /// One entry per acknowledgment, written as repeated AcknowledgmentRequestInfo elements
        /// with no container.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public GisGkhApi.BillsService.importAcknowledgmentRequestAcknowledgmentRequestInfo[] AcknowledgmentRequestInfo { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importAcknowledgmentRequest1 {
        /// <summary>
        /// The body and the header of one call are both set on this message object.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/", Order=0)] public importAcknowledgmentRequest importAcknowledgmentRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class importAcknowledgmentRequestAcknowledgmentRequestInfo {
        /// <summary>
        /// Written first; its amount and document fields follow the Order of
        /// AcknowledgmentRequestInfoTypePaymentDocumentAck.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public AcknowledgmentRequestInfoTypePaymentDocumentAck Item { get; set; }
        /// <summary>
        /// Strings written as repeated elements after Item; the serializer ignores ItemsElementName
        /// beside it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string[] Items { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public GisGkhApi.BillsService.ItemsChoiceType7[] ItemsElementName { get; set; }
        /// <summary>
        /// Written last; the same field name appears in ImportResultCommonResult of the reply.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public string TransportGUID { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importAcknowledgmentResponse {
        /// <summary>
        /// Import calls reply with ImportResult, whose Items mix ErrorMessage and CommonResult
        /// entries.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.BillsService.ImportResult ImportResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importIKUSettlementsRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importIKUSettlementsResponse {
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importInsuranceProductRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importInsuranceProductResponse {
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importPaymentDocumentDataRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/", Order=0)] public GisGkhApi.BillsService.importPaymentDocumentRequest importPaymentDocumentRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importPaymentDocumentDataResponse {
        /// <summary>
        /// The same ImportResult reply shape as the acknowledgment import.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.BillsService.ImportResult ImportResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/", IsNullable=false)]
    public partial class importPaymentDocumentRequest : BaseType {
        /// <summary>
        /// The four mapped CLR types are distinct, so no choice identifier is needed: the runtime
        /// type of each entry picks Month, Year, PaymentInformation or PaymentDocument. Month must
        /// be boxed as int and Year as short; a boxed int meant as a year is written as Month.
        /// Entries are written in array order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Month", typeof(int), Order=0)][System.Xml.Serialization.XmlElementAttribute("Year", typeof(short), Order=0)][System.Xml.Serialization.XmlElementAttribute("PaymentInformation", typeof(importPaymentDocumentRequestPaymentInformation), Order=0)][System.Xml.Serialization.XmlElementAttribute("PaymentDocument", typeof(importPaymentDocumentRequestPaymentDocument), Order=0)] public object[] Items { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class importPaymentDocumentRequestPaymentDocument {
        /// <summary>
        /// Fields are written in ascending Order. The Specified flags and ItemElementName are
        /// ignored and take no place in the output.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string AccountGuid { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public GisGkhApi.BillsService.PaymentDocumentTypeAddressInfo AddressInfo { get; set; }
        /// <summary>
        /// Written only when AdvanceBllingPeriodSpecified is true; with the flag false, even a set
        /// value such as 300.00 is left out. After reading, the flag is true only when the element
        /// was present.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public decimal AdvanceBllingPeriod { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool AdvanceBllingPeriodSpecified { get; set; }
        /// <summary>
        /// Follows the same rule: DebtPreviousPeriods is sent only while
        /// DebtPreviousPeriodsSpecified is true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public decimal DebtPreviousPeriods { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool DebtPreviousPeriodsSpecified { get; set; }
        /// <summary>
        /// Set Item and ItemElementName together: the enum value picks Expose or Withdraw, and Item
        /// is the bool written inside that element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Expose", typeof(bool), Order=6)][System.Xml.Serialization.XmlElementAttribute("Withdraw", typeof(bool), Order=6)][System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")] public bool Item { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public ItemChoiceType ItemElementName { get; set; }
        /// <summary>
        /// Each entry must be a PaymentDocumentTypeChargeInfo and is written as its own ChargeInfo
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ChargeInfo", typeof(PaymentDocumentTypeChargeInfo), Order=8)] public object[] Items { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=9)] public string PaymentDocumentID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=10)] public string PaymentDocumentNumber { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=11)] public string PaymentInformationKey { get; set; }
        /// <summary>
        /// Sent only when totalPiecemealPaymentSumSpecified is true, like the other optional
        /// decimals above.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)] public decimal totalPiecemealPaymentSum { get; set; }
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool totalPiecemealPaymentSumSpecified { get; set; }
        /// <summary>
        /// Written last; ImportResultCommonResult in the reply has a field of the same name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)] public string TransportGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class importPaymentDocumentRequestPaymentInformation {
        /// <summary>
        /// Becomes a PaymentInformation entry in the Items list of importPaymentDocumentRequest,
        /// picked by its type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string BankBIK { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string operatingAccountNumber { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string TransportGUID { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importRSOSettlementsRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importRSOSettlementsResponse {
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-base/")]
    public partial class nsiRef {
        /// <summary>
        /// Written as Code, GUID and Name, in that order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string Code { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string GUID { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string Name { get; set; }
    }
}
