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
    public class importContractRequestContractAnnulmentContract : AnnulmentType {
        
        private bool licenseRequestField;
        
        private bool licenseRequestFieldSpecified;
        
        private string contractVersionGUIDField;

        public importContractRequestContractAnnulmentContract() {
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
