// Proxy types of the service reference that the code uses, written from their uses.
namespace GisGkhApi.HouseManagementServiceAsync {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class AccountExportType : System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged synchronously on the calling thread, with this instance as sender
        /// and the given name. The ?. operator reads the delegate once, so the call is skipped when
        /// no handler is attached. A handler removed on another thread between the check and the
        /// call cannot cause a NullReferenceException. The same one-line pattern is repeated in
        /// each notifying type in this namespace.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class AccountIndExportTypeID {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class AccountIndExportTypeSex {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class AccountIndividualServiceType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Handlers attached here receive this AccountIndividualServiceType instance as the sender,
        /// so one handler shared by several objects can tell them apart.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Because the method is protected, only this class and classes deriving from it can raise
        /// the event. Outside code can only subscribe or unsubscribe.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class AccountReasonsImportType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Subscribing adds the handler to a multicast delegate. The same handler attached twice
        /// runs twice per raise, and removing it once leaves one copy attached.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Handlers run in the order they were attached. If one throws, the exception leaves this
        /// method and reaches the caller, and handlers attached after it are not called for that
        /// raise.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IsNullable=false)]
    public partial class AckRequest : BaseType {
        /// <summary>
        /// Ack is written as the first child element of AckRequest. Any Id inherited from BaseType
        /// goes on the start tag as an attribute, so it takes no part in this element order. Each
        /// response contract whose body is an AckRequest reaches its acknowledgement fields through
        /// this property.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public AckRequestAck Ack { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class AckRequestAck {
        /// <summary>
        /// MessageGUID is a plain string, so serialization checks no GUID format and keeps whatever
        /// text arrives. A null value is left out of the output. getStateRequest also holds a
        /// string MessageGUID, so a value read here can be copied into a state query unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string MessageGUID { get; set; }
        /// <summary>
        /// RequestState is an sbyte, so the XML text must be a whole number from -128 to 127. Text
        /// outside that range, or non-numeric text, fails deserialization. As a non-nullable value
        /// type it is always written, as 0 when never set. getStateResult has a member of the same
        /// name and type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public sbyte RequestState { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class AnnulmentType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// AnnulmentType has no serialized members of its own here. XmlSerializer writes only
        /// public fields and properties, so this event and the method below never appear in the
        /// XML.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Nothing compares old and new values before raising. Callers decide when a change is
        /// worth reporting and pass only the property's name.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ApartmentHouseExportType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Events are not serialized, so an instance created by deserialization starts with no
        /// subscribers. Handlers must be attached again to the new object after each round trip
        /// through XML.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ApartmentHouseUpdateOMSType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// The event's delegate is stored per instance. Subscribing to one
        /// ApartmentHouseUpdateOMSType does not observe changes reported by another instance.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ApprovalType : System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// By the PropertyChangedEventArgs convention, a null or empty name means that all
        /// properties changed. This method forwards whatever name it gets without checking it, so
        /// that reading is left to the handlers.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class AttachmentType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// AttachmentType takes its XML type name from the base schema namespace rather than from
        /// house-management, unlike most notifying types in this namespace.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class BaseServiceCharterType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class BaseServiceType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class BaseType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Id is an XML attribute, not an element. It appears on the start tag of every element
        /// whose type derives from BaseType: the request bodies, AckRequest and getStateRequest.
        /// XmlSerializer includes inherited members, so derived types need not redeclare it. A null
        /// Id is left out of the output.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()] public string Id { get; set; }
        /// <summary>
        /// Types deriving from BaseType, such as exportCAChAsyncRequest or getStateRequest, inherit
        /// this event and do not declare their own.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Being protected, this lets derived request types report changes to their own properties
        /// through the inherited event.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class CharterExportType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// An attached handler keeps its subscriber reachable for as long as this CharterExportType
        /// instance is reachable. Detach handlers when the subscriber should be released first.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class CharterPaymentsInfoType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// This is a field-like event. Outside code can only use += and -=, which the compiler
        /// makes safe to call from several threads. Only this class can read or invoke the delegate
        /// directly.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    /// <summary>
    /// XmlSerializer writes and reads enum values by member name, not by number. The XML text for a
    /// CharterStatus must therefore match a member name exactly, including case, and any other text
    /// fails deserialization.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public enum CharterStatus {
        /// <summary>
        /// Approved is the only member and has the underlying value 0, so a default or unset
        /// CharterStatus is Approved.
        /// </summary>
        Approved,
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class CharterType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// As with every notifying type here, serialization ignores this event. Only public data
        /// members shape the CharterType XML.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ContractPaymentsInfoType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// ContractPaymentsInfoType uses the same per-instance notification pair. Handlers on one
        /// object do not hear changes reported by another.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ContractServiceType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// A handler that throws while ContractServiceType raises the event stops the remaining
        /// handlers for that raise and surfaces in the code that raised it.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    /// <summary>
    /// ContractStatus is also serialized by member name. It shares the name Approved with
    /// CharterStatus, but the two are separate types and cannot be assigned to each other without a
    /// conversion.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public enum ContractStatus {
        /// <summary>
        /// ApprovalProcess has the underlying value 0, so an unset ContractStatus defaults to
        /// ApprovalProcess, not Approved.
        /// </summary>
        ApprovalProcess,
        /// <summary>
        /// Approved here has the value 1, while CharterStatus.Approved is 0. A numeric cast between
        /// the two enums does not map Approved to Approved; convert by name instead, for example
        /// through ToString and Enum.Parse.
        /// </summary>
        Approved,
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ContractType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// ContractType follows the same notification pattern. Subscribers receive this instance
        /// and the reported property name, and nothing else.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class DaySelectionType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class EntranceExportType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// As with the other types here, a deserialized EntranceExportType starts with no handlers
        /// attached, whatever handlers the serialized instance had.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class EntranceUpdateOMSType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// EntranceUpdateOMSType carries no serialized members of its own here, only the
        /// notification event and the method that raises it.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class ErrorMessageType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class FIOExportType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// FIOExportType raises change notifications through the same protected helper. Outside
        /// code cannot trigger them, only listen.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class Fault {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class GKN_EGRP_KeyRSOType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// GKN_EGRP_KeyRSOType and GKN_EGRP_KeyType each declare their own event; neither derives
        /// from the other here, so a subscription on one never fires for the other.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class GKN_EGRP_KeyType : System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class HeaderType {
        /// <summary>
        /// Date is a non-nullable DateTime and comes first in every header, request or result. If
        /// never set it is written as DateTime.MinValue. XmlSerializer writes it in xs:dateTime
        /// form, and the value's DateTimeKind decides whether a time zone offset is included: Utc,
        /// Local or none for Unspecified.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public System.DateTime Date { get; set; }
        /// <summary>
        /// MessageGUID is the second header element, after Date. It is a plain string, so no format
        /// is checked, and null leaves the element out. In RequestHeader, the SenderID or
        /// orgPPAGUID element comes after it, because XmlSerializer writes inherited elements
        /// before the derived type's own.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string MessageGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ImprintAgreementType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class LiftUpdateOMSType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// LiftUpdateOMSType and LiftUpdateUOType each have an independent event. Code that watches
        /// lifts must subscribe to each type separately.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class LiftUpdateUOType : System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ManageObjectType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// FIASHouseGuid is the first element of ManageObjectType. Being a string, it is not
        /// checked as a GUID during serialization, and a null value is left out of the XML.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string FIASHouseGuid { get; set; }
        /// <summary>
        /// The event is not part of the XML, so FIASHouseGuid is the only member of
        /// ManageObjectType that the serializer writes here.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The FIASHouseGuid setter does not call this method, so assigning FIASHouseGuid raises no
        /// PropertyChanged event on its own.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class NonResidentialPremisesUpdateOMSType : System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class OGFData {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IsNullable=false)]
    public partial class RequestHeader : HeaderType {
        /// <summary>
        /// Item holds one string written under one of two element names. XmlChoiceIdentifier ties
        /// it to ItemElementName: when writing, that value picks SenderID or orgPPAGUID; when
        /// reading, it is set from whichever element arrived. Both names share Order 0 because only
        /// one is ever present. Set Item and ItemElementName together, or the string goes out under
        /// the previously selected name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SenderID", typeof(string), Order=0)][System.Xml.Serialization.XmlElementAttribute("orgPPAGUID", typeof(string), Order=0)][System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")] public string Item { get; set; }
        /// <summary>
        /// XmlIgnore keeps ItemElementName out of the XML; it only steers the element name used for
        /// Item. XmlChoiceIdentifier requires ItemChoiceType to have members named after the two
        /// choices, SenderID and orgPPAGUID.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public ItemChoiceType ItemElementName { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ResidentialPremisesUpdateOMSType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// ResidentialPremisesUpdateOMSType and NonResidentialPremisesUpdateOMSType declare
        /// separate events, so premises of either kind are observed separately.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IsNullable=false)]
    public partial class ResultHeader : HeaderType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class RollOverType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// RollOverType and TerminateType each raise notifications only for their own instances,
        /// through their own protected helpers.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class TerminateType : System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportAccountDataRequest {
        /// <summary>
        /// IsWrapped=false makes this body field the direct child of the SOAP Body, with no wrapper
        /// element named after the operation. The element name comes from the field name. The type
        /// is fully qualified because the field has the same name as its type.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.exportAccountRequest exportAccountRequest;
        /// <summary>
        /// The request header goes into the SOAP Header as a RequestHeader element in the base
        /// namespace, separate from the body. It carries Date, MessageGUID and the SenderID or
        /// orgPPAGUID choice.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportAccountDataResponse {
        /// <summary>
        /// The response body is an AckRequest in the base namespace, while the request body above
        /// uses the house-management namespace. Callers read the acknowledgement through
        /// AckRequest.Ack.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.AckRequest AckRequest;
        /// <summary>
        /// ResultHeader arrives in the SOAP Header. It has only the Date and MessageGUID inherited
        /// from HeaderType, with no sender choice.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class exportAccountIndividualServicesRequest : BaseType {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportAccountIndividualServicesRequest1 {
        /// <summary>
        /// The suffix 1 distinguishes this message contract from the body type it wraps, which
        /// already has the name exportAccountIndividualServicesRequest. The wire element keeps that
        /// body name because the field, not the class, sets it.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.exportAccountIndividualServicesRequest exportAccountIndividualServicesRequest;
        /// <summary>
        /// This is a public field, not a property. It starts as null, and assigning it raises no
        /// change notification.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportAccountIndividualServicesResponse {
        /// <summary>
        /// This response has the same two fields as the other acknowledgement responses, so code
        /// that reads AckRequest and ResultHeader works the same way across these operations.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.AckRequest AckRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class exportAccountRequest : BaseType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportAccountResultTypeAccountReasonsCharter {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportAccountResultTypeAccountReasonsContract {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportAccountResultTypeAccountReasonsOverhaulFormingKindOMSDescision {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportAccountResultTypeAccountReasonsOverhaulFormingKindProtocol {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class exportCAChAsyncRequest : BaseType {
        /// <summary>
        /// Criteria uses XmlElement without XmlArray, so each array item becomes a repeated
        /// Criteria element directly inside exportCAChAsyncRequest, with no wrapping container. A
        /// null or empty array writes no Criteria elements at all. Elements keep the array's order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public exportCAChRequestCriteriaType[] Criteria { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportCAChDataRequest {
        /// <summary>
        /// The contract is named exportCAChDataRequest, but its body is exportCAChAsyncRequest. The
        /// body element name follows the field name, so renaming the field would change what is
        /// sent.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.exportCAChAsyncRequest exportCAChAsyncRequest;
        /// <summary>
        /// As with the other operations, the header travels apart from the body, and a new
        /// RequestHeader must be assigned here for each request object.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportCAChDataResponse {
        /// <summary>
        /// The immediate answer to the exportCAChAsyncRequest is an acknowledgement. The result
        /// data itself comes back through getStateResult, which can hold exportCAChResultType
        /// entries.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.AckRequest AckRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportCAChRequestCriteriaType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportCAChResultType {
        /// <summary>
        /// Item is typed object, and its runtime type picks the element name:
        /// exportCAChResultTypeCharter is written as Charter and exportCAChResultTypeContract as
        /// Contract. Reading creates whichever type matches the element that arrived, so consumers
        /// must type-test Item. Serializing any other type throws an InvalidOperationException.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Charter", typeof(exportCAChResultTypeCharter), Order=0)][System.Xml.Serialization.XmlElementAttribute("Contract", typeof(exportCAChResultTypeContract), Order=0)] public object Item { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportCAChResultTypeCharterContractObjectExclusion {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportCAChResultTypeContractContractObjectExclusion {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportHouseDataRequest {
        /// <summary>
        /// This body field is named exportHouseRequest and its type carries the same name, so the
        /// field name gives the element that goes into the SOAP Body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.exportHouseRequest exportHouseRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportHouseDataResponse {
        /// <summary>
        /// An exportHouseDataResponse holds only the acknowledgement and result header. The shape
        /// of the house data is not part of this contract.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.AckRequest AckRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class exportHouseRequest : BaseType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class exportMeteringDeviceDataRequest : BaseType {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportMeteringDeviceDataRequest1 {
        /// <summary>
        /// The body type exportMeteringDeviceDataRequest derives from BaseType and already uses the
        /// plain name, which is why this message contract carries the 1 suffix.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.exportMeteringDeviceDataRequest exportMeteringDeviceDataRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportMeteringDeviceDataResponse {
        /// <summary>
        /// Metering device export responses use the same AckRequest body in the base namespace as
        /// every other acknowledgement response here.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.AckRequest AckRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportStatusCAChDataRequest {
        /// <summary>
        /// The body is exportStatusCAChRequest in the house-management namespace. Like every body
        /// type here that derives from BaseType, it can carry an Id attribute.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.exportStatusCAChRequest exportStatusCAChRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportStatusCAChDataResponse {
        /// <summary>
        /// ResultHeader and AckRequest arrive in separate parts of the envelope: ResultHeader in
        /// the SOAP Header and AckRequest in the Body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.AckRequest AckRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class exportStatusCAChRequest : BaseType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportStatusCAChResultType : System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// exportStatusCAChResultType declares its own notification event and does not derive from
        /// exportCAChResultType, so the two result types share no members through inheritance.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class exportStatusPublicPropertyContractRequest : BaseType {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportStatusPublicPropertyContractRequest1 {
        /// <summary>
        /// The 1 suffix again separates the contract from its body type. The element written to the
        /// SOAP Body is exportStatusPublicPropertyContractRequest.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.exportStatusPublicPropertyContractRequest exportStatusPublicPropertyContractRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportStatusPublicPropertyContractResponse {
        /// <summary>
        /// Public property contract status responses carry only the acknowledgement, read through
        /// AckRequest.Ack.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.AckRequest AckRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportSupplyResourceContractDataRequest {
        /// <summary>
        /// The contract name ends in DataRequest, while the body field and element are
        /// exportSupplyResourceContractRequest; only the field name reaches the wire.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.exportSupplyResourceContractRequest exportSupplyResourceContractRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportSupplyResourceContractDataResponse {
        /// <summary>
        /// As with the other asynchronous exports, the reply here is only an acknowledgement.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.AckRequest AckRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class exportSupplyResourceContractRequest : BaseType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class exportVotingProtocolRequest : BaseType {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportVotingProtocolRequest1 {
        /// <summary>
        /// The voting protocol export follows the same pattern of a suffixed contract class around
        /// a BaseType-derived body of the plain name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.exportVotingProtocolRequest exportVotingProtocolRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportVotingProtocolResponse {
        /// <summary>
        /// The response contract keeps the plain name exportVotingProtocolResponse, because no body
        /// type with that name competes for it.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.AckRequest AckRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IsNullable=false)]
    public partial class getStateRequest : BaseType {
        /// <summary>
        /// getStateRequest sits in the base namespace, unlike the house-management request bodies.
        /// MessageGUID is its only element, after any Id attribute, and is a string that a caller
        /// can fill from AckRequestAck.MessageGUID.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string MessageGUID { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getStateRequest1 {
        /// <summary>
        /// The body element getStateRequest is written in the base namespace, which sets this
        /// request apart from the other request bodies in this namespace.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.getStateRequest getStateRequest;
        /// <summary>
        /// The state query needs its own RequestHeader, separate from the header sent with the
        /// request being checked.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class getStateResponse {
        /// <summary>
        /// Unlike the other responses, the body here is getStateResult in the house-management
        /// namespace rather than an AckRequest. This is the one reply in this namespace that
        /// carries result entries.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.getStateResult getStateResult;
        /// <summary>
        /// The result header on a state reply has the same Date and MessageGUID members as the
        /// acknowledgement replies.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class getStateResult {
        /// <summary>
        /// Items is an object array whose runtime types pick the element names. An ErrorMessageType
        /// is written as ErrorMessage in the base namespace, and an exportCAChResultType as
        /// exportCAChResult in this type's namespace. Both kinds can be mixed, and their document
        /// order is kept. Consumers must type-test each entry; any other type makes serialization
        /// throw.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ErrorMessage", typeof(ErrorMessageType), Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("exportCAChResult", typeof(exportCAChResultType), Order=0)] public object[] Items { get; set; }
        /// <summary>
        /// RequestState comes after all Items entries because of Order=1. It has the same sbyte
        /// range and the same default of 0 as the RequestState in an acknowledgement.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public sbyte RequestState { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importAccountDataRequest {
        /// <summary>
        /// The account import body uses the house-management namespace, and its element name
        /// importAccountRequest comes from the field.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.importAccountRequest importAccountRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importAccountDataResponse {
        /// <summary>
        /// Imports are acknowledged the same way as exports, with an AckRequest body and no import
        /// result data in this reply.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.AckRequest AckRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class importAccountIndividualServicesRequest : BaseType {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importAccountIndividualServicesRequest1 {
        /// <summary>
        /// The 1 suffix separates this contract from the body type
        /// importAccountIndividualServicesRequest, which keeps the plain name as its element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.importAccountIndividualServicesRequest importAccountIndividualServicesRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importAccountIndividualServicesResponse {
        /// <summary>
        /// This is again an AckRequest body in the base namespace; code reading the acknowledgement
        /// can be shared with the other operations.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.AckRequest AckRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class importAccountRequest : BaseType {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importCharterDataRequest {
        /// <summary>
        /// The charter import body is importCharterRequest, and the field name sets its element
        /// name in the SOAP Body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.importCharterRequest importCharterRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importCharterDataResponse {
        /// <summary>
        /// Charter imports are answered with an acknowledgement only.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.AckRequest AckRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestAnnulmentCharterPaymentsInfo {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestEditCharterContractObject {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestPlacingCharterContractObjectAddService {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestRollOverCharter {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestTerminateCharter {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importContractDataRequest {
        /// <summary>
        /// The contract import body element is importContractRequest, taken from the field name.
        /// The type is fully qualified because the field shares its name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.importContractRequest importContractRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importContractDataResponse {
        /// <summary>
        /// The reply has the same AckRequest and ResultHeader pair as every acknowledgement
        /// response here.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.AckRequest AckRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class importContractRequest : BaseType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importContractRequestContractEditContractContractObject {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importHouseOMSDataRequest {
        /// <summary>
        /// importHouseOMSRequest, importHouseRSORequest and importHouseUORequest are separate body
        /// types with separate contracts. The body element name tells the service which of the
        /// three house imports is sent.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.importHouseOMSRequest importHouseOMSRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importHouseOMSDataResponse {
        /// <summary>
        /// The OMS house import reply carries only the acknowledgement and result header.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.AckRequest AckRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class importHouseOMSRequest : BaseType {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importHouseRSODataRequest {
        /// <summary>
        /// The RSO house import has its own body type and element name, importHouseRSORequest, in
        /// the house-management namespace.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.importHouseRSORequest importHouseRSORequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importHouseRSODataResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.AckRequest AckRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class importHouseRSORequest : BaseType {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importHouseUODataRequest {
        /// <summary>
        /// The UO house import body importHouseUORequest is written directly under the SOAP Body,
        /// because IsWrapped=false leaves out any wrapper element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.importHouseUORequest importHouseUORequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importHouseUODataResponse {
        /// <summary>
        /// As with the other house imports, this reply carries an acknowledgement only.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.AckRequest AckRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class importHouseUORequest : BaseType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class importMeteringDeviceDataRequest : BaseType {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importMeteringDeviceDataRequest1 {
        /// <summary>
        /// importMeteringDeviceDataRequest is both the body type and the element name, so the
        /// contract class takes the 1 suffix.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.importMeteringDeviceDataRequest importMeteringDeviceDataRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importMeteringDeviceDataResponse {
        /// <summary>
        /// The metering device import is acknowledged through the shared AckRequest shape.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.AckRequest AckRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importNotificationDataRequest {
        /// <summary>
        /// The notification import body element importNotificationRequest comes from this field's
        /// name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.importNotificationRequest importNotificationRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importNotificationDataResponse {
        /// <summary>
        /// Notification imports also return only an acknowledgement in the base namespace.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.AckRequest AckRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class importNotificationRequest : BaseType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class importPublicPropertyContractRequest : BaseType {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importPublicPropertyContractRequest1 {
        /// <summary>
        /// The public property contract import follows the suffixed-contract pattern around a
        /// BaseType-derived body of the plain name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.importPublicPropertyContractRequest importPublicPropertyContractRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importPublicPropertyContractResponse {
        /// <summary>
        /// This response reuses the acknowledgement shape, so AckRequest.Ack holds its reply
        /// fields.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.AckRequest AckRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importSupplyResourceContractDataRequest {
        /// <summary>
        /// The supply resource contract import body importSupplyResourceContractRequest goes
        /// straight into the SOAP Body under its field name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.importSupplyResourceContractRequest importSupplyResourceContractRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importSupplyResourceContractDataResponse {
        /// <summary>
        /// Here too only an acknowledgement comes back, with the result header in the SOAP Header.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.AckRequest AckRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class importSupplyResourceContractRequest : BaseType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IsNullable=false)]
    public partial class importVotingProtocolRequest : BaseType {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importVotingProtocolRequest1 {
        /// <summary>
        /// The voting protocol import uses the same header and body layout as the export: a header
        /// in the base namespace and a body in house-management.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.importVotingProtocolRequest importVotingProtocolRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importVotingProtocolResponse {
        /// <summary>
        /// The reply to a voting protocol import is an acknowledgement with no result entries.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public GisGkhApi.HouseManagementServiceAsync.AckRequest AckRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-base/")]
    public partial class nsiRef {
    }
}
