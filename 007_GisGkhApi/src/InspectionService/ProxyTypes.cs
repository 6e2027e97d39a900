// Proxy types of the service reference that the code uses, written from their uses.
namespace GisGkhApi.InspectionService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class AttachmentType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class BaseType {
        /// <summary>
        /// XmlSerializer writes this as an XML attribute named Id on the element of each type
        /// derived from BaseType. In this file those are the four request bodies that inherit it. A
        /// null Id leaves the attribute out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()] public string Id { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public partial class CancelledInfoWithAttachmentsType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class Fault {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class HeaderType {
        /// <summary>
        /// Order fixes the element sequence, so Date is written before MessageGUID. Once any member
        /// of a class uses Order, XmlSerializer requires it on all of that class's element members,
        /// so a new property here needs its own Order value. Date is a non-nullable DateTime, so it
        /// is always written; if the caller never sets it, the value sent is DateTime.MinValue.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public System.DateTime Date { get; set; }
        /// <summary>
        /// The string is sent as given, and this type does no format check on it. A null value
        /// leaves the element out of the header.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string MessageGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IsNullable=false)]
    public partial class ImportResult {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IsNullable=false)]
    public partial class RequestHeader : HeaderType {
        /// <summary>
        /// One string can appear under either of two element names. XmlSerializer reads
        /// ItemElementName to decide whether to write it as SenderID or orgPPAGUID, so setting Item
        /// alone does not choose the name. Both names share Order 0 because they fill the same
        /// slot. In the derived class that slot comes after the inherited Date and MessageGUID.
        /// When a header is read, the element found sets both Item and ItemElementName.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SenderID", typeof(string), Order=0)][System.Xml.Serialization.XmlElementAttribute("orgPPAGUID", typeof(string), Order=0)][System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")] public string Item { get; set; }
        /// <summary>
        /// XmlIgnore keeps this selector out of the XML. It is the choice identifier named on Item,
        /// so its enum members must line up with the element names listed there. If it is left at
        /// its default value, the element name tied to that default is used.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public ItemChoiceType1 ItemElementName { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IsNullable=false)]
    public partial class ResultHeader : HeaderType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public partial class exportExaminationTypeExaminationChangeInfo {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public partial class exportExaminationTypeExaminationInfo {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public partial class exportExaminationTypeExaminationOverviewExaminationTypeTypeScheduled {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public partial class exportExaminationTypeExaminationOverviewExaminationTypeTypeUnscheduled {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public partial class exportExaminationTypeExecutingInfo {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public partial class exportExaminationTypeNotificationInfo {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public partial class exportExaminationTypeRegulatoryAuthorityInformation {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public partial class exportExaminationTypeResultsInfo {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IsNullable=false)]
    public partial class exportExaminationURIStateRequest : BaseType {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportExaminationURIStateRequest1 {
        /// <summary>
        /// With IsWrapped=false, this request object becomes a direct child of the SOAP body with
        /// no wrapper element around it. Order 0 makes it the first and only body part.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", Order=0)] public exportExaminationURIStateRequest exportExaminationURIStateRequest;
        /// <summary>
        /// Sent as a SOAP header in the base namespace, not in the body. All five request messages
        /// in this file carry the same RequestHeader type, so every operation of
        /// InspectionPortsType needs a header filled in the same way, including the Item choice.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportExaminationURIStateResponse {
        /// <summary>
        /// Filled from the reply's body element in the inspection namespace. The two import
        /// responses below instead read ImportResult from the base namespace.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", Order=0)] public exportExaminationURIStateResult exportExaminationURIStateResult;
        /// <summary>
        /// Filled from the reply's SOAP header. ResultHeader inherits only Date and MessageGUID,
        /// with no sender choice.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IsNullable=false)]
    public partial class exportExaminationURIStateResult {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportExaminationsRequest1 {
        /// <summary>
        /// The type is written with its full namespace, while the field keeps the same name as its
        /// type.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", Order=0)] public GisGkhApi.InspectionService.exportExaminationsRequest exportExaminationsRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportExaminationsResponse {
        /// <summary>
        /// The result object is exportExaminationsResult, which is separate from the
        /// exportExaminationsResponse message that wraps it together with the header.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", Order=0)] public exportExaminationsResult exportExaminationsResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IsNullable=false)]
    public partial class exportExaminationsResult {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IsNullable=false)]
    public partial class exportInspectionPlansRequest : BaseType {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportInspectionPlansRequest1 {
        /// <summary>
        /// Same layout as the other requests: the body object is bare in the SOAP body, and its Id
        /// attribute comes from BaseType.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", Order=0)] public exportInspectionPlansRequest exportInspectionPlansRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportInspectionPlansResponse {
        /// <summary>
        /// The export plans result is read from the inspection namespace and is typed per
        /// operation.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", Order=0)] public exportInspectionPlansResult exportInspectionPlansResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IsNullable=false)]
    public partial class exportInspectionPlansResult {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IsNullable=false)]
    public partial class importExaminationsRequest : BaseType {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importExaminationsRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", Order=0)] public importExaminationsRequest importExaminationsRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importExaminationsResponse {
        /// <summary>
        /// Both import operations answer with the shared ImportResult element from the base
        /// namespace instead of an operation-specific result type. As a result, importExaminations
        /// and importInspectionPlan replies are read through one type.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public ImportResult ImportResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IsNullable=false)]
    public partial class importInspectionPlanRequest : BaseType {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importInspectionPlanRequest1 {
        /// <summary>
        /// The plan import body is sent under the inspection namespace, like the examinations
        /// import.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", Order=0)] public importInspectionPlanRequest importInspectionPlanRequest;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importInspectionPlanResponse {
        /// <summary>
        /// Same reply shape as importExaminationsResponse: ImportResult in the body and
        /// ResultHeader in the SOAP header.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)] public ImportResult ImportResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-base/")]
    public partial class nsiRef {
    }
    /// <summary>
    /// ConfigurationName is the contract name that the client endpoint configuration must use to
    /// bind this interface. The Namespace belongs to the service contract and is separate from the
    /// schema namespaces of the messages.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection-service/", ConfigurationName="InspectionService.InspectionPortsType")]
    public interface InspectionPortsType {
        /// <summary>
        /// The proxy sends the literal SOAP action urn:importInspectionPlan. ReplyAction "*"
        /// accepts a reply whatever action it carries. A SOAP fault whose detail is a
        /// base-namespace Fault is raised as FaultException of Fault. SupportFaults makes
        /// XmlSerializer, not DataContractSerializer, read that fault detail.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:importInspectionPlan", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:importInspectionPlan", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        importInspectionPlanResponse importInspectionPlan(importInspectionPlanRequest1 request);
        /// <summary>
        /// The call is synchronous: it returns the whole response message, or throws on a fault or
        /// a transport error.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportInspectionPlans", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:exportInspectionPlans", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        exportInspectionPlansResponse exportInspectionPlans(exportInspectionPlansRequest1 request);
        /// <summary>
        /// Uses the same fault and serializer settings as the other operations; only the action
        /// text and the message types differ.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:importExaminations", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:importExaminations", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        importExaminationsResponse importExaminations(importExaminationsRequest1 request);
        /// <summary>
        /// The request message carries exportExaminationsRequest in the body and RequestHeader in
        /// the SOAP header.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportExaminations", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:exportExaminations", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        exportExaminationsResponse exportExaminations(exportExaminationsRequest1 request);
        /// <summary>
        /// The last operation of the contract. It follows the same request and response pattern,
        /// sending the action urn:exportExaminationURIState.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportExaminationURIState", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:exportExaminationURIState", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        exportExaminationURIStateResponse exportExaminationURIState(exportExaminationURIStateRequest1 request);
    }
}
