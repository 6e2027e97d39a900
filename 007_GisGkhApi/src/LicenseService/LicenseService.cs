namespace GisGkhApi.LicenseService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/licenses/")]
    public enum LicenseTypeAccompanyingDocumentDocumentStatus {
        
        A,
        
        C,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/licenses/")]
    public enum LicenseTypeLicenseStatus {
        
        A,
        
        F,
        
        C,
        
        R,
    }



    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/individual-registry-base/", AnonymousType=true)]
    public enum Sex {        
        M,
        
        F,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#", IncludeInSchema=false)]
    public enum ItemsChoiceType2 {
        
        [System.Xml.Serialization.XmlEnumAttribute("##any:")]
        Item,
        
        KeyName,
        
        KeyValue,

        MgmtData,
        
        PGPData,
        
        RetrievalMethod,
        
        SPKIData,
        
        X509Data,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/licenses-service/", ConfigurationName="LicenseService.LicensePortsTypes")]
    public interface LicensePortsTypes {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportLicense", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.LicenseService.Fault), Action="urn:exportLicense", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AccompanyingDocumentType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntpsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LegalType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        exportLicenseResponse exportLicense(GisGkhApi.LicenseService.exportLicenseRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportDisqualifiedPerson", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.LicenseService.Fault), Action="urn:exportDisqualifiedPerson", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AccompanyingDocumentType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(EntpsType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LegalType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LicenseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        exportDisqualifiedPersonResponse exportDisqualifiedPerson(GisGkhApi.LicenseService.exportDisqualifiedPersonRequest1 request);
    }
}
