using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;

namespace GisGkhApi.SignatureTestService
{
    [GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public class BaseAsyncResponseType : BaseType
    {
        
        private sbyte requestStateField;

        private string messageGUIDField;

        [XmlElementAttribute(Order=0)]
        public sbyte RequestState
        {
            get
            {
                return this.requestStateField;
            }
            set
            {
                this.requestStateField = value;
                this.RaisePropertyChanged("RequestState");
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string MessageGUID
        {
            get
            {
                return this.messageGUIDField;
            }
            set
            {
                this.messageGUIDField = value;
                this.RaisePropertyChanged("MessageGUID");
            }
        }
    }
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class SignatureTestPortTypeClient : System.ServiceModel.ClientBase<SignatureTestPortType>, SignatureTestPortType {
        
        public SignatureTestPortTypeClient() {
        }
        
        public SignatureTestPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SignatureTestPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SignatureTestPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SignatureTestPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GisGkhApi.SignatureTestService.testSignatureResponse1 GisGkhApi.SignatureTestService.SignatureTestPortType.testSignature(GisGkhApi.SignatureTestService.testSignatureRequest1 request) {
            return base.Channel.testSignature(request);
        }
        
        public GisGkhApi.SignatureTestService.ResultHeader testSignature(GisGkhApi.SignatureTestService.RequestHeader RequestHeader, GisGkhApi.SignatureTestService.testSignatureRequest testSignatureRequest, out GisGkhApi.SignatureTestService.testSignatureResponse testSignatureResponse) {
            GisGkhApi.SignatureTestService.testSignatureRequest1 inValue = new GisGkhApi.SignatureTestService.testSignatureRequest1();
            inValue.RequestHeader = RequestHeader;
            inValue.testSignatureRequest = testSignatureRequest;
            GisGkhApi.SignatureTestService.testSignatureResponse1 retVal = ((GisGkhApi.SignatureTestService.SignatureTestPortType)(this)).testSignature(inValue);
            testSignatureResponse = retVal.testSignatureResponse;
            return retVal.ResultHeader;
        }

    }

}
