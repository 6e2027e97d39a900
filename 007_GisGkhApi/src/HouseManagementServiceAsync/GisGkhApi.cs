namespace GisGkhApi.HouseManagementServiceAsync {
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequest : BaseType {
        
        private string transportGUIDField;
        
        private object itemField;
        
        private string versionField;
        
        public importCharterRequest() {
            this.versionField = "10.0.1.1";
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("AnnulmentCharter", typeof(importCharterRequestAnnulmentCharter), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("AnnulmentCharterPaymentsInfo", typeof(importCharterRequestAnnulmentCharterPaymentsInfo), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("EditCharter", typeof(importCharterRequestEditCharter), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("PlaceCharterPaymentsInfo", typeof(importCharterRequestPlaceCharterPaymentsInfo), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("PlacingCharter", typeof(importCharterRequestPlacingCharter), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("RollOverCharter", typeof(importCharterRequestRollOverCharter), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("TerminateCharter", typeof(importCharterRequestTerminateCharter), Order=1)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
                this.RaisePropertyChanged("Item");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
                this.RaisePropertyChanged("version");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestAnnulmentCharter : AnnulmentType {
        
        private string charterVersionGUIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CharterVersionGUID {
            get {
                return this.charterVersionGUIDField;
            }
            set {
                this.charterVersionGUIDField = value;
                this.RaisePropertyChanged("CharterVersionGUID");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestEditCharter : CharterType {
        
        private importCharterRequestEditCharterContractObject[] contractObjectField;
        
        private string charterVersionGUIDField;
        
        [System.Xml.Serialization.XmlElementAttribute("ContractObject", Order=0)]
        public importCharterRequestEditCharterContractObject[] ContractObject {
            get {
                return this.contractObjectField;
            }
            set {
                this.contractObjectField = value;
                this.RaisePropertyChanged("ContractObject");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string CharterVersionGUID {
            get {
                return this.charterVersionGUIDField;
            }
            set {
                this.charterVersionGUIDField = value;
                this.RaisePropertyChanged("CharterVersionGUID");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestEditCharterContractObjectAdd : ManageObjectType {
        
        private BaseServiceCharterType baseMServiceField;
        
        private importCharterRequestEditCharterContractObjectAddHouseService[] houseServiceField;
        
        private importCharterRequestEditCharterContractObjectAddAddService[] addServiceField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BaseServiceCharterType BaseMService {
            get {
                return this.baseMServiceField;
            }
            set {
                this.baseMServiceField = value;
                this.RaisePropertyChanged("BaseMService");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("HouseService", Order=1)]
        public importCharterRequestEditCharterContractObjectAddHouseService[] HouseService {
            get {
                return this.houseServiceField;
            }
            set {
                this.houseServiceField = value;
                this.RaisePropertyChanged("HouseService");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AddService", Order=2)]
        public importCharterRequestEditCharterContractObjectAddAddService[] AddService {
            get {
                return this.addServiceField;
            }
            set {
                this.addServiceField = value;
                this.RaisePropertyChanged("AddService");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestEditCharterContractObjectAddHouseService : ContractServiceType {
        
        private BaseServiceCharterType baseServiceCharterField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BaseServiceCharterType BaseServiceCharter {
            get {
                return this.baseServiceCharterField;
            }
            set {
                this.baseServiceCharterField = value;
                this.RaisePropertyChanged("BaseServiceCharter");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestEditCharterContractObjectAddAddService : ContractServiceType {
        
        private BaseServiceCharterType baseServiceCharterField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BaseServiceCharterType BaseServiceCharter {
            get {
                return this.baseServiceCharterField;
            }
            set {
                this.baseServiceCharterField = value;
                this.RaisePropertyChanged("BaseServiceCharter");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestEditCharterContractObjectEdit : ManageObjectType {
        
        private string contractObjectVersionGUIDField;
        
        private BaseServiceCharterType baseMServiceField;
        
        private importCharterRequestEditCharterContractObjectEditHouseService[] houseServiceField;
        
        private importCharterRequestEditCharterContractObjectEditAddService[] addServiceField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractObjectVersionGUID {
            get {
                return this.contractObjectVersionGUIDField;
            }
            set {
                this.contractObjectVersionGUIDField = value;
                this.RaisePropertyChanged("ContractObjectVersionGUID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public BaseServiceCharterType BaseMService {
            get {
                return this.baseMServiceField;
            }
            set {
                this.baseMServiceField = value;
                this.RaisePropertyChanged("BaseMService");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("HouseService", Order=2)]
        public importCharterRequestEditCharterContractObjectEditHouseService[] HouseService {
            get {
                return this.houseServiceField;
            }
            set {
                this.houseServiceField = value;
                this.RaisePropertyChanged("HouseService");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AddService", Order=3)]
        public importCharterRequestEditCharterContractObjectEditAddService[] AddService {
            get {
                return this.addServiceField;
            }
            set {
                this.addServiceField = value;
                this.RaisePropertyChanged("AddService");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestEditCharterContractObjectEditHouseService : ContractServiceType {
        
        private BaseServiceCharterType baseServiceCharterField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BaseServiceCharterType BaseServiceCharter {
            get {
                return this.baseServiceCharterField;
            }
            set {
                this.baseServiceCharterField = value;
                this.RaisePropertyChanged("BaseServiceCharter");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestEditCharterContractObjectEditAddService : ContractServiceType {
        
        private BaseServiceCharterType baseServiceCharterField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BaseServiceCharterType BaseServiceCharter {
            get {
                return this.baseServiceCharterField;
            }
            set {
                this.baseServiceCharterField = value;
                this.RaisePropertyChanged("BaseServiceCharter");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestPlaceCharterPaymentsInfo : CharterPaymentsInfoType {
        
        private string charterVersionGUIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CharterVersionGUID {
            get {
                return this.charterVersionGUIDField;
            }
            set {
                this.charterVersionGUIDField = value;
                this.RaisePropertyChanged("CharterVersionGUID");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestPlacingCharter : CharterType {
        
        private importCharterRequestPlacingCharterContractObject[] contractObjectField;
        
        [System.Xml.Serialization.XmlElementAttribute("ContractObject", Order=0)]
        public importCharterRequestPlacingCharterContractObject[] ContractObject {
            get {
                return this.contractObjectField;
            }
            set {
                this.contractObjectField = value;
                this.RaisePropertyChanged("ContractObject");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestPlacingCharterContractObject : ManageObjectType {
        
        private string transportGUIDField;
        
        private BaseServiceCharterType baseMServiceField;
        
        private importCharterRequestPlacingCharterContractObjectHouseService[] houseServiceField;
        
        private importCharterRequestPlacingCharterContractObjectAddService[] addServiceField;
        
        private bool isManagedByContractField;
        
        private bool isManagedByContractFieldSpecified;
        
        public importCharterRequestPlacingCharterContractObject() {
            this.isManagedByContractField = true;
        }
        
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public BaseServiceCharterType BaseMService {
            get {
                return this.baseMServiceField;
            }
            set {
                this.baseMServiceField = value;
                this.RaisePropertyChanged("BaseMService");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("HouseService", Order=2)]
        public importCharterRequestPlacingCharterContractObjectHouseService[] HouseService {
            get {
                return this.houseServiceField;
            }
            set {
                this.houseServiceField = value;
                this.RaisePropertyChanged("HouseService");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AddService", Order=3)]
        public importCharterRequestPlacingCharterContractObjectAddService[] AddService {
            get {
                return this.addServiceField;
            }
            set {
                this.addServiceField = value;
                this.RaisePropertyChanged("AddService");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool IsManagedByContract {
            get {
                return this.isManagedByContractField;
            }
            set {
                this.isManagedByContractField = value;
                this.RaisePropertyChanged("IsManagedByContract");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsManagedByContractSpecified {
            get {
                return this.isManagedByContractFieldSpecified;
            }
            set {
                this.isManagedByContractFieldSpecified = value;
                this.RaisePropertyChanged("IsManagedByContractSpecified");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestPlacingCharterContractObjectHouseService : ContractServiceType {
        
        private BaseServiceCharterType baseServiceCharterField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BaseServiceCharterType BaseServiceCharter {
            get {
                return this.baseServiceCharterField;
            }
            set {
                this.baseServiceCharterField = value;
                this.RaisePropertyChanged("BaseServiceCharter");
            }
        }
    }
}
