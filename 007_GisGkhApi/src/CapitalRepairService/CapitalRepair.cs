#pragma warning disable 1591

namespace GisGkhApi.CapitalRepairService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/capital-repair-service/", ConfigurationName="CapitalRepairService.CapitalRepairPort")]
    public interface CapitalRepairPort {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importContracts", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.CapitalRepairService.Fault), Action="urn:importContracts", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.WorkContractIdentityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.BaseType))]
        GisGkhApi.CapitalRepairService.importContractsResponse importContracts(GisGkhApi.CapitalRepairService.importContractsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportContracts", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.CapitalRepairService.Fault), Action="urn:exportContracts", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.WorkContractIdentityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.BaseType))]
        GisGkhApi.CapitalRepairService.exportContractsResponse exportContracts(GisGkhApi.CapitalRepairService.exportContractsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importRegionalProgram", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.CapitalRepairService.Fault), Action="urn:importRegionalProgram", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.WorkContractIdentityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.BaseType))]
        GisGkhApi.CapitalRepairService.importRegionalProgramResponse importRegionalProgram(GisGkhApi.CapitalRepairService.importRegionalProgramRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importRegionalProgramWork", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.CapitalRepairService.Fault), Action="urn:importRegionalProgramWork", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.WorkContractIdentityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.BaseType))]
        GisGkhApi.CapitalRepairService.importRegionalProgramWorkResponse importRegionalProgramWork(GisGkhApi.CapitalRepairService.importRegionalProgramWorkRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportRegionalProgram", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.CapitalRepairService.Fault), Action="urn:exportRegionalProgram", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.WorkContractIdentityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.BaseType))]
        GisGkhApi.CapitalRepairService.exportRegionalProgramResponse exportRegionalProgram(GisGkhApi.CapitalRepairService.exportRegionalProgramRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportRegionalProgramWork", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.CapitalRepairService.Fault), Action="urn:exportRegionalProgramWork", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.WorkContractIdentityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.BaseType))]
        GisGkhApi.CapitalRepairService.exportRegionalProgramWorkResponse exportRegionalProgramWork(GisGkhApi.CapitalRepairService.exportRegionalProgramWorkRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importPlan", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.CapitalRepairService.Fault), Action="urn:importPlan", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.WorkContractIdentityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.BaseType))]
        GisGkhApi.CapitalRepairService.importPlanResponse importPlan(GisGkhApi.CapitalRepairService.importPlanRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importPlanWork", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.CapitalRepairService.Fault), Action="urn:importPlanWork", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.WorkContractIdentityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.BaseType))]
        GisGkhApi.CapitalRepairService.importPlanWorkResponse importPlanWork(GisGkhApi.CapitalRepairService.importPlanWorkRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportPlan", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.CapitalRepairService.Fault), Action="urn:exportPlan", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.WorkContractIdentityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.BaseType))]
        GisGkhApi.CapitalRepairService.exportPlanResponse exportPlan(GisGkhApi.CapitalRepairService.exportPlanRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportPlanWork", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.CapitalRepairService.Fault), Action="urn:exportPlanWork", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.WorkContractIdentityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.BaseType))]
        GisGkhApi.CapitalRepairService.exportPlanWorkResponse exportPlanWork(GisGkhApi.CapitalRepairService.exportPlanWorkRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importRegionalOperatorAccounts", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.CapitalRepairService.Fault), Action="urn:importRegionalOperatorAccounts", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.WorkContractIdentityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.BaseType))]
        GisGkhApi.CapitalRepairService.importRegionalOperatorAccountsResponse importRegionalOperatorAccounts(GisGkhApi.CapitalRepairService.importRegionalOperatorAccountsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importSpecialAccounts", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.CapitalRepairService.Fault), Action="urn:importSpecialAccounts", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.WorkContractIdentityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.BaseType))]
        GisGkhApi.CapitalRepairService.importSpecialAccountsResponse importSpecialAccounts(GisGkhApi.CapitalRepairService.importSpecialAccountsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportAccounts", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.CapitalRepairService.Fault), Action="urn:exportAccounts", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.WorkContractIdentityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.BaseType))]
        GisGkhApi.CapitalRepairService.exportAccountsResponse exportAccounts(GisGkhApi.CapitalRepairService.exportAccountsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importDecisionsFormingFund", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.CapitalRepairService.Fault), Action="urn:importDecisionsFormingFund", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.WorkContractIdentityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.BaseType))]
        GisGkhApi.CapitalRepairService.importDecisionsFormingFundResponse importDecisionsFormingFund(GisGkhApi.CapitalRepairService.importDecisionsFormingFundRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportDecisionsFormingFund", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.CapitalRepairService.Fault), Action="urn:exportDecisionsFormingFund", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.WorkContractIdentityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.BaseType))]
        GisGkhApi.CapitalRepairService.exportDecisionsFormingFundResponse exportDecisionsFormingFund(GisGkhApi.CapitalRepairService.exportDecisionsFormingFundRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importCertificates", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.CapitalRepairService.Fault), Action="urn:importCertificates", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.WorkContractIdentityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.BaseType))]
        GisGkhApi.CapitalRepairService.importCertificatesResponse importCertificates(GisGkhApi.CapitalRepairService.importCertificatesRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importPaymentsInfo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.CapitalRepairService.Fault), Action="urn:importPaymentsInfo", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.WorkContractIdentityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.BaseType))]
        GisGkhApi.CapitalRepairService.importPaymentsInfoResponse importPaymentsInfo(GisGkhApi.CapitalRepairService.importPaymentsInfoRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importOperationAndBalance", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.CapitalRepairService.Fault), Action="urn:importOperationAndBalance", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.WorkContractIdentityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.BaseType))]
        GisGkhApi.CapitalRepairService.importOperationAndBalanceResponse importOperationAndBalance(GisGkhApi.CapitalRepairService.importOperationAndBalanceRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportCreditContract", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.CapitalRepairService.Fault), Action="urn:exportCreditContract", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.WorkContractIdentityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.BaseType))]
        GisGkhApi.CapitalRepairService.exportCreditContractResponse exportCreditContract(GisGkhApi.CapitalRepairService.exportCreditContractRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importFundSizeInfo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.CapitalRepairService.Fault), Action="urn:importFundSizeInfo", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.WorkContractIdentityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.BaseType))]
        GisGkhApi.CapitalRepairService.importFundSizeInfoResponse importFundSizeInfo(GisGkhApi.CapitalRepairService.importFundSizeInfoRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportFundSizeInfo", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.CapitalRepairService.Fault), Action="urn:exportFundSizeInfo", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.WorkContractIdentityType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.CommonResultType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.CapitalRepairService.BaseType))]
        GisGkhApi.CapitalRepairService.exportFundSizeInfoResponse exportFundSizeInfo(GisGkhApi.CapitalRepairService.exportFundSizeInfoRequest1 request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/capital-repair/")]
    public enum ExportAccountTypeStatus {
        
        Published,
        
        Canceled,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/capital-repair/")]
    public enum ExportCreditContractTypeStatus {
        
        Published,
        
        Canceled,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/capital-repair/")]
    public enum ExportOperationAndBalanceTypeStatus {
        
        Published,
        
        Canceled,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false, Namespace="http://dom.gosuslugi.ru/schema/integration/capital-repair/")]
    public enum Item1ChoiceType {
        
        [System.Xml.Serialization.XmlEnumAttribute("http://dom.gosuslugi.ru/schema/integration/base/:OKEI")]
        OKEI,
        
        OtherUnit,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false, Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public enum ItemChoiceType {
        
        SenderID,
        
        orgPPAGUID,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false, Namespace="http://dom.gosuslugi.ru/schema/integration/capital-repair/")]
    public enum ItemChoiceType1 {
        
        CancelRegionalProgram,
        
        DeleteRegionalProgram,
        
        PublishRegionalProgram,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false, Namespace="http://dom.gosuslugi.ru/schema/integration/capital-repair/")]
    public enum ItemChoiceType2 {
        
        CancelPlan,
        
        DeletePlan,
        
        PublishPlan,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false, Namespace="http://dom.gosuslugi.ru/schema/integration/capital-repair/")]
    public enum ItemChoiceType3 {
        
        CreditAgreement,
        
        LoanAgreement,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false, Namespace="http://dom.gosuslugi.ru/schema/integration/capital-repair/")]
    public enum Items1ChoiceType {
        
        ReportingPeriodFrom,
        
        ReportingPeriodTo,
        
        WithoutOperationAndBalance,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false, Namespace="http://www.w3.org/2000/09/xmldsig#")]
    public enum ItemsChoiceType {
        
        [System.Xml.Serialization.XmlEnumAttribute("##any:")]
        Item,
        
        X509CRL,
        
        X509Certificate,
        
        X509IssuerSerial,
        
        X509SKI,
        
        X509SubjectName,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false, Namespace="http://www.w3.org/2000/09/xmldsig#")]
    public enum ItemsChoiceType1 {
        
        [System.Xml.Serialization.XmlEnumAttribute("##any:")]
        Item,
        
        PGPKeyID,
        
        PGPKeyPacket,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false, Namespace="http://www.w3.org/2000/09/xmldsig#")]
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false, Namespace="http://dom.gosuslugi.ru/schema/integration/capital-repair/")]
    public enum ItemsChoiceType3 {
        
        ContractGuid,
        
        EndDate,
        
        StartDate,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false, Namespace="http://dom.gosuslugi.ru/schema/integration/capital-repair/")]
    public enum ItemsChoiceType4 {
        
        AccountGuid,
        
        BIKCredOrg,
        
        CredOrganization,
        
        OpenDateFrom,
        
        OpenDateTo,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false, Namespace="http://dom.gosuslugi.ru/schema/integration/capital-repair/")]
    public enum ItemsChoiceType5 {
        
        Attachment,
        
        Date,
        
        Number,
        
        VotingProtocolGUID,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false, Namespace="http://dom.gosuslugi.ru/schema/integration/capital-repair/")]
    public enum ItemsChoiceType6 {
        
        DateEffectiveFrom,
        
        DateEffectiveTo,
        
        DecisionGuid,
        
        FIASHouseGuid,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false, Namespace="http://dom.gosuslugi.ru/schema/integration/capital-repair/")]
    public enum ItemsChoiceType7 {
        
        AccountRegOperatorGuid,
        
        AccountSpecialGuid,
        
        FIASHouseGuid,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema=false, Namespace="http://dom.gosuslugi.ru/schema/integration/capital-repair/")]
    public enum ItemsChoiceType8 {
        
        CreditContractGUID,
        
        From,
        
        To,
    }
}

#pragma warning restore 1591
