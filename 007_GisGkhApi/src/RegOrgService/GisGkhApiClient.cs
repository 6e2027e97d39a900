using FenveVik;
using System;
using System.ServiceModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace GisGkhApi.RegOrgService
{
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dom.gosuslugi.ru/schema/integration/base/", IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        SenderID,

        orgPPAGUID,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.w3.org/2000/09/xmldsig#", IncludeInSchema = false)]
    public enum ItemsChoiceType2
    {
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
}

namespace GisGkhApi.RegOrgCommonService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://dom.gosuslugi.ru/schema/integration/organizations-registry-common-service/", ConfigurationName = "RegOrgCommonService.RegOrgPortsType")]
    public interface RegOrgPortsType
    {
        [System.ServiceModel.OperationContractAttribute(Action = "urn:exportOrgRegistry", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SubsidiaryType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action = "urn:exportOrgRegistry", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        exportOrgRegistryResponse exportOrgRegistry(exportOrgRegistryRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:exportDataProvider", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SubsidiaryType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action = "urn:exportDataProvider", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        exportDataProviderResponse exportDataProvider(exportDataProviderRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:exportDelegatedAccess", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SubsidiaryType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action = "urn:exportDelegatedAccess", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        exportDelegatedAccessResponse exportDelegatedAccess(exportDelegatedAccessRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:exportObjectsDelegatedAccess", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SubsidiaryType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action = "urn:exportObjectsDelegatedAccess", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        exportObjectsDelegatedAccessResponse exportObjectsDelegatedAccess(exportObjectsDelegatedAccessRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:exportTerritoryDelegatedAccess", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SubsidiaryType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action = "urn:exportTerritoryDelegatedAccess", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        exportTerritoryDelegatedAccessResponse exportTerritoryDelegatedAccess(exportTerritoryDelegatedAccessRequest1 request);
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://dom.gosuslugi.ru/schema/integration/organizations-registry-common/")]
    public enum exportOrgRegistryResultTypeOrgVersionRegistryOrganizationStatus
    {
        P,
    }
}

namespace GisGkhApi.ServicesService
{
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://dom.gosuslugi.ru/schema/integration/services/")]
    public enum WorkListStatus
    {
        A,

        C,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://dom.gosuslugi.ru/schema/integration/services-service/", ConfigurationName = "ServicesService.ServicesPortsType")]
    public interface ServicesPortsType
    {
        [System.ServiceModel.OperationContractAttribute(Action = "urn:exportHMServicesTarifs", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DocumentPortalType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action = "urn:exportHMServicesTarifs", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        exportHMServicesTarifsResponse exportHMServicesTarifs(exportHMServicesTarifsRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:exportWorkingList", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DocumentPortalType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action = "urn:exportWorkingList", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        exportWorkingListResponse exportWorkingList(exportWorkingListRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:importWorkingList", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DocumentPortalType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action = "urn:importWorkingList", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        importWorkingListResponse importWorkingList(importWorkingListRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:importWorkingPlan", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DocumentPortalType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action = "urn:importWorkingPlan", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        importWorkingPlanResponse importWorkingPlan(importWorkingPlanRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:exportWorkingPlan", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DocumentPortalType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action = "urn:exportWorkingPlan", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        exportWorkingPlanResponse exportWorkingPlan(exportWorkingPlanRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:importCompletedWorks", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DocumentPortalType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action = "urn:importCompletedWorks", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        importCompletedWorksResponse importCompletedWorks(importCompletedWorksRequest1 request);

        [System.ServiceModel.OperationContractAttribute(Action = "urn:exportCompletedWorks", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DocumentPortalType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action = "urn:exportCompletedWorks", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        exportCompletedWorksResponse exportCompletedWorks(exportCompletedWorksRequest1 request);
    }
    #region Типы

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://dom.gosuslugi.ru/schema/integration/services/")]
    public enum CompletedWorksByPeriodTypeUnplannedWorkAccidentWorkType
    {
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://dom.gosuslugi.ru/schema/integration/services/")]
    public enum CompletedWorksByPeriodTypeUnplannedWorkDeliveryRestrictionWorkType
    {
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Item5,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://dom.gosuslugi.ru/schema/integration/services/")]
    public enum CompletedWorksByPeriodExportTypeUnplannedWorkAccidentWorkType
    {
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://dom.gosuslugi.ru/schema/integration/services/")]
    public enum CompletedWorksByPeriodExportTypeUnplannedWorkDeliveryRestrictionWorkType
    {
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Item5,
    }
    #endregion

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://dom.gosuslugi.ru/schema/integration/services/")]
    public enum HMServicesTarifsDocTypeServiceType
    {
        S,

        R,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dom.gosuslugi.ru/schema/integration/base/", IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        SenderID,

        orgPPAGUID,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dom.gosuslugi.ru/schema/integration/services/", IncludeInSchema = false)]
    public enum ItemChoiceType1
    {
        ActGUID,

        ActTransportGUID,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.w3.org/2000/09/xmldsig#", IncludeInSchema = false)]
    public enum ItemsChoiceType2
    {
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

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dom.gosuslugi.ru/schema/integration/services/", IncludeInSchema = false)]
    public enum ItemsChoiceType3
    {
        FIASHouseGuid,

        MonthYearFrom,

        MonthYearTo,

        WorkListGUID,

        WorkListStatus,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dom.gosuslugi.ru/schema/integration/services/", IncludeInSchema = false)]
    public enum ItemsChoiceType4
    {
        Amount,

        Count,

        Price,

        TotalCost,
    }

    [System.SerializableAttribute()]
    [System.FlagsAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://dom.gosuslugi.ru/schema/integration/services/")]
    public enum exportHMServicesTarifsRequestServiceType
    {
        M = 1,

        O = 2,

        S = 4,

        R = 8,

        C = 16,
    }
}

namespace GisGkhApi.SignatureTestService
{
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dom.gosuslugi.ru/schema/integration/base/", IncludeInSchema = false)]
    public enum ItemsChoiceType3
    {
        CreateOrUpdateError,

        GUID,

        UniqueNumber,

        UpdateDate,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dom.gosuslugi.ru/schema/integration/base/", IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        TransportGUID,

        UpdateGUID,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dom.gosuslugi.ru/schema/integration/base/", IncludeInSchema = false)]
    public enum ItemChoiceType1
    {
        SenderID,

        orgPPAGUID,
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.w3.org/2000/09/xmldsig#", IncludeInSchema = false)]
    public enum ItemsChoiceType2
    {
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
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://dom.gosuslugi.ru/schema/integration/signature-test-service/", ConfigurationName = "SignatureTestService.SignatureTestPortType")]
    public interface SignatureTestPortType
    {

        [System.ServiceModel.OperationContractAttribute(Action = "urn:testSignature", ReplyAction = "*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults = true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SignaturePropertiesType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ManifestType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DocumentPortalType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(RegionType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(OKTMORefType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(HeaderType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BaseType))]
        [System.ServiceModel.FaultContractAttribute(typeof(Fault), Action = "urn:testSignature", Name = "Fault", Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        testSignatureResponse1 testSignature(testSignatureRequest1 request);
    }
}
