namespace GisGkhApi.HouseManagementService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management-service/", ConfigurationName="HouseManagementService.HouseManagementPortsType")]
    public interface HouseManagementPortsType {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importMeteringDeviceData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:importMeteringDeviceData", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(exportStatusCAChResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GKNRelationshipStatusType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        importMeteringDeviceDataResponse importMeteringDeviceData(importMeteringDeviceDataRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportMeteringDeviceData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:exportMeteringDeviceData", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(exportStatusCAChResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GKNRelationshipStatusType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        exportMeteringDeviceDataResponse exportMeteringDeviceData(exportMeteringDeviceDataRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importContractData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:importContractData", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(exportStatusCAChResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GKNRelationshipStatusType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        importContractDataResponse importContractData(importContractDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importCharterData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:importCharterData", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(exportStatusCAChResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GKNRelationshipStatusType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        importCharterDataResponse importCharterData(importCharterDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportStatusCAChData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:exportStatusCAChData", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(exportStatusCAChResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GKNRelationshipStatusType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        exportStatusCAChDataResponse exportStatusCAChData(exportStatusCAChDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportHouseData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:exportHouseData", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(exportStatusCAChResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GKNRelationshipStatusType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        exportHouseDataResponse exportHouseData(exportHouseDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importAccountData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:importAccountData", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(exportStatusCAChResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GKNRelationshipStatusType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        importAccountDataResponse importAccountData(importAccountDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportAccountData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:exportAccountData", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(exportStatusCAChResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GKNRelationshipStatusType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        exportAccountDataResponse exportAccountData(exportAccountDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importPublicPropertyContract", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:importPublicPropertyContract", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(exportStatusCAChResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GKNRelationshipStatusType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        importPublicPropertyContractResponse importPublicPropertyContract(importPublicPropertyContractRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportStatusPublicPropertyContract", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:exportStatusPublicPropertyContract", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(exportStatusCAChResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GKNRelationshipStatusType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        exportStatusPublicPropertyContractResponse exportStatusPublicPropertyContract(exportStatusPublicPropertyContractRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importNotificationData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:importNotificationData", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(exportStatusCAChResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GKNRelationshipStatusType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        importNotificationDataResponse importNotificationData(importNotificationDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importVotingProtocol", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:importVotingProtocol", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(exportStatusCAChResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GKNRelationshipStatusType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        importVotingProtocolResponse importVotingProtocol(importVotingProtocolRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportVotingProtocol", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:exportVotingProtocol", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(exportStatusCAChResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GKNRelationshipStatusType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        exportVotingProtocolResponse exportVotingProtocol(exportVotingProtocolRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportCAChData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:exportCAChData", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(exportStatusCAChResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GKNRelationshipStatusType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        exportCAChDataResponse exportCAChData(exportCAChDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importHouseUOData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:importHouseUOData", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(exportStatusCAChResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GKNRelationshipStatusType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        importHouseUODataResponse importHouseUOData(importHouseUODataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importHouseRSOData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:importHouseRSOData", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(exportStatusCAChResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GKNRelationshipStatusType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        importHouseRSODataResponse importHouseRSOData(importHouseRSODataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importHouseOMSData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:importHouseOMSData", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(exportStatusCAChResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GKNRelationshipStatusType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        importHouseOMSDataResponse importHouseOMSData(importHouseOMSDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importSupplyResourceContractData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:importSupplyResourceContractData", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(exportStatusCAChResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GKNRelationshipStatusType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        importSupplyResourceContractDataResponse importSupplyResourceContractData(importSupplyResourceContractDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportSupplyResourceContractData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:exportSupplyResourceContractData", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(exportStatusCAChResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GKNRelationshipStatusType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        exportSupplyResourceContractDataResponse exportSupplyResourceContractData(exportSupplyResourceContractDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importAccountIndividualServices", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:importAccountIndividualServices", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(exportStatusCAChResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GKNRelationshipStatusType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        importAccountIndividualServicesResponse importAccountIndividualServices(importAccountIndividualServicesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportAccountIndividualServices", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action="urn:exportAccountIndividualServices", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(exportStatusCAChResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GKNRelationshipStatusType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        exportAccountIndividualServicesResponse exportAccountIndividualServices(exportAccountIndividualServicesRequest1 request);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum Item1ChoiceType {
        
        /// <remarks/>
        CurrentMounth,
        
        /// <remarks/>
        NextMounth,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        CurMounth = CurrentMounth,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum Item1ChoiceType1 {
        
        /// <remarks/>
        CurrentMounth,
        
        /// <remarks/>
        NextMounth,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        CurMounth = CurrentMounth,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum Item1ChoiceType2 {
        
        /// <remarks/>
        CurrentMounth,
        
        /// <remarks/>
        NextMounth,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        CurMounth = CurrentMounth,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum Item1ChoiceType3 {
        
        /// <remarks/>
        CurrentMounth,
        
        /// <remarks/>
        NextMounth,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        CurMounth = CurrentMounth,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum ItemChoiceType {
        
        /// <remarks/>
        ImportAccount,
        
        /// <remarks/>
        ImportHouseOMS,
        
        /// <remarks/>
        ImportHouseRSO,
        
        /// <remarks/>
        ImportHouseUO,
        
        /// <remarks/>
        importCharter,
        
        /// <remarks/>
        importContract,
        
        /// <remarks/>
        importMeteringDevice,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IncludeInSchema=false)]
    public enum ItemChoiceType1 {
        
        /// <remarks/>
        SenderID,
        
        /// <remarks/>
        orgPPAGUID,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum ItemChoiceType10 {
        
        /// <remarks/>
        AccountOpening,
        
        /// <remarks/>
        DeptsInforming,
        
        /// <remarks/>
        OtherOrganizationSelection,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum ItemChoiceType11 {
        
        /// <remarks/>
        Delete,
        
        /// <remarks/>
        Placing,
        
        /// <remarks/>
        Protocol,
        
        /// <remarks/>
        Revert,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum ItemChoiceType12 {
        
        /// <remarks/>
        AccountGUID,
        
        /// <remarks/>
        AccountIndividualServiceGUID,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum ItemChoiceType2 {
        
        /// <remarks/>
        BuildingOwner,
        
        /// <remarks/>
        Cooperative,
        
        /// <remarks/>
        MunicipalHousing,
        
        /// <remarks/>
        Owners,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum ItemChoiceType3 {
        
        /// <remarks/>
        CharterGUID,
        
        /// <remarks/>
        CharterVersionGUID,
        
        /// <remarks/>
        ContractGUID,
        
        /// <remarks/>
        ContractVersionGUID,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum ItemChoiceType4 {
        
        /// <remarks/>
        CadastralNumber,
        
        /// <remarks/>
        No_RSO_GKN_EGRP_Data,
        
        /// <remarks/>
        No_RSO_GKN_EGRP_Registered,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum ItemChoiceType5 {
        
        /// <remarks/>
        BooleanValue,
        
        /// <remarks/>
        DateTimeValue,
        
        /// <remarks/>
        File,
        
        /// <remarks/>
        FloatValue,
        
        /// <remarks/>
        IntegerValue,
        
        /// <remarks/>
        NsiCode,
        
        /// <remarks/>
        StringValue,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum ItemChoiceType6 {
        
        /// <remarks/>
        isCRAccount,
        
        /// <remarks/>
        isOGVorOMSAccount,
        
        /// <remarks/>
        isRCAccount,
        
        /// <remarks/>
        isRSOAccount,
        
        /// <remarks/>
        isUOAccount,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum ItemChoiceType7 {
        
        /// <remarks/>
        FIASHouseGuid,
        
        /// <remarks/>
        LivingRoomGUID,
        
        /// <remarks/>
        PremisesGUID,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum ItemChoiceType8 {
        
        /// <remarks/>
        isCRAccount,
        
        /// <remarks/>
        isOGVorOMSAccount,
        
        /// <remarks/>
        isRCAccount,
        
        /// <remarks/>
        isRSOAccount,
        
        /// <remarks/>
        isUOAccount,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum ItemChoiceType9 {
        
        /// <remarks/>
        FIASHouseGuid,
        
        /// <remarks/>
        LivingRoomGUID,
        
        /// <remarks/>
        PremisesGUID,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum Items1ChoiceType {
        
        /// <remarks/>
        EndDate,
        
        /// <remarks/>
        IsNotLimit,
        
        /// <remarks/>
        StartDate,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#", IncludeInSchema=false)]
    public enum ItemsChoiceType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("##any:")]
        Item,
        
        /// <remarks/>
        X509CRL,
        
        /// <remarks/>
        X509Certificate,
        
        /// <remarks/>
        X509IssuerSerial,
        
        /// <remarks/>
        X509SKI,
        
        /// <remarks/>
        X509SubjectName,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#", IncludeInSchema=false)]
    public enum ItemsChoiceType1 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("##any:")]
        Item,
        
        /// <remarks/>
        PGPKeyID,
        
        /// <remarks/>
        PGPKeyPacket,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum ItemsChoiceType10 {
        
        /// <remarks/>
        FIASHouseGuid,
        
        /// <remarks/>
        InspectionAuthority,
        
        /// <remarks/>
        IsAll,
        
        /// <remarks/>
        RoomOwners,
        
        /// <remarks/>
        SpecialAccountOwner,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum ItemsChoiceType11 {
        
        /// <remarks/>
        FIASHouseGuid,
        
        /// <remarks/>
        VotingProtocolGUID,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum ItemsChoiceType12 {
        
        /// <remarks/>
        CharterGUID,
        
        /// <remarks/>
        CharterVersionGUID,
        
        /// <remarks/>
        ContractGUID,
        
        /// <remarks/>
        ContractVersionGUID,
        
        /// <remarks/>
        FIASHouseGuid,
        
        /// <remarks/>
        LastVersionOnly,
        
        /// <remarks/>
        SigningDate,
        
        /// <remarks/>
        UOGUID,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum ItemsChoiceType13 {
        
        /// <remarks/>
        CadastralNumber,
        
        /// <remarks/>
        ConditionalNumber,
        
        /// <remarks/>
        No_RSO_GKN_EGRP_Data,
        
        /// <remarks/>
        No_RSO_GKN_EGRP_Registered,
        
        /// <remarks/>
        RightOrEncumbrance,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        No_CadastralNumber_EGRP_Registered = No_RSO_GKN_EGRP_Registered,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum ItemsChoiceType14 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("http://dom.gosuslugi.ru/schema/integration/base/:OKEI")]
        OKEI,
        
        /// <remarks/>
        Correspond,
        
        /// <remarks/>
        EndRange,
        
        /// <remarks/>
        Number,
        
        /// <remarks/>
        StartRange,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum ItemsChoiceType15 {
        
        /// <remarks/>
        ContractGUID,
        
        /// <remarks/>
        ContractNumber,
        
        /// <remarks/>
        ContractRootGUID,
        
        /// <remarks/>
        ContractSubject,
        
        /// <remarks/>
        FIASHouseGuid,
        
        /// <remarks/>
        SigningDateEnd,
        
        /// <remarks/>
        SigningDateStart,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum ItemsChoiceType16 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("http://dom.gosuslugi.ru/schema/integration/base/:OKEI")]
        OKEI,
        
        /// <remarks/>
        Correspond,
        
        /// <remarks/>
        EndRange,
        
        /// <remarks/>
        Number,
        
        /// <remarks/>
        StartRange,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum ItemsChoiceType17 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("http://dom.gosuslugi.ru/schema/integration/account-base/:AccountGuid")]
        AccountGuid,
        
        /// <remarks/>
        AccountIndividualServiceGUID,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#", IncludeInSchema=false)]
    public enum ItemsChoiceType2 {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("##any:")]
        Item,
        
        /// <remarks/>
        KeyName,
        
        /// <remarks/>
        KeyValue,
        
        /// <remarks/>
        MgmtData,
        
        /// <remarks/>
        PGPData,
        
        /// <remarks/>
        RetrievalMethod,
        
        /// <remarks/>
        SPKIData,
        
        /// <remarks/>
        X509Data,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/", IncludeInSchema=false)]
    public enum ItemsChoiceType3 {
        
        /// <remarks/>
        CharterGUID,
        
        /// <remarks/>
        CharterStatus,
        
        /// <remarks/>
        CharterVersionGUID,
        
        /// <remarks/>
        ContractGUID,
        
        /// <remarks/>
        ContractStatus,
        
        /// <remarks/>
        ContractVersionGUID,
    }
}
