namespace GisGkhApi.HouseManagementServiceAsync {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class HouseManagementPortsTypeAsyncClient : System.ServiceModel.ClientBase<HouseManagementPortsTypeAsync>, HouseManagementPortsTypeAsync {
        
        public HouseManagementPortsTypeAsyncClient() {
        }
        
        public HouseManagementPortsTypeAsyncClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public HouseManagementPortsTypeAsyncClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public HouseManagementPortsTypeAsyncClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public HouseManagementPortsTypeAsyncClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        importMeteringDeviceDataResponse HouseManagementPortsTypeAsync.importMeteringDeviceData(importMeteringDeviceDataRequest1 request) {
            return base.Channel.importMeteringDeviceData(request);
        }

        /// <remarks/>
        public ResultHeader importMeteringDeviceData(RequestHeader RequestHeader, GisGkhApi.HouseManagementServiceAsync.importMeteringDeviceDataRequest importMeteringDeviceDataRequest, out AckRequest AckRequest) {
            importMeteringDeviceDataRequest1 inValue = new importMeteringDeviceDataRequest1();
            inValue.RequestHeader = RequestHeader;
            inValue.importMeteringDeviceDataRequest = importMeteringDeviceDataRequest;
            importMeteringDeviceDataResponse retVal = ((HouseManagementPortsTypeAsync)(this)).importMeteringDeviceData(inValue);
            AckRequest = retVal.AckRequest;
            return retVal.ResultHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        exportMeteringDeviceDataResponse HouseManagementPortsTypeAsync.exportMeteringDeviceData(exportMeteringDeviceDataRequest1 request) {
            return base.Channel.exportMeteringDeviceData(request);
        }

        /// <remarks/>
        public ResultHeader exportMeteringDeviceData(RequestHeader RequestHeader, GisGkhApi.HouseManagementServiceAsync.exportMeteringDeviceDataRequest exportMeteringDeviceDataRequest, out AckRequest AckRequest) {
            exportMeteringDeviceDataRequest1 inValue = new exportMeteringDeviceDataRequest1();
            inValue.RequestHeader = RequestHeader;
            inValue.exportMeteringDeviceDataRequest = exportMeteringDeviceDataRequest;
            exportMeteringDeviceDataResponse retVal = ((HouseManagementPortsTypeAsync)(this)).exportMeteringDeviceData(inValue);
            AckRequest = retVal.AckRequest;
            return retVal.ResultHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        getStateResponse HouseManagementPortsTypeAsync.getState(getStateRequest1 request) {
            return base.Channel.getState(request);
        }

        /// <remarks/>
        public ResultHeader getState(RequestHeader RequestHeader, GisGkhApi.HouseManagementServiceAsync.getStateRequest getStateRequest, out GisGkhApi.HouseManagementServiceAsync.getStateResult getStateResult) {
            getStateRequest1 inValue = new getStateRequest1();
            inValue.RequestHeader = RequestHeader;
            inValue.getStateRequest = getStateRequest;
            getStateResponse retVal = ((HouseManagementPortsTypeAsync)(this)).getState(inValue);
            getStateResult = retVal.getStateResult;
            return retVal.ResultHeader;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        importContractDataResponse HouseManagementPortsTypeAsync.importContractData(importContractDataRequest request) {
            return base.Channel.importContractData(request);
        }

        /// <remarks/>
        public ResultHeader importContractData(RequestHeader RequestHeader, GisGkhApi.HouseManagementServiceAsync.importContractRequest importContractRequest, out AckRequest AckRequest) {
            importContractDataRequest inValue = new importContractDataRequest();
            inValue.RequestHeader = RequestHeader;
            inValue.importContractRequest = importContractRequest;
            importContractDataResponse retVal = ((HouseManagementPortsTypeAsync)(this)).importContractData(inValue);
            AckRequest = retVal.AckRequest;
            return retVal.ResultHeader;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        importCharterDataResponse HouseManagementPortsTypeAsync.importCharterData(importCharterDataRequest request) {
            return base.Channel.importCharterData(request);
        }

        /// <remarks/>
        public ResultHeader importCharterData(RequestHeader RequestHeader, GisGkhApi.HouseManagementServiceAsync.importCharterRequest importCharterRequest, out AckRequest AckRequest) {
            importCharterDataRequest inValue = new importCharterDataRequest();
            inValue.RequestHeader = RequestHeader;
            inValue.importCharterRequest = importCharterRequest;
            importCharterDataResponse retVal = ((HouseManagementPortsTypeAsync)(this)).importCharterData(inValue);
            AckRequest = retVal.AckRequest;
            return retVal.ResultHeader;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        exportStatusCAChDataResponse HouseManagementPortsTypeAsync.exportStatusCAChData(exportStatusCAChDataRequest request) {
            return base.Channel.exportStatusCAChData(request);
        }

        /// <remarks/>
        public ResultHeader exportStatusCAChData(RequestHeader RequestHeader, GisGkhApi.HouseManagementServiceAsync.exportStatusCAChRequest exportStatusCAChRequest, out AckRequest AckRequest) {
            exportStatusCAChDataRequest inValue = new exportStatusCAChDataRequest();
            inValue.RequestHeader = RequestHeader;
            inValue.exportStatusCAChRequest = exportStatusCAChRequest;
            exportStatusCAChDataResponse retVal = ((HouseManagementPortsTypeAsync)(this)).exportStatusCAChData(inValue);
            AckRequest = retVal.AckRequest;
            return retVal.ResultHeader;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        exportHouseDataResponse HouseManagementPortsTypeAsync.exportHouseData(exportHouseDataRequest request) {
            return base.Channel.exportHouseData(request);
        }

        /// <remarks/>
        public ResultHeader exportHouseData(RequestHeader RequestHeader, GisGkhApi.HouseManagementServiceAsync.exportHouseRequest exportHouseRequest, out AckRequest AckRequest) {
            exportHouseDataRequest inValue = new exportHouseDataRequest();
            inValue.RequestHeader = RequestHeader;
            inValue.exportHouseRequest = exportHouseRequest;
            exportHouseDataResponse retVal = ((HouseManagementPortsTypeAsync)(this)).exportHouseData(inValue);
            AckRequest = retVal.AckRequest;
            return retVal.ResultHeader;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        importAccountDataResponse HouseManagementPortsTypeAsync.importAccountData(importAccountDataRequest request) {
            return base.Channel.importAccountData(request);
        }

        /// <remarks/>
        public ResultHeader importAccountData(RequestHeader RequestHeader, GisGkhApi.HouseManagementServiceAsync.importAccountRequest importAccountRequest, out AckRequest AckRequest) {
            importAccountDataRequest inValue = new importAccountDataRequest();
            inValue.RequestHeader = RequestHeader;
            inValue.importAccountRequest = importAccountRequest;
            importAccountDataResponse retVal = ((HouseManagementPortsTypeAsync)(this)).importAccountData(inValue);
            AckRequest = retVal.AckRequest;
            return retVal.ResultHeader;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        exportAccountDataResponse HouseManagementPortsTypeAsync.exportAccountData(exportAccountDataRequest request) {
            return base.Channel.exportAccountData(request);
        }

        /// <remarks/>
        public ResultHeader exportAccountData(RequestHeader RequestHeader, GisGkhApi.HouseManagementServiceAsync.exportAccountRequest exportAccountRequest, out AckRequest AckRequest) {
            exportAccountDataRequest inValue = new exportAccountDataRequest();
            inValue.RequestHeader = RequestHeader;
            inValue.exportAccountRequest = exportAccountRequest;
            exportAccountDataResponse retVal = ((HouseManagementPortsTypeAsync)(this)).exportAccountData(inValue);
            AckRequest = retVal.AckRequest;
            return retVal.ResultHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        importPublicPropertyContractResponse HouseManagementPortsTypeAsync.importPublicPropertyContract(importPublicPropertyContractRequest1 request) {
            return base.Channel.importPublicPropertyContract(request);
        }
        
        /// <remarks/>
        public ResultHeader importPublicPropertyContract(RequestHeader RequestHeader, GisGkhApi.HouseManagementServiceAsync.importPublicPropertyContractRequest importPublicPropertyContractRequest, out AckRequest AckRequest) {
            importPublicPropertyContractRequest1 inValue = new importPublicPropertyContractRequest1();
            inValue.RequestHeader = RequestHeader;
            inValue.importPublicPropertyContractRequest = importPublicPropertyContractRequest;
            importPublicPropertyContractResponse retVal = ((HouseManagementPortsTypeAsync)(this)).importPublicPropertyContract(inValue);
            AckRequest = retVal.AckRequest;
            return retVal.ResultHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        exportStatusPublicPropertyContractResponse HouseManagementPortsTypeAsync.exportStatusPublicPropertyContract(exportStatusPublicPropertyContractRequest1 request) {
            return base.Channel.exportStatusPublicPropertyContract(request);
        }
        
        /// <remarks/>
        public ResultHeader exportStatusPublicPropertyContract(RequestHeader RequestHeader, GisGkhApi.HouseManagementServiceAsync.exportStatusPublicPropertyContractRequest exportStatusPublicPropertyContractRequest, out AckRequest AckRequest) {
            exportStatusPublicPropertyContractRequest1 inValue = new exportStatusPublicPropertyContractRequest1();
            inValue.RequestHeader = RequestHeader;
            inValue.exportStatusPublicPropertyContractRequest = exportStatusPublicPropertyContractRequest;
            exportStatusPublicPropertyContractResponse retVal = ((HouseManagementPortsTypeAsync)(this)).exportStatusPublicPropertyContract(inValue);
            AckRequest = retVal.AckRequest;
            return retVal.ResultHeader;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        importNotificationDataResponse HouseManagementPortsTypeAsync.importNotificationData(importNotificationDataRequest request) {
            return base.Channel.importNotificationData(request);
        }

        /// <remarks/>
        public ResultHeader importNotificationData(RequestHeader RequestHeader, GisGkhApi.HouseManagementServiceAsync.importNotificationRequest importNotificationRequest, out AckRequest AckRequest) {
            importNotificationDataRequest inValue = new importNotificationDataRequest();
            inValue.RequestHeader = RequestHeader;
            inValue.importNotificationRequest = importNotificationRequest;
            importNotificationDataResponse retVal = ((HouseManagementPortsTypeAsync)(this)).importNotificationData(inValue);
            AckRequest = retVal.AckRequest;
            return retVal.ResultHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        importVotingProtocolResponse HouseManagementPortsTypeAsync.importVotingProtocol(importVotingProtocolRequest1 request) {
            return base.Channel.importVotingProtocol(request);
        }
        
        /// <remarks/>
        public ResultHeader importVotingProtocol(RequestHeader RequestHeader, GisGkhApi.HouseManagementServiceAsync.importVotingProtocolRequest importVotingProtocolRequest, out AckRequest AckRequest) {
            importVotingProtocolRequest1 inValue = new importVotingProtocolRequest1();
            inValue.RequestHeader = RequestHeader;
            inValue.importVotingProtocolRequest = importVotingProtocolRequest;
            importVotingProtocolResponse retVal = ((HouseManagementPortsTypeAsync)(this)).importVotingProtocol(inValue);
            AckRequest = retVal.AckRequest;
            return retVal.ResultHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        exportVotingProtocolResponse HouseManagementPortsTypeAsync.exportVotingProtocol(exportVotingProtocolRequest1 request) {
            return base.Channel.exportVotingProtocol(request);
        }
        
        /// <remarks/>
        public ResultHeader exportVotingProtocol(RequestHeader RequestHeader, GisGkhApi.HouseManagementServiceAsync.exportVotingProtocolRequest exportVotingProtocolRequest, out AckRequest AckRequest) {
            exportVotingProtocolRequest1 inValue = new exportVotingProtocolRequest1();
            inValue.RequestHeader = RequestHeader;
            inValue.exportVotingProtocolRequest = exportVotingProtocolRequest;
            exportVotingProtocolResponse retVal = ((HouseManagementPortsTypeAsync)(this)).exportVotingProtocol(inValue);
            AckRequest = retVal.AckRequest;
            return retVal.ResultHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        exportCAChDataResponse HouseManagementPortsTypeAsync.exportCAChData(exportCAChDataRequest request) {
            return base.Channel.exportCAChData(request);
        }
        
        /// <remarks/>
        public ResultHeader exportCAChData(RequestHeader RequestHeader, GisGkhApi.HouseManagementServiceAsync.exportCAChAsyncRequest exportCAChAsyncRequest, out AckRequest AckRequest) {
            exportCAChDataRequest inValue = new exportCAChDataRequest();
            inValue.RequestHeader = RequestHeader;
            inValue.exportCAChAsyncRequest = exportCAChAsyncRequest;
            exportCAChDataResponse retVal = ((HouseManagementPortsTypeAsync)(this)).exportCAChData(inValue);
            AckRequest = retVal.AckRequest;
            return retVal.ResultHeader;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        importHouseUODataResponse HouseManagementPortsTypeAsync.importHouseUOData(importHouseUODataRequest request) {
            return base.Channel.importHouseUOData(request);
        }

        /// <remarks/>
        public ResultHeader importHouseUOData(RequestHeader RequestHeader, GisGkhApi.HouseManagementServiceAsync.importHouseUORequest importHouseUORequest, out AckRequest AckRequest) {
            importHouseUODataRequest inValue = new importHouseUODataRequest();
            inValue.RequestHeader = RequestHeader;
            inValue.importHouseUORequest = importHouseUORequest;
            importHouseUODataResponse retVal = ((HouseManagementPortsTypeAsync)(this)).importHouseUOData(inValue);
            AckRequest = retVal.AckRequest;
            return retVal.ResultHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        importHouseRSODataResponse HouseManagementPortsTypeAsync.importHouseRSOData(importHouseRSODataRequest request) {
            return base.Channel.importHouseRSOData(request);
        }
        
        /// <remarks/>
        public ResultHeader importHouseRSOData(RequestHeader RequestHeader, GisGkhApi.HouseManagementServiceAsync.importHouseRSORequest importHouseRSORequest, out AckRequest AckRequest) {
            importHouseRSODataRequest inValue = new importHouseRSODataRequest();
            inValue.RequestHeader = RequestHeader;
            inValue.importHouseRSORequest = importHouseRSORequest;
            importHouseRSODataResponse retVal = ((HouseManagementPortsTypeAsync)(this)).importHouseRSOData(inValue);
            AckRequest = retVal.AckRequest;
            return retVal.ResultHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        importHouseOMSDataResponse HouseManagementPortsTypeAsync.importHouseOMSData(importHouseOMSDataRequest request) {
            return base.Channel.importHouseOMSData(request);
        }
        
        /// <remarks/>
        public ResultHeader importHouseOMSData(RequestHeader RequestHeader, GisGkhApi.HouseManagementServiceAsync.importHouseOMSRequest importHouseOMSRequest, out AckRequest AckRequest) {
            importHouseOMSDataRequest inValue = new importHouseOMSDataRequest();
            inValue.RequestHeader = RequestHeader;
            inValue.importHouseOMSRequest = importHouseOMSRequest;
            importHouseOMSDataResponse retVal = ((HouseManagementPortsTypeAsync)(this)).importHouseOMSData(inValue);
            AckRequest = retVal.AckRequest;
            return retVal.ResultHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        importSupplyResourceContractDataResponse HouseManagementPortsTypeAsync.importSupplyResourceContractData(importSupplyResourceContractDataRequest request) {
            return base.Channel.importSupplyResourceContractData(request);
        }
        
        /// <remarks/>
        public ResultHeader importSupplyResourceContractData(RequestHeader RequestHeader, GisGkhApi.HouseManagementServiceAsync.importSupplyResourceContractRequest importSupplyResourceContractRequest, out AckRequest AckRequest) {
            importSupplyResourceContractDataRequest inValue = new importSupplyResourceContractDataRequest();
            inValue.RequestHeader = RequestHeader;
            inValue.importSupplyResourceContractRequest = importSupplyResourceContractRequest;
            importSupplyResourceContractDataResponse retVal = ((HouseManagementPortsTypeAsync)(this)).importSupplyResourceContractData(inValue);
            AckRequest = retVal.AckRequest;
            return retVal.ResultHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        exportSupplyResourceContractDataResponse HouseManagementPortsTypeAsync.exportSupplyResourceContractData(exportSupplyResourceContractDataRequest request) {
            return base.Channel.exportSupplyResourceContractData(request);
        }
        
        /// <remarks/>
        public ResultHeader exportSupplyResourceContractData(RequestHeader RequestHeader, GisGkhApi.HouseManagementServiceAsync.exportSupplyResourceContractRequest exportSupplyResourceContractRequest, out AckRequest AckRequest) {
            exportSupplyResourceContractDataRequest inValue = new exportSupplyResourceContractDataRequest();
            inValue.RequestHeader = RequestHeader;
            inValue.exportSupplyResourceContractRequest = exportSupplyResourceContractRequest;
            exportSupplyResourceContractDataResponse retVal = ((HouseManagementPortsTypeAsync)(this)).exportSupplyResourceContractData(inValue);
            AckRequest = retVal.AckRequest;
            return retVal.ResultHeader;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        importAccountIndividualServicesResponse HouseManagementPortsTypeAsync.importAccountIndividualServices(importAccountIndividualServicesRequest1 request) {
            return base.Channel.importAccountIndividualServices(request);
        }

        /// <remarks/>
        public ResultHeader importAccountIndividualServices(RequestHeader RequestHeader, GisGkhApi.HouseManagementServiceAsync.importAccountIndividualServicesRequest importAccountIndividualServicesRequest, out AckRequest AckRequest) {
            importAccountIndividualServicesRequest1 inValue = new importAccountIndividualServicesRequest1();
            inValue.RequestHeader = RequestHeader;
            inValue.importAccountIndividualServicesRequest = importAccountIndividualServicesRequest;
            importAccountIndividualServicesResponse retVal = ((HouseManagementPortsTypeAsync)(this)).importAccountIndividualServices(inValue);
            AckRequest = retVal.AckRequest;
            return retVal.ResultHeader;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        exportAccountIndividualServicesResponse HouseManagementPortsTypeAsync.exportAccountIndividualServices(exportAccountIndividualServicesRequest1 request) {
            return base.Channel.exportAccountIndividualServices(request);
        }

        /// <remarks/>
        public ResultHeader exportAccountIndividualServices(RequestHeader RequestHeader, GisGkhApi.HouseManagementServiceAsync.exportAccountIndividualServicesRequest exportAccountIndividualServicesRequest, out AckRequest AckRequest) {
            exportAccountIndividualServicesRequest1 inValue = new exportAccountIndividualServicesRequest1();
            inValue.RequestHeader = RequestHeader;
            inValue.exportAccountIndividualServicesRequest = exportAccountIndividualServicesRequest;
            exportAccountIndividualServicesResponse retVal = ((HouseManagementPortsTypeAsync)(this)).exportAccountIndividualServices(inValue);
            AckRequest = retVal.AckRequest;
            return retVal.ResultHeader;
        }
    }
}
