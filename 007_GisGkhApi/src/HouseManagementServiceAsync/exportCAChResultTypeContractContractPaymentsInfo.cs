namespace GisGkhApi.HouseManagementServiceAsync {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportCAChResultTypeContractContractPaymentsInfo : ContractPaymentsInfoType {
        
        private string contractPaymentsInfoVersionGUIDField;
        
        private exportCAChResultTypeContractContractPaymentsInfoStatus statusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractPaymentsInfoVersionGUID {
            get {
                return this.contractPaymentsInfoVersionGUIDField;
            }
            set {
                this.contractPaymentsInfoVersionGUIDField = value;
                this.RaisePropertyChanged("ContractPaymentsInfoVersionGUID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public exportCAChResultTypeContractContractPaymentsInfoStatus Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("Status");
            }
        }
    }
}
