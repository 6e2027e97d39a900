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
    public partial class importCharterRequest : BaseType {
        
        private string transportGUIDField;

        private object itemField;

        private string versionField;

        public importCharterRequest() {
            this.versionField = "10.0.1.1";
        }
        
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
        
        /// <remarks/>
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestAnnulmentCharter : AnnulmentType {
        
        private string charterVersionGUIDField;

        /// <remarks/>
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestEditCharter : CharterType {
        
        private importCharterRequestEditCharterContractObject[] contractObjectField;

        private string charterVersionGUIDField;

        /// <remarks/>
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
        
        /// <remarks/>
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestEditCharterContractObjectAdd : ManageObjectType {
        
        private BaseServiceCharterType baseMServiceField;

        private importCharterRequestEditCharterContractObjectAddHouseService[] houseServiceField;

        private importCharterRequestEditCharterContractObjectAddAddService[] addServiceField;

        /// <remarks/>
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
        
        /// <remarks/>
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
        
        /// <remarks/>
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestEditCharterContractObjectAddHouseService : ContractServiceType {
        
        private BaseServiceCharterType baseServiceCharterField;

        /// <remarks/>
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestEditCharterContractObjectAddAddService : ContractServiceType {
        
        private BaseServiceCharterType baseServiceCharterField;

        /// <remarks/>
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

    /// <remarks/>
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
        public BaseServiceCharterType BaseMService {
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
        public importCharterRequestEditCharterContractObjectEditHouseService[] HouseService {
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestEditCharterContractObjectEditHouseService : ContractServiceType {
        
        private BaseServiceCharterType baseServiceCharterField;

        /// <remarks/>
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importCharterRequestEditCharterContractObjectEditAddService : ContractServiceType {
        
        private BaseServiceCharterType baseServiceCharterField;

        /// <remarks/>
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
