namespace GisGkhApi.InfrastructureService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/infrastructure/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemChoiceType {
        
        ESubstationType,
        
        FuelType,
        
        GasNetworkType,
        
        PowerPlantType,
        
        WaterIntakeType,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemChoiceType1 {
        
        SenderID,
        
        orgPPAGUID,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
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
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/infrastructure-service/", ConfigurationName="InfrastructureService.InfrastructurePortsType")]
    public interface InfrastructurePortsType {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importOKI", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:importOKI", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(InfrastructureType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResourceType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        importOKIResponse importOKI(importOKIRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportOKI", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:exportOKI", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(InfrastructureType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResourceType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        exportOKIResponse exportOKI(exportOKIRequest1 request);
    }
}
