// Proxy types of the service reference that the code uses, written from their uses.
namespace GisGkhApi.SignatureTestService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class BaseType : System.ComponentModel.INotifyPropertyChanged {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Handlers are invoked through a null-conditional call, so nothing happens when no handler
        /// is subscribed, and the event field is read only once for the check and the call.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class CommonResultType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class DocumentPortalType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class Fault {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class HeaderType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/signature-test/")]
    public partial class ManifestType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class OKTMORefType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/signature-test/")]
    public partial class RegionType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IsNullable=false)]
    public partial class RequestHeader {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IsNullable=false)]
    public partial class ResultHeader {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class ResultType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class SignaturePropertiesType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/signature-test/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/signature-test/", IsNullable=false)]
    public partial class testSignatureRequest : BaseType {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class testSignatureRequest1 {
        /// <summary>
        /// Because the class is a MessageContract, this member travels as a SOAP header in the base
        /// namespace rather than in the body. Because IsWrapped is false, the body gets no extra
        /// wrapper element.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public RequestHeader RequestHeader;
        /// <summary>
        /// This is the only body member, at Order 0, so the testSignatureRequest element in the
        /// signature-test namespace is the direct child of the SOAP body. Through BaseType it also
        /// carries the PropertyChanged event.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/signature-test/", Order=0)] public testSignatureRequest testSignatureRequest;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class testSignatureResponse {
        /// <summary>
        /// This message contract has one member, a ResultHeader header and no body member. The same
        /// class is also the type of the body member of testSignatureResponse1 below.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class testSignatureResponse1 {
        /// <summary>
        /// The result header of the response, read from a SOAP header in the base namespace.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
        /// <summary>
        /// The only body member, at Order 0. Its type is the testSignatureResponse message contract
        /// above, placed in the signature-test namespace.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/signature-test/", Order=0)] public testSignatureResponse testSignatureResponse;
    }
}
