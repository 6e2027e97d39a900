// Proxy types of the service reference that the code uses, written from their uses.
namespace GisGkhApi.FASServiceAsync {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class CommonResultTypeError {
    }
}
