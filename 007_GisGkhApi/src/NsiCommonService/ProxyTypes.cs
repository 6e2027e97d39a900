// Proxy types of the service reference that the code uses, written from their uses.
namespace GisGkhApi.NsiCommonService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class BaseType {
        /// <summary>
        /// XmlSerializer writes this as an Id attribute on exportNsiItemRequest, the only type in
        /// this file derived from BaseType. A null Id leaves the attribute out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()] public string Id { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class Fault {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class HeaderType {
        /// <summary>
        /// Date is a non-nullable DateTime and is always written, as DateTime.MinValue if it is
        /// never set. Order 0 places it before MessageGUID.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public System.DateTime Date { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string MessageGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-common/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IsNullable=false)]
    public partial class ISRequestHeader : HeaderType {
    }
    /// <summary>
    /// On the wire the values are the literal texts "20" and "67", not the member names. A reply
    /// holding any other value makes deserialization throw.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-base/")]
    public enum ListGroup {
        [System.Xml.Serialization.XmlEnumAttribute("20")]
        Item20,
        [System.Xml.Serialization.XmlEnumAttribute("67")]
        Item67,
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-base/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NsiElementStringFieldType))]
    public partial class NsiElementFieldType {
        /// <summary>
        /// The XmlInclude above lets the serializer accept NsiElementStringFieldType wherever
        /// NsiElementFieldType appears. Name is written first.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string Name { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-base/")]
    public partial class NsiElementType {
        /// <summary>
        /// ChildElement nests NsiElementType inside itself, so elements form a tree that readers
        /// must walk recursively.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public NsiElementType[] ChildElement { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public NsiElementFieldType[] NsiElementField { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string Code { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=3)] public string GUID { get; set; }
        /// <summary>
        /// Non-nullable, so an element missing from the reply reads as false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)] public bool IsActual { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-base/")]
    public partial class NsiElementStringFieldType : NsiElementFieldType {
        /// <summary>
        /// In the derived class, Value is written after the inherited Name. Readers must check a
        /// field's runtime type before casting to reach Value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string Value { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-base/")]
    public partial class NsiItemType {
        /// <summary>
        /// Holds the top-level elements of the exported item; deeper levels sit under ChildElement.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public NsiElementType[] NsiElement { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class ResultHeader : HeaderType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-common/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-common/", IsNullable=false)]
    public partial class exportNsiItemRequest : BaseType {
        /// <summary>
        /// Sent as the enum text. If never set, it holds Item20, the zero value, and goes out as
        /// "20".
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public ListGroup ListGroup { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string RegistryNumber { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportNsiItemRequest1 {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-common/", Order=0)] public GisGkhApi.NsiCommonService.exportNsiItemRequest exportNsiItemRequest;
        /// <summary>
        /// Goes in the SOAP header. Unlike the inspection request header, ISRequestHeader adds no
        /// sender choice and carries only Date and MessageGUID.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ISRequestHeader ISRequestHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportNsiItemResponse {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-common/", Order=0)] public GisGkhApi.NsiCommonService.exportNsiItemResult exportNsiItemResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-common/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-common/", IsNullable=false)]
    public partial class exportNsiItemResult {
        /// <summary>
        /// Holds either an ErrorMessageType or an NsiItemType. XmlSerializer picks the element name
        /// from the runtime type when writing and creates the matching type when reading. For
        /// example, an error reply yields Item as ErrorMessageType with no NsiItem, so callers must
        /// type-test Item before use.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ErrorMessage", typeof(ErrorMessageType), Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("NsiItem", typeof(NsiItemType), Order=0)] public object Item { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class ErrorMessageType {
        /// <summary>
        /// Filled from the base-namespace ErrorMessage element, in the order ErrorCode,
        /// Description, StackTrace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string ErrorCode { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string Description { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string StackTrace { get; set; }
    }
    /// <summary>
    /// The name used in endpoint configuration must match ConfigurationName for this contract to
    /// bind.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi-common-service/", ConfigurationName="NsiCommonService.NsiPortsType")]
    public interface NsiPortsType {
        /// <summary>
        /// The contract's only operation. It sends action urn:exportNsiItem and raises a Fault
        /// detail as FaultException of Fault.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportNsiItem", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:exportNsiItem", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        exportNsiItemResponse exportNsiItem(exportNsiItemRequest1 request);
    }
}
