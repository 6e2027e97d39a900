namespace GisGkhApi.HouseManagementService
{
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class importContractRequestContractAnnulmentContract : AnnulmentType
    {
        private bool licenseRequestField;
        private bool licenseRequestFieldSpecified;
        private string contractVersionGUIDField;

        public importContractRequestContractAnnulmentContract()
        {
            this.licenseRequestField = true;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool LicenseRequest
        {
            get
            {
                return this.licenseRequestField;
            }
            set
            {
                this.licenseRequestField = value;
                this.RaisePropertyChanged("LicenseRequest");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LicenseRequestSpecified
        {
            get
            {
                return this.licenseRequestFieldSpecified;
            }
            set
            {
                this.licenseRequestFieldSpecified = value;
                this.RaisePropertyChanged("LicenseRequestSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
    }

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class importContractRequestContractApprovalContract : ApprovalType
    {
        private string contractVersionGUIDField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
    }

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class importContractRequestContractEditContract : ContractType
    {
        private bool licenseRequestField;
        private bool licenseRequestFieldSpecified;
        private importContractRequestContractEditContractContractObject[] contractObjectField;
        private string contractVersionGUIDField;

        public importContractRequestContractEditContract()
        {
            this.licenseRequestField = true;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool LicenseRequest
        {
            get
            {
                return this.licenseRequestField;
            }
            set
            {
                this.licenseRequestField = value;
                this.RaisePropertyChanged("LicenseRequest");
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LicenseRequestSpecified
        {
            get
            {
                return this.licenseRequestFieldSpecified;
            }
            set
            {
                this.licenseRequestFieldSpecified = value;
                this.RaisePropertyChanged("LicenseRequestSpecified");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ContractObject", Order=1)]
        public importContractRequestContractEditContractContractObject[] ContractObject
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

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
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
    }

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class importContractRequestContractEditContractContractObjectAdd : ManageObjectType
    {
        private BaseServiceType baseMServiceField;
        private importContractRequestContractEditContractContractObjectAddHouseService[] houseServiceField;
        private importContractRequestContractEditContractContractObjectAddAddService[] addServiceField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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

        [System.Xml.Serialization.XmlElementAttribute("HouseService", Order=1)]
        public importContractRequestContractEditContractContractObjectAddHouseService[] HouseService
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

        [System.Xml.Serialization.XmlElementAttribute("AddService", Order=2)]
        public importContractRequestContractEditContractContractObjectAddAddService[] AddService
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
    }

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class importContractRequestContractEditContractContractObjectAddHouseService : ContractServiceType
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

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class importContractRequestContractEditContractContractObjectAddAddService : ContractServiceType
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

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class importContractRequestContractEditContractContractObjectEdit : ManageObjectType
    {
        private string contractObjectVersionGUIDField;
        private BaseServiceType baseMServiceField;
        private importContractRequestContractEditContractContractObjectEditHouseService[] houseServiceField;
        private importContractRequestContractEditContractContractObjectEditAddService[] addServiceField;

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
        public importContractRequestContractEditContractContractObjectEditHouseService[] HouseService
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
        public importContractRequestContractEditContractContractObjectEditAddService[] AddService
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
    }

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class importContractRequestContractEditContractContractObjectEditHouseService : ContractServiceType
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

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class importContractRequestContractEditContractContractObjectEditAddService : ContractServiceType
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
}
