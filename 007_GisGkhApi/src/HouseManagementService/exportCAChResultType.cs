namespace GisGkhApi.HouseManagementService
{
    using System.Xml.Serialization;
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class exportCAChResultTypeCharter : CharterExportType
    {

        private exportCAChResultTypeCharterTerminate terminateField;

        private CharterStatus charterStatusField;

        private string charterGUIDField;

        private string charterVersionGUIDField;

        private exportCAChResultTypeCharterContractObject[] contractObjectField;

        private exportCAChResultTypeCharterCharterPaymentsInfo[] charterPaymentsInfoField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public exportCAChResultTypeCharterTerminate Terminate
        {
            get
            {
                return this.terminateField;
            }
            set
            {
                this.terminateField = value;
                this.RaisePropertyChanged("Terminate");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CharterStatus CharterStatus
        {
            get
            {
                return this.charterStatusField;
            }
            set
            {
                this.charterStatusField = value;
                this.RaisePropertyChanged("CharterStatus");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string CharterGUID
        {
            get
            {
                return this.charterGUIDField;
            }
            set
            {
                this.charterGUIDField = value;
                this.RaisePropertyChanged("CharterGUID");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string CharterVersionGUID
        {
            get
            {
                return this.charterVersionGUIDField;
            }
            set
            {
                this.charterVersionGUIDField = value;
                this.RaisePropertyChanged("CharterVersionGUID");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ContractObject", Order=4)]
        public exportCAChResultTypeCharterContractObject[] ContractObject
        {
            get
            {
                return this.contractObjectField;
            }
            set
            {
                this.contractObjectField = value;
                this.RaisePropertyChanged("ContractObject");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CharterPaymentsInfo", Order=5)]
        public exportCAChResultTypeCharterCharterPaymentsInfo[] CharterPaymentsInfo
        {
            get
            {
                return this.charterPaymentsInfoField;
            }
            set
            {
                this.charterPaymentsInfoField = value;
                this.RaisePropertyChanged("CharterPaymentsInfo");
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class exportCAChResultTypeCharterTerminate : TerminateType
    {

        private string reasonField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Reason
        {
            get
            {
                return this.reasonField;
            }
            set
            {
                this.reasonField = value;
                this.RaisePropertyChanged("Reason");
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class exportCAChResultTypeCharterContractObject : ManageObjectType
    {

        private string contractObjectVersionGUIDField;

        private BaseServiceType baseMServiceField;

        private exportCAChResultTypeCharterContractObjectHouseService[] houseServiceField;

        private exportCAChResultTypeCharterContractObjectAddService[] addServiceField;

        private exportCAChResultTypeCharterContractObjectExclusion exclusionField;

        private StatusMKDType statusObjectField;

        private bool statusObjectFieldSpecified;

        private bool isManagedByContractField;

        private bool isManagedByContractFieldSpecified;

        public exportCAChResultTypeCharterContractObject()
        {
            this.isManagedByContractField = true;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractObjectVersionGUID
        {
            get
            {
                return this.contractObjectVersionGUIDField;
            }
            set
            {
                this.contractObjectVersionGUIDField = value;
                this.RaisePropertyChanged("ContractObjectVersionGUID");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public BaseServiceType BaseMService
        {
            get
            {
                return this.baseMServiceField;
            }
            set
            {
                this.baseMServiceField = value;
                this.RaisePropertyChanged("BaseMService");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("HouseService", Order=2)]
        public exportCAChResultTypeCharterContractObjectHouseService[] HouseService
        {
            get
            {
                return this.houseServiceField;
            }
            set
            {
                this.houseServiceField = value;
                this.RaisePropertyChanged("HouseService");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("AddService", Order=3)]
        public exportCAChResultTypeCharterContractObjectAddService[] AddService
        {
            get
            {
                return this.addServiceField;
            }
            set
            {
                this.addServiceField = value;
                this.RaisePropertyChanged("AddService");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public exportCAChResultTypeCharterContractObjectExclusion Exclusion
        {
            get
            {
                return this.exclusionField;
            }
            set
            {
                this.exclusionField = value;
                this.RaisePropertyChanged("Exclusion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public StatusMKDType StatusObject
        {
            get
            {
                return this.statusObjectField;
            }
            set
            {
                this.statusObjectField = value;
                this.RaisePropertyChanged("StatusObject");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatusObjectSpecified
        {
            get
            {
                return this.statusObjectFieldSpecified;
            }
            set
            {
                this.statusObjectFieldSpecified = value;
                this.RaisePropertyChanged("StatusObjectSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool IsManagedByContract
        {
            get
            {
                return this.isManagedByContractField;
            }
            set
            {
                this.isManagedByContractField = value;
                this.RaisePropertyChanged("IsManagedByContract");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsManagedByContractSpecified
        {
            get
            {
                return this.isManagedByContractFieldSpecified;
            }
            set
            {
                this.isManagedByContractFieldSpecified = value;
                this.RaisePropertyChanged("IsManagedByContractSpecified");
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class exportCAChResultTypeCharterContractObjectHouseService : ContractServiceType
    {

        private BaseServiceType baseServiceField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BaseServiceType BaseService
        {
            get
            {
                return this.baseServiceField;
            }
            set
            {
                this.baseServiceField = value;
                this.RaisePropertyChanged("BaseService");
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class exportCAChResultTypeCharterContractObjectAddService : ContractServiceType
    {

        private BaseServiceType baseServiceField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BaseServiceType BaseService
        {
            get
            {
                return this.baseServiceField;
            }
            set
            {
                this.baseServiceField = value;
                this.RaisePropertyChanged("BaseService");
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class exportCAChResultTypeCharterCharterPaymentsInfo : CharterPaymentsInfoType
    {

        private string charterPaymentsInfoVersionGUIDField;

        private exportCAChResultTypeCharterCharterPaymentsInfoStatus statusField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CharterPaymentsInfoVersionGUID
        {
            get
            {
                return this.charterPaymentsInfoVersionGUIDField;
            }
            set
            {
                this.charterPaymentsInfoVersionGUIDField = value;
                this.RaisePropertyChanged("CharterPaymentsInfoVersionGUID");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public exportCAChResultTypeCharterCharterPaymentsInfoStatus Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
                this.RaisePropertyChanged("Status");
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class exportCAChResultTypeContract : ContractType
    {

        private exportCAChResultTypeContractTerminate terminateField;

        private ContractStatus contractStatusField;

        private string contractGUIDField;

        private string contractVersionGUIDField;

        private exportCAChResultTypeContractContractObject[] contractObjectField;

        private exportCAChResultTypeContractContractPaymentsInfo[] contractPaymentsInfoField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public exportCAChResultTypeContractTerminate Terminate
        {
            get
            {
                return this.terminateField;
            }
            set
            {
                this.terminateField = value;
                this.RaisePropertyChanged("Terminate");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ContractStatus ContractStatus
        {
            get
            {
                return this.contractStatusField;
            }
            set
            {
                this.contractStatusField = value;
                this.RaisePropertyChanged("ContractStatus");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ContractGUID
        {
            get
            {
                return this.contractGUIDField;
            }
            set
            {
                this.contractGUIDField = value;
                this.RaisePropertyChanged("ContractGUID");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ContractVersionGUID
        {
            get
            {
                return this.contractVersionGUIDField;
            }
            set
            {
                this.contractVersionGUIDField = value;
                this.RaisePropertyChanged("ContractVersionGUID");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ContractObject", Order=4)]
        public exportCAChResultTypeContractContractObject[] ContractObject
        {
            get
            {
                return this.contractObjectField;
            }
            set
            {
                this.contractObjectField = value;
                this.RaisePropertyChanged("ContractObject");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ContractPaymentsInfo", Order=5)]
        public exportCAChResultTypeContractContractPaymentsInfo[] ContractPaymentsInfo
        {
            get
            {
                return this.contractPaymentsInfoField;
            }
            set
            {
                this.contractPaymentsInfoField = value;
                this.RaisePropertyChanged("ContractPaymentsInfo");
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class exportCAChResultTypeContractTerminate : TerminateType
    {

        private nsiRef reasonRefField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public nsiRef ReasonRef
        {
            get
            {
                return this.reasonRefField;
            }
            set
            {
                this.reasonRefField = value;
                this.RaisePropertyChanged("ReasonRef");
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class exportCAChResultTypeContractContractObject : ManageObjectType
    {

        private string contractObjectVersionGUIDField;

        private BaseServiceType baseMServiceField;

        private exportCAChResultTypeContractContractObjectHouseService[] houseServiceField;

        private exportCAChResultTypeContractContractObjectAddService[] addServiceField;

        private exportCAChResultTypeContractContractObjectExclusion exclusionField;

        private StatusMKDType statusObjectField;

        private bool statusObjectFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractObjectVersionGUID
        {
            get
            {
                return this.contractObjectVersionGUIDField;
            }
            set
            {
                this.contractObjectVersionGUIDField = value;
                this.RaisePropertyChanged("ContractObjectVersionGUID");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public BaseServiceType BaseMService
        {
            get
            {
                return this.baseMServiceField;
            }
            set
            {
                this.baseMServiceField = value;
                this.RaisePropertyChanged("BaseMService");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("HouseService", Order=2)]
        public exportCAChResultTypeContractContractObjectHouseService[] HouseService
        {
            get
            {
                return this.houseServiceField;
            }
            set
            {
                this.houseServiceField = value;
                this.RaisePropertyChanged("HouseService");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("AddService", Order=3)]
        public exportCAChResultTypeContractContractObjectAddService[] AddService
        {
            get
            {
                return this.addServiceField;
            }
            set
            {
                this.addServiceField = value;
                this.RaisePropertyChanged("AddService");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public exportCAChResultTypeContractContractObjectExclusion Exclusion
        {
            get
            {
                return this.exclusionField;
            }
            set
            {
                this.exclusionField = value;
                this.RaisePropertyChanged("Exclusion");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public StatusMKDType StatusObject
        {
            get
            {
                return this.statusObjectField;
            }
            set
            {
                this.statusObjectField = value;
                this.RaisePropertyChanged("StatusObject");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StatusObjectSpecified
        {
            get
            {
                return this.statusObjectFieldSpecified;
            }
            set
            {
                this.statusObjectFieldSpecified = value;
                this.RaisePropertyChanged("StatusObjectSpecified");
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class exportCAChResultTypeContractContractObjectHouseService : ContractServiceType
    {

        private BaseServiceType baseServiceField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BaseServiceType BaseService
        {
            get
            {
                return this.baseServiceField;
            }
            set
            {
                this.baseServiceField = value;
                this.RaisePropertyChanged("BaseService");
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class exportCAChResultTypeContractContractObjectAddService : ContractServiceType
    {

        private BaseServiceType baseServiceField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BaseServiceType BaseService
        {
            get
            {
                return this.baseServiceField;
            }
            set
            {
                this.baseServiceField = value;
                this.RaisePropertyChanged("BaseService");
            }
        }
    }

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class exportCAChResultTypeContractContractPaymentsInfo : ContractPaymentsInfoType
    {

        private string contractPaymentsInfoVersionGUIDField;

        private exportCAChResultTypeContractContractPaymentsInfoStatus statusField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContractPaymentsInfoVersionGUID
        {
            get
            {
                return this.contractPaymentsInfoVersionGUIDField;
            }
            set
            {
                this.contractPaymentsInfoVersionGUIDField = value;
                this.RaisePropertyChanged("ContractPaymentsInfoVersionGUID");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public exportCAChResultTypeContractContractPaymentsInfoStatus Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
                this.RaisePropertyChanged("Status");
            }
        }
    }
}
