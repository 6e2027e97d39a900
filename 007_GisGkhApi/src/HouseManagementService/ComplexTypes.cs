#pragma warning disable 1591

namespace GisGkhApi.HouseManagementService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class ContractTypeAgreementAttachment : AttachmentType {
        
        private ImprintAgreementType imprintAgreementField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ImprintAgreementType ImprintAgreement {
            get {
                return this.imprintAgreementField;
            }
            set {
                this.imprintAgreementField = value;
                this.RaisePropertyChanged("ImprintAgreement");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class importContractRequestContractPlaceContractPaymentsInfo : ContractPaymentsInfoType {
        
        private string contractVersionGUIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class importContractRequestContractPlacingContract : ContractType {
        
        private bool licenseRequestField;
        
        private bool licenseRequestFieldSpecified;
        
        private importContractRequestContractPlacingContractContractObject[] contractObjectField;
        
        public importContractRequestContractPlacingContract() {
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
        public importContractRequestContractPlacingContractContractObject[] ContractObject {
            get {
                return this.contractObjectField;
            }
            set {
                this.contractObjectField = value;
                this.RaisePropertyChanged("ContractObject");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class importContractRequestContractPlacingContractContractObject : ManageObjectType {
        
        private string transportGUIDField;
        
        private BaseServiceType baseMServiceField;
        
        private importContractRequestContractPlacingContractContractObjectHouseService[] houseServiceField;
        
        private importContractRequestContractPlacingContractContractObjectAddService[] addServiceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)]
        public string TransportGUID {
            get {
                return this.transportGUIDField;
            }
            set {
                this.transportGUIDField = value;
                this.RaisePropertyChanged("TransportGUID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public BaseServiceType BaseMService {
            get {
                return this.baseMServiceField;
            }
            set {
                this.baseMServiceField = value;
                this.RaisePropertyChanged("BaseMService");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("HouseService", Order=2)]
        public importContractRequestContractPlacingContractContractObjectHouseService[] HouseService {
            get {
                return this.houseServiceField;
            }
            set {
                this.houseServiceField = value;
                this.RaisePropertyChanged("HouseService");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AddService", Order=3)]
        public importContractRequestContractPlacingContractContractObjectAddService[] AddService {
            get {
                return this.addServiceField;
            }
            set {
                this.addServiceField = value;
                this.RaisePropertyChanged("AddService");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class importContractRequestContractPlacingContractContractObjectHouseService : ContractServiceType {
        
        private BaseServiceType baseServiceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BaseServiceType BaseService {
            get {
                return this.baseServiceField;
            }
            set {
                this.baseServiceField = value;
                this.RaisePropertyChanged("BaseService");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class importContractRequestContractPlacingContractContractObjectAddService : ContractServiceType {
        
        private BaseServiceType baseServiceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BaseServiceType BaseService {
            get {
                return this.baseServiceField;
            }
            set {
                this.baseServiceField = value;
                this.RaisePropertyChanged("BaseService");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class importContractRequestContractRollOverContract : RollOverType {
        
        private bool licenseRequestField;
        
        private bool licenseRequestFieldSpecified;
        
        private string contractVersionGUIDField;
        
        public importContractRequestContractRollOverContract() {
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

#pragma warning restore 1591
