namespace GisGkhApi.HouseManagementServiceAsync
{
    using System;
    using System.CodeDom.Compiler;
    using System.ServiceModel;


    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace = "http://dom.gosuslugi.ru/schema/integration/house-management-service-async/", ConfigurationName = "HouseManagementServiceAsync.HouseManagementPortsTypeAsync")]
    public interface HouseManagementPortsTypeAsync
    {
        [OperationContractAttribute(Action = "urn:importMeteringDeviceData", ReplyAction = "*")]
        [FaultContractAttribute(typeof(Fault), Action = "urn:importMeteringDeviceData", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(BaseType))]
        importMeteringDeviceDataResponse importMeteringDeviceData(importMeteringDeviceDataRequest1 request);

        [OperationContractAttribute(Action = "urn:exportMeteringDeviceData", ReplyAction = "*")]
        [FaultContractAttribute(typeof(Fault), Action = "urn:exportMeteringDeviceData", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(BaseType))]
        exportMeteringDeviceDataResponse exportMeteringDeviceData(exportMeteringDeviceDataRequest1 request);

        [OperationContractAttribute(Action = "urn:getState", ReplyAction = "*")]
        [FaultContractAttribute(typeof(Fault), Action = "urn:getState", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(BaseType))]
        getStateResponse getState(getStateRequest1 request);

        [OperationContractAttribute(Action = "urn:importContractData", ReplyAction = "*")]
        [FaultContractAttribute(typeof(Fault), Action = "urn:importContractData", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(BaseType))]
        importContractDataResponse importContractData(importContractDataRequest request);

        [OperationContractAttribute(Action = "urn:importCharterData", ReplyAction = "*")]
        [FaultContractAttribute(typeof(Fault), Action = "urn:importCharterData", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(BaseType))]
        importCharterDataResponse importCharterData(importCharterDataRequest request);

        [OperationContractAttribute(Action = "urn:exportStatusCAChData", ReplyAction = "*")]
        [FaultContractAttribute(typeof(Fault), Action = "urn:exportStatusCAChData", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(BaseType))]
        exportStatusCAChDataResponse exportStatusCAChData(exportStatusCAChDataRequest request);

        [OperationContractAttribute(Action = "urn:exportHouseData", ReplyAction = "*")]
        [FaultContractAttribute(typeof(Fault), Action = "urn:exportHouseData", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(BaseType))]
        exportHouseDataResponse exportHouseData(exportHouseDataRequest request);

        [OperationContractAttribute(Action = "urn:importAccountData", ReplyAction = "*")]
        [FaultContractAttribute(typeof(Fault), Action = "urn:importAccountData", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(BaseType))]
        importAccountDataResponse importAccountData(importAccountDataRequest request);

        [OperationContractAttribute(Action = "urn:exportAccountData", ReplyAction = "*")]
        [FaultContractAttribute(typeof(Fault), Action = "urn:exportAccountData", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(BaseType))]
        exportAccountDataResponse exportAccountData(exportAccountDataRequest request);

        [OperationContractAttribute(Action = "urn:importPublicPropertyContract", ReplyAction = "*")]
        [FaultContractAttribute(typeof(Fault), Action = "urn:importPublicPropertyContract", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(BaseType))]
        importPublicPropertyContractResponse importPublicPropertyContract(importPublicPropertyContractRequest1 request);

        [OperationContractAttribute(Action = "urn:exportStatusPublicPropertyContract", ReplyAction = "*")]
        [FaultContractAttribute(typeof(Fault), Action = "urn:exportStatusPublicPropertyContract", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(BaseType))]
        exportStatusPublicPropertyContractResponse exportStatusPublicPropertyContract(exportStatusPublicPropertyContractRequest1 request);

        [OperationContractAttribute(Action = "urn:importNotificationData", ReplyAction = "*")]
        [FaultContractAttribute(typeof(Fault), Action = "urn:importNotificationData", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(BaseType))]
        importNotificationDataResponse importNotificationData(importNotificationDataRequest request);

        [OperationContractAttribute(Action = "urn:importVotingProtocol", ReplyAction = "*")]
        [FaultContractAttribute(typeof(Fault), Action = "urn:importVotingProtocol", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(BaseType))]
        importVotingProtocolResponse importVotingProtocol(importVotingProtocolRequest1 request);

        [OperationContractAttribute(Action = "urn:exportVotingProtocol", ReplyAction = "*")]
        [FaultContractAttribute(typeof(Fault), Action = "urn:exportVotingProtocol", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(BaseType))]
        exportVotingProtocolResponse exportVotingProtocol(exportVotingProtocolRequest1 request);

        [OperationContractAttribute(Action = "urn:exportCAChData", ReplyAction = "*")]
        [FaultContractAttribute(typeof(Fault), Action = "urn:exportCAChData", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(BaseType))]
        exportCAChDataResponse exportCAChData(exportCAChDataRequest request);

        [OperationContractAttribute(Action = "urn:importHouseUOData", ReplyAction = "*")]
        [FaultContractAttribute(typeof(Fault), Action = "urn:importHouseUOData", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(BaseType))]
        importHouseUODataResponse importHouseUOData(importHouseUODataRequest request);

        [OperationContractAttribute(Action = "urn:importHouseRSOData", ReplyAction = "*")]
        [FaultContractAttribute(typeof(Fault), Action = "urn:importHouseRSOData", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(BaseType))]
        importHouseRSODataResponse importHouseRSOData(importHouseRSODataRequest request);

        [OperationContractAttribute(Action = "urn:importHouseOMSData", ReplyAction = "*")]
        [FaultContractAttribute(typeof(Fault), Action = "urn:importHouseOMSData", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(BaseType))]
        importHouseOMSDataResponse importHouseOMSData(importHouseOMSDataRequest request);

        [OperationContractAttribute(Action = "urn:importSupplyResourceContractData", ReplyAction = "*")]
        [FaultContractAttribute(typeof(Fault), Action = "urn:importSupplyResourceContractData", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(BaseType))]
        importSupplyResourceContractDataResponse importSupplyResourceContractData(importSupplyResourceContractDataRequest request);

        [OperationContractAttribute(Action = "urn:exportSupplyResourceContractData", ReplyAction = "*")]
        [FaultContractAttribute(typeof(Fault), Action = "urn:exportSupplyResourceContractData", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(BaseType))]
        exportSupplyResourceContractDataResponse exportSupplyResourceContractData(exportSupplyResourceContractDataRequest request);

        [OperationContractAttribute(Action = "urn:importAccountIndividualServices", ReplyAction = "*")]
        [FaultContractAttribute(typeof(Fault), Action = "urn:importAccountIndividualServices", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(BaseType))]
        importAccountIndividualServicesResponse importAccountIndividualServices(importAccountIndividualServicesRequest1 request);

        [OperationContractAttribute(Action = "urn:exportAccountIndividualServices", ReplyAction = "*")]
        [FaultContractAttribute(typeof(Fault), Action = "urn:exportAccountIndividualServices", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [ServiceKnownTypeAttribute(typeof(BaseType))]
        exportAccountIndividualServicesResponse exportAccountIndividualServices(exportAccountIndividualServicesRequest1 request);
    }
}
