// Proxy types of the service reference that the code uses, written from their uses.
namespace GisGkhApi.PaymentServiceAsync {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IsNullable=false)]
    public partial class AckRequest : BaseType {
        /// <summary>
        /// Returned by ServiceHelper.importSupplierNotificationsOfOrderExecution instead of a
        /// result. The Ack inside carries the MessageGUID that a caller copies into a
        /// getStateRequest, so that GetStatePaymentAsync can poll for the outcome.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public AckRequestAck Ack { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class AckRequestAck {
        /// <summary>
        /// Key of the queued request for the later getState polls. The acknowledgement itself
        /// carries no result data.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string MessageGUID { get; set; }
        /// <summary>
        /// A small state code written after MessageGUID. The polling loops in ServiceHelper test
        /// the RequestState of getStateResult, not this copy.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public sbyte RequestState { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class BaseType {
        /// <summary>
        /// Serialized as an XML attribute, not as an element. ServiceHelper.Signed sets it to
        /// SignedId by reflection, and SigningBehavior finds the element to sign by that attribute
        /// value. A request body type with no writable Id property is left unmarked without any
        /// error and goes out unsigned.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()] public string Id { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class CommonResultType {
        /// <summary>
        /// Filled from an ImportResult element of getStateResult.Items. The serializer reads the
        /// members in their Order, GUID first.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string GUID { get; set; }
        /// <summary>
        /// A string per imported item. The notification type below also carries a TransportGUID,
        /// which is the caller's string for each item sent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string TransportGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class Fault {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class ErrorMessageType {
        /// <summary>
        /// ServiceHelper.Call reads a fault detail by property name through GetPropertyValue,
        /// looking for ErrorCode and then Description. When an object of this shape is the detail,
        /// these names must stay as they are, or the exception text loses those parts.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string ErrorCode { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string Description { get; set; }
        /// <summary>
        /// Not used in the exception message that Call builds; that message uses only ErrorCode and
        /// ErrorMessage or Description.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string StackTrace { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class HeaderType {
        /// <summary>
        /// Header&lt;T&gt; fills Date with DateTime.Now and MessageGUID with a fresh GUID string.
        /// It finds both by property name, so this holds for every header type derived from this
        /// one.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public System.DateTime Date { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string MessageGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/payment/")]
    public partial class NotificationOfOrderExecutionType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IsNullable=false)]
    public partial class RequestHeader : HeaderType {
        /// <summary>
        /// A choice element: the one string is written under the name SenderID or orgPPAGUID, as
        /// ItemElementName picks. Header&lt;T&gt; sets Item to ServiceHelper.SenderID and parses
        /// the enum member named orgPPAGUID, so a non-empty SenderID is always written as
        /// orgPPAGUID. With an empty SenderID, Item stays null and neither element is written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SenderID", typeof(string), Order=0)][System.Xml.Serialization.XmlElementAttribute("orgPPAGUID", typeof(string), Order=0)][System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")] public string Item { get; set; }
        /// <summary>
        /// XmlIgnore keeps this out of the XML; it only steers the choice above. Header&lt;T&gt;
        /// finds it by the name ItemElementName, and Enum.Parse throws if ItemChoiceType has no
        /// member named orgPPAGUID.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public ItemChoiceType ItemElementName { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class ResultHeader : HeaderType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/payment/")]
    public partial class SupplierNotificationOfOrderExecutionTypeOrderPeriod {
        /// <summary>
        /// Month, then Year, written as plain integers in this order. No range is enforced here:
        /// whatever the caller puts in is serialized.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public int Month { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public short Year { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportPaymentDocumentDetailsRequest1 {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IsNullable=false)]
    public partial class getStateRequest : BaseType {
        /// <summary>
        /// Set by the caller from AckRequest.Ack.MessageGUID. GetStatePaymentAsync sends this same
        /// object on every poll and never passes it through Signed, so Id keeps whatever value the
        /// caller gave it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string MessageGUID { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getStateRequest1 {
        /// <summary>
        /// The body of the getState call, written as the body element in the base namespace.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.PaymentServiceAsync.getStateRequest getStateRequest;
        /// <summary>
        /// WCF names the header after this field. SigningBehavior replaces a header only when its
        /// name is RequestHeader or ISRequestHeader in the base namespace, so renaming the field
        /// would leave the header to the default serializer.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getStateResponse {
        /// <summary>
        /// GetStatePaymentAsync unwraps this member and returns it once RequestState is 3.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/payment/", Order=0)] public getStateResult getStateResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/payment/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/payment/", IsNullable=false)]
    public partial class getStateResult {
        /// <summary>
        /// A mixed list in document order: each ErrorMessage element becomes an ErrorMessageType
        /// and each ImportResult element a CommonResultType, so readers must test the type of each
        /// item. ErrorMessage is in the base namespace; ImportResult is in the payment namespace of
        /// this type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ErrorMessage", typeof(ErrorMessageType), Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("ImportResult", typeof(CommonResultType), Order=0)] public object[] Items { get; set; }
        /// <summary>
        /// The polled value. GetStatePaymentAsync returns only when it equals 3; any other value
        /// makes it wait five seconds and ask again, with no limit on the number of attempts.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public sbyte RequestState { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importNotificationsOfOrderExecutionCancellationRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importNotificationsOfOrderExecutionRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importNotificationsOfOrderExecutionResponse {
        /// <summary>
        /// The acknowledgement body that importSupplierNotificationsOfOrderExecution hands back to
        /// its caller.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.PaymentServiceAsync.AckRequest AckRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/payment/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/payment/", IsNullable=false)]
    public partial class importSupplierNotificationsOfOrderExecutionRequest : BaseType {
        /// <summary>
        /// Written as one repeated SupplierNotificationOfOrderExecution element per array entry; a
        /// null array writes none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public importSupplierNotificationsOfOrderExecutionRequestSupplierNotificationOfOrderExecution[] SupplierNotificationOfOrderExecution { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importSupplierNotificationsOfOrderExecutionRequest1 {
        /// <summary>
        /// ServiceHelper.importSupplierNotificationsOfOrderExecution passes the caller's object
        /// through Signed before placing it here. That sets Id to SignedId, and SigningBehavior
        /// then signs this element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/payment/", Order=0)] public GisGkhApi.PaymentServiceAsync.importSupplierNotificationsOfOrderExecutionRequest importSupplierNotificationsOfOrderExecutionRequest;
        /// <summary>
        /// Filled by Header&lt;PaymentServiceAsync.RequestHeader&gt;() inside the call lambda, so
        /// the shared currentHeader is set just before the message is sent.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/payment/")]
    public partial class importSupplierNotificationsOfOrderExecutionRequestSupplierNotificationOfOrderExecution {
        /// <summary>
        /// Written first in each notification as a decimal element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public decimal Amount { get; set; }
        /// <summary>
        /// A choice of one string, written either as ServiceID in the account-base namespace or as
        /// PaymentDocumentID in the bills-base namespace. Both alternatives are strings, so only
        /// ItemElementName decides which name and namespace appear, and it must be set together
        /// with Item.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ServiceID", typeof(string), Namespace="http://dom.gosuslugi.ru/schema/integration/account-base/", Order=1)][System.Xml.Serialization.XmlElementAttribute("PaymentDocumentID", typeof(string), Namespace="http://dom.gosuslugi.ru/schema/integration/bills-base/", Order=1)][System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")] public object Item { get; set; }
        /// <summary>
        /// XmlIgnore: never written itself; it only selects the element name for Item.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public GisGkhApi.PaymentServiceAsync.ItemChoiceType1 ItemElementName { get; set; }
        /// <summary>
        /// Written after the choice element; the serializer orders members by their Order values.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public System.DateTime OrderDate { get; set; }
        /// <summary>
        /// Month and Year of the period, as laid out in
        /// SupplierNotificationOfOrderExecutionTypeOrderPeriod. A null value omits the element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public SupplierNotificationOfOrderExecutionTypeOrderPeriod OrderPeriod { get; set; }
        /// <summary>
        /// A string chosen by the caller for each notification, for example from
        /// ServiceHelper.GenerateGUID. CommonResultType in getStateResult also carries a
        /// TransportGUID field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)] public string TransportGUID { get; set; }
    }
}
