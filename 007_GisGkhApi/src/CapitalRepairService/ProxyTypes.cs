// Proxy types of the service reference that the code uses, written from their uses.
namespace GisGkhApi.CapitalRepairService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class BaseType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class CommonResultType {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class Fault {
    }
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/capital-repair/")]
    public partial class WorkContractIdentityType {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportAccountsRequest {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportAccountsResponse {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportContractsRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportContractsResponse {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportCreditContractRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportCreditContractResponse {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportDecisionsFormingFundRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportDecisionsFormingFundResponse {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportFundSizeInfoRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportFundSizeInfoResponse {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportPlanRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportPlanResponse {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportPlanWorkRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportPlanWorkResponse {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportRegionalProgramRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportRegionalProgramResponse {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportRegionalProgramWorkRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class exportRegionalProgramWorkResponse {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importCertificatesRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importCertificatesResponse {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importContractsRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importContractsResponse {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importDecisionsFormingFundRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importDecisionsFormingFundResponse {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importFundSizeInfoRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importFundSizeInfoResponse {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importOperationAndBalanceRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importOperationAndBalanceResponse {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importPaymentsInfoRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importPaymentsInfoResponse {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importPlanRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importPlanResponse {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importPlanWorkRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importPlanWorkResponse {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importRegionalOperatorAccountsRequest {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importRegionalOperatorAccountsResponse {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importRegionalProgramRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importRegionalProgramResponse {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importRegionalProgramWorkRequest1 {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importRegionalProgramWorkResponse {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importSpecialAccountsRequest {
    }
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class importSpecialAccountsResponse {
    }
}
