using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;
namespace GisGkhApi.HouseManagementServiceAsync {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class importContractRequestContractEditContract : ContractType {
        
        private bool licenseRequestField;
        
        private bool licenseRequestFieldSpecified;
        
        private importContractRequestContractEditContractContractObject[] contractObjectField;
        
        private string contractVersionGUIDField;

        public importContractRequestContractEditContract() {
            this.licenseRequestField = true;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool LicenseRequest {
            get {
                return this.licenseRequestField;
            }
            set {
                this.licenseRequestField = value;
                this.RaisePropertyChanged("LicenseRequest");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LicenseRequestSpecified {
            get {
                return this.licenseRequestFieldSpecified;
            }
            set {
                this.licenseRequestFieldSpecified = value;
                this.RaisePropertyChanged("LicenseRequestSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ContractObject", Order=1)]
        public importContractRequestContractEditContractContractObject[] ContractObject {
            get {
                return this.contractObjectField;
            }
            set {
                this.contractObjectField = value;
                this.RaisePropertyChanged("ContractObject");
            }
        }

        /// <remarks/>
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
    }
}
