namespace GisGkhApi.HouseManagementServiceAsync {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportCAChResultTypeCharter : CharterExportType {
        
        private exportCAChResultTypeCharterTerminate terminateField;
        
        private CharterStatus charterStatusField;
        
        private string charterGUIDField;
        
        private string charterVersionGUIDField;
        
        private exportCAChResultTypeCharterContractObject[] contractObjectField;

        private exportCAChResultTypeCharterCharterPaymentsInfo[] charterPaymentsInfoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public exportCAChResultTypeCharterTerminate Terminate {
            get {
                return this.terminateField;
            }
            set {
                this.terminateField = value;
                this.RaisePropertyChanged("Terminate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CharterStatus CharterStatus {
            get {
                return this.charterStatusField;
            }
            set {
                this.charterStatusField = value;
                this.RaisePropertyChanged("CharterStatus");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string CharterGUID {
            get {
                return this.charterGUIDField;
            }
            set {
                this.charterGUIDField = value;
                this.RaisePropertyChanged("CharterGUID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string CharterVersionGUID {
            get {
                return this.charterVersionGUIDField;
            }
            set {
                this.charterVersionGUIDField = value;
                this.RaisePropertyChanged("CharterVersionGUID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ContractObject", Order=4)]
        public exportCAChResultTypeCharterContractObject[] ContractObject {
            get {
                return this.contractObjectField;
            }
            set {
                this.contractObjectField = value;
                this.RaisePropertyChanged("ContractObject");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CharterPaymentsInfo", Order=5)]
        public exportCAChResultTypeCharterCharterPaymentsInfo[] CharterPaymentsInfo {
            get {
                return this.charterPaymentsInfoField;
            }
            set {
                this.charterPaymentsInfoField = value;
                this.RaisePropertyChanged("CharterPaymentsInfo");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportCAChResultTypeCharterTerminate : TerminateType {
        
        private string reasonField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Reason {
            get {
                return this.reasonField;
            }
            set {
                this.reasonField = value;
                this.RaisePropertyChanged("Reason");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportCAChResultTypeCharterContractObject : ManageObjectType {
        
        private string contractObjectVersionGUIDField;
        
        private BaseServiceType baseMServiceField;
        
        private exportCAChResultTypeCharterContractObjectHouseService[] houseServiceField;
        
        private exportCAChResultTypeCharterContractObjectAddService[] addServiceField;
        
        private exportCAChResultTypeCharterContractObjectExclusion exclusionField;
        
        private StatusMKDType statusObjectField;
        
        private bool statusObjectFieldSpecified;
        
        private bool isManagedByContractField;
        
        private bool isManagedByContractFieldSpecified;
        
        public exportCAChResultTypeCharterContractObject() {
            this.isManagedByContractField = true;
        }
        
        /// <remarks/>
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
        public exportCAChResultTypeCharterContractObjectHouseService[] HouseService {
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
        public exportCAChResultTypeCharterContractObjectAddService[] AddService {
            get {
                return this.addServiceField;
            }
            set {
                this.addServiceField = value;
                this.RaisePropertyChanged("AddService");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public exportCAChResultTypeCharterContractObjectExclusion Exclusion {
            get {
                return this.exclusionField;
            }
            set {
                this.exclusionField = value;
                this.RaisePropertyChanged("Exclusion");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public StatusMKDType StatusObject {
            get {
                return this.statusObjectField;
            }
            set {
                this.statusObjectField = value;
                this.RaisePropertyChanged("StatusObject");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatusObjectSpecified {
            get {
                return this.statusObjectFieldSpecified;
            }
            set {
                this.statusObjectFieldSpecified = value;
                this.RaisePropertyChanged("StatusObjectSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool IsManagedByContract {
            get {
                return this.isManagedByContractField;
            }
            set {
                this.isManagedByContractField = value;
                this.RaisePropertyChanged("IsManagedByContract");
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportCAChResultTypeCharterContractObjectHouseService : ContractServiceType {
        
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
    public partial class exportCAChResultTypeCharterContractObjectAddService : ContractServiceType {
        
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
    public partial class exportCAChResultTypeCharterCharterPaymentsInfo : CharterPaymentsInfoType {
        
        private string charterPaymentsInfoVersionGUIDField;

        private exportCAChResultTypeCharterCharterPaymentsInfoStatus statusField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CharterPaymentsInfoVersionGUID {
            get {
                return this.charterPaymentsInfoVersionGUIDField;
            }
            set {
                this.charterPaymentsInfoVersionGUIDField = value;
                this.RaisePropertyChanged("CharterPaymentsInfoVersionGUID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public exportCAChResultTypeCharterCharterPaymentsInfoStatus Status {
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
