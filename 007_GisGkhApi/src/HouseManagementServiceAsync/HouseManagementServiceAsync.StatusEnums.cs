namespace GisGkhApi.HouseManagementServiceAsync {
    /// <summary>
    /// Тип статуса дома
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum StatusMKDType {
        
        Project,
        
        Rejected,
        
        ApprovalProcess,
        
        Approved,
        
        Locked,
        
        Annul,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ProtocolTypeDecisionListVotingResume {
        
        M,
        
        N,
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ProtocolTypeMeetingEligibility {
        
        C,
        
        N,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ResidentialPremiseAcceptedParameterType {
        
        PremisesNum,
        
        EntranceNum,
        
        PremisesCharacteristic,
        
        RoomsNum,
        
        TotalArea,
        
        GrossArea,
        
        ResidentialHouseType,
        
        TerminationDate,
    }

    /// <summary>
    /// Тип объекта прав или обременений: R – Права, E – Ограничения и обременения
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum RightOrEncumbranceType {
        
        R,
        
        E,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum RoomAcceptedParameterType {
        
        RoomNumber,
        
        Square,
        
        ResidentialHouseType,
        
        TerminationDate,
    }

    /// <summary>
    /// Пол
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/individual-registry-base/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum Sex {
        
        M,
        
        F,
    }

    /// <summary>
    /// Категория дома
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ObjectAddressTypeHouseType {
        
        MKD,
        
        ZHD,
        
        ZHDBlockZastroyki,
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum SupplyResourceContractTypeCountingResource {
        
        R,
        
        P,
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum SupplyResourceContractTypeBillingDateDateType {
        
        C,
        
        N,
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum SupplyResourceContractTypeObjectAddressPairHeatingSystemTypeCentralizedOrNot {
        
        Centralized,
        
        Decentralized,
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum SupplyResourceContractTypeObjectAddressPairHeatingSystemTypeOpenOrNot {
        
        Opened,
        
        Closed,
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum SupplyResourceContractTypePaymentDateDateType {
        
        C,
        
        N,
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum SupplyResourceContractTypeProvidingInformationDateDateType {
        
        C,
        
        N,
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum SupplyResourceContractTypeSpecifyingQualityIndicators {
        
        D,
        
        O,
    }

    /// <summary>
    /// Пол
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum VotingInitiatorIndTypeSex {
        
        M,
        
        F,
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum exportCAChResultTypeCharterCharterPaymentsInfoStatus {
        
        P,
        
        A,
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum exportCAChResultTypeContractContractPaymentsInfoStatus {
        
        P,
        
        A,
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum exportMeteringDeviceDataResultTypeStatusRootDoc {
        
        Active,
        
        Archival,
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum exportStatusCAChResultTypeState {
        
        Running,
        
        NotRunning,
        
        Expired,
    }

    /// <summary>
    /// Статус договора
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum exportSupplyResourceContractResultTypeContractState {

        NotTakeEffect,

        Proceed,

        Expired,
    }

    /// <summary>
    /// Статус версии договора ресурсоснабжения
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum exportSupplyResourceContractResultTypeVersionStatus {
        
        Posted,
        
        Terminated,
        
        Draft,
        
        Annul,
    }

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum exportVotingProtocolResultTypeStatusProtocol {
        
        Created,
        
        Posted,
        
        Edited,
    }

}
