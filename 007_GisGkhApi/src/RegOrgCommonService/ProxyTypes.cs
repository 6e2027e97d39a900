// Proxy types of the service reference that the code uses, written from their uses.
namespace GisGkhApi.RegOrgCommonService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class BaseType {
        /// <summary>
        /// Written as an attribute on the request body. ServiceHelper.exportOrgRegistry sets it
        /// through Signed, so that SigningBehavior finds and signs the exportOrgRegistryRequest
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()] public string Id { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-registry-common/")]
    public partial class EntpsTypeSex {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class Fault {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class HeaderType {
        /// <summary>
        /// Header&lt;T&gt; fills Date with DateTime.Now and MessageGUID with a new GUID string,
        /// finding both by name through reflection.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public System.DateTime Date { get; set; }
        /// <summary>
        /// ISRequestHeader derives from this type and adds nothing. Header&lt;T&gt; therefore finds
        /// no ItemElementName on it and sends only Date and MessageGUID, so SenderID never reaches
        /// the registry call.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string MessageGUID { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-registry-common/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IsNullable=false)]
    public partial class ISRequestHeader : HeaderType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class ResultHeader : HeaderType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-registry-common/")]
    public partial class SubsidiaryTypeSourceName {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportDataProviderRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportDataProviderResponse {
        /// <summary>
        /// The result header, read from the SOAP headers in the base namespace.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportDelegatedAccessRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportDelegatedAccessResponse {
        /// <summary>
        /// Read from the SOAP headers in the base namespace, the same as the other responses of
        /// this service.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportObjectsDelegatedAccessRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportObjectsDelegatedAccessResponse {
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-registry-common/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-registry-common/", IsNullable=false)]
    public partial class exportOrgRegistryRequest : BaseType {
        /// <summary>
        /// Each entry is written as a repeated SearchCriteria element. exportOrgRegistry sends the
        /// array exactly as the caller built it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public exportOrgRegistryRequestSearchCriteria[] SearchCriteria { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportOrgRegistryRequest1 {
        /// <summary>
        /// The body element in the registry namespace. exportOrgRegistry wraps the caller's request
        /// in Signed before placing it here.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-registry-common/", Order=0)] public GisGkhApi.RegOrgCommonService.exportOrgRegistryRequest exportOrgRegistryRequest;
        /// <summary>
        /// The field name becomes the header name. SigningBehavior matches ISRequestHeader in the
        /// base namespace and rewrites it with XmlSerializer, under a root named after the header
        /// in that namespace rather than in the type's own XmlType namespace.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ISRequestHeader ISRequestHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-registry-common/")]
    public partial class exportOrgRegistryRequestSearchCriteria {
        /// <summary>
        /// Written only when isRegisteredSpecified is true. With the default of false, the element
        /// is left out whatever value this holds.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public bool isRegistered { get; set; }
        /// <summary>
        /// Follows the XmlSerializer rule for a Specified companion of a value-type member, so
        /// setting isRegistered alone does not change the XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public bool isRegisteredSpecified { get; set; }
        /// <summary>
        /// Parallel arrays: Items[i] is written under the element name given by
        /// ItemsElementName[i], so both arrays must line up index by index. KPP, NZA, OGRN and
        /// OGRNIP go into the organizations-base namespace, orgRootEntityGUID and orgVersionGUID
        /// into organizations-registry-base, and orgPPAGUID into this type's namespace. For
        /// example, two strings paired with the enum members for OGRN and KPP write an OGRN element
        /// followed by a KPP element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("KPP", typeof(string), Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-base/", Order=2)][System.Xml.Serialization.XmlElementAttribute("NZA", typeof(string), Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-base/", Order=2)][System.Xml.Serialization.XmlElementAttribute("OGRN", typeof(string), Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-base/", Order=2)][System.Xml.Serialization.XmlElementAttribute("OGRNIP", typeof(string), Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-base/", Order=2)][System.Xml.Serialization.XmlElementAttribute("orgRootEntityGUID", typeof(string), Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-registry-base/", Order=2)][System.Xml.Serialization.XmlElementAttribute("orgVersionGUID", typeof(string), Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-registry-base/", Order=2)][System.Xml.Serialization.XmlElementAttribute("orgPPAGUID", typeof(string), Order=2)][System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")] public string[] Items { get; set; }
        /// <summary>
        /// XmlIgnore: this only steers the element names of Items, one enum member per element
        /// name.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()] public GisGkhApi.RegOrgCommonService.ItemsChoiceType3[] ItemsElementName { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportOrgRegistryResponse {
        /// <summary>
        /// exportOrgRegistry returns this member as the result of the call.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-registry-common/", Order=0)] public GisGkhApi.RegOrgCommonService.exportOrgRegistryResult exportOrgRegistryResult;
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-registry-common/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-registry-common/", IsNullable=false)]
    public partial class exportOrgRegistryResult {
        /// <summary>
        /// A mixed list: ErrorMessage elements from the base namespace become ErrorMessageType, and
        /// OrgData elements become exportOrgRegistryResultType. Readers tell them apart by type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ErrorMessage", typeof(ErrorMessageType), Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)][System.Xml.Serialization.XmlElementAttribute("OrgData", typeof(exportOrgRegistryResultType), Order=0)] public object[] Items { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class ErrorMessageType {
        /// <summary>
        /// ServiceHelper.Call reads a fault detail by the names ErrorCode and Description through
        /// GetPropertyValue. When an object of this shape is the detail, renaming these would drop
        /// them from the exception text.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string ErrorCode { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string Description { get; set; }
        /// <summary>
        /// Members are written in Order: ErrorCode, Description, then StackTrace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)] public string StackTrace { get; set; }
    }
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/organizations-registry-common/")]
    public partial class exportOrgRegistryResultTypeOrgVersionSubsidiary {
        /// <summary>
        /// Plain elements in this type's registry-common namespace. In the search criteria, KPP and
        /// OGRN are choice elements in the organizations-base namespace instead.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)] public string KPP { get; set; }
        [System.Xml.Serialization.XmlElementAttribute(Order=1)] public string OGRN { get; set; }
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportTerritoryDelegatedAccessRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportTerritoryDelegatedAccessResponse {
        /// <summary>
        /// The result header, read in the base namespace.
        /// </summary>
        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")] public ResultHeader ResultHeader;
    }
}
