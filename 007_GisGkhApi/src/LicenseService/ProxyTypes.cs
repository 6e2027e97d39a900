// Proxy types of the service reference that the code uses, written from their uses.
namespace GisGkhApi.LicenseService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/licenses/")]
    public partial class AccompanyingDocumentType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class BaseType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/licenses/")]
    public partial class EntpsType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class Fault {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/licenses/")]
    public partial class LegalType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/licenses/")]
    public partial class LicenseType {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportDisqualifiedPersonRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportDisqualifiedPersonResponse {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportLicenseRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportLicenseResponse {
    }
}
