namespace GisGkhApi.HouseManagementService {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportStatusPublicPropertyContractResultTypePublicPropertyContract : PublicPropertyContractExportType {
        
        private string contractGUIDField;
        
        private string statusContractField;
        
        private string contractVersionGUIDField;
        
        private string versionNumberField;
        
        private string statusVersionField;
        
        private exportStatusPublicPropertyContractResultTypePublicPropertyContractPaymentInterval paymentIntervalField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractGUID {
            get {
                return this.contractGUIDField;
            }
            set {
                this.contractGUIDField = value;
                this.RaisePropertyChanged("ContractGUID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string StatusContract {
            get {
                return this.statusContractField;
            }
            set {
                this.statusContractField = value;
                this.RaisePropertyChanged("StatusContract");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ContractVersionGUID {
            get {
                return this.contractVersionGUIDField;
            }
            set {
                this.contractVersionGUIDField = value;
                this.RaisePropertyChanged("ContractVersionGUID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=3)]
        public string VersionNumber {
            get {
                return this.versionNumberField;
            }
            set {
                this.versionNumberField = value;
                this.RaisePropertyChanged("VersionNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string StatusVersion {
            get {
                return this.statusVersionField;
            }
            set {
                this.statusVersionField = value;
                this.RaisePropertyChanged("StatusVersion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public exportStatusPublicPropertyContractResultTypePublicPropertyContractPaymentInterval PaymentInterval {
            get {
                return this.paymentIntervalField;
            }
            set {
                this.paymentIntervalField = value;
                this.RaisePropertyChanged("PaymentInterval");
            }
        }
    }
}
