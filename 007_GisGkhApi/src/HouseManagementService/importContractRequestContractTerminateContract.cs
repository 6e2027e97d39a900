using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace GisGkhApi.HouseManagementService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importContractRequestContractTerminateContract : TerminateType {
        
        private bool licenseRequestField;

        private bool licenseRequestFieldSpecified;

        private nsiRef reasonRefField;

        private AttachmentType[] terminateAttachmentField;

        private string contractVersionGUIDField;

        public importContractRequestContractTerminateContract() {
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
        public nsiRef ReasonRef {
            get {
                return this.reasonRefField;
            }
            set {
                this.reasonRefField = value;
                this.RaisePropertyChanged("ReasonRef");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TerminateAttachment", Order=2)]
        public AttachmentType[] TerminateAttachment {
            get {
                return this.terminateAttachmentField;
            }
            set {
                this.terminateAttachmentField = value;
                this.RaisePropertyChanged("TerminateAttachment");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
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
