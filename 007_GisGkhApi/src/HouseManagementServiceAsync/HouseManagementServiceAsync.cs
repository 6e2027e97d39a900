#pragma warning disable 1591

namespace GisGkhApi.HouseManagementServiceAsync {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlInclude(typeof(NonResidentialPremisesUpdateUOType))]
    [System.Xml.Serialization.XmlInclude(typeof(ResidentialPremisesUpdateUOType))]
    public partial class PremisesBasicUpdateUOType : GKN_EGRP_KeyType {
        
        private string premisesNumField;
        
        private OGFData[] oGFDataField;
        
        private System.DateTime terminationDateField;
        
        private bool terminationDateFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PremisesNum {
            get {
                return this.premisesNumField;
            }
            set {
                this.premisesNumField = value;
                this.RaisePropertyChanged("PremisesNum");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OGFData", Order=1)]
        public OGFData[] OGFData {
            get {
                return this.oGFDataField;
            }
            set {
                this.oGFDataField = value;
                this.RaisePropertyChanged("OGFData");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=2)]
        public System.DateTime TerminationDate {
            get {
                return this.terminationDateField;
            }
            set {
                this.terminationDateField = value;
                this.RaisePropertyChanged("TerminationDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TerminationDateSpecified {
            get {
                return this.terminationDateFieldSpecified;
            }
            set {
                this.terminationDateFieldSpecified = value;
                this.RaisePropertyChanged("TerminationDateSpecified");
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class NonResidentialPremisesUpdateUOType : PremisesBasicUpdateUOType {
        
        private string fIASChildHouseGuidField;
        
        private decimal totalAreaField;
        
        private bool totalAreaFieldSpecified;
        
        private bool isCommonPropertyField;
        
        private bool isCommonPropertyFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string FIASChildHouseGuid {
            get {
                return this.fIASChildHouseGuidField;
            }
            set {
                this.fIASChildHouseGuidField = value;
                this.RaisePropertyChanged("FIASChildHouseGuid");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal TotalArea {
            get {
                return this.totalAreaField;
            }
            set {
                this.totalAreaField = value;
                this.RaisePropertyChanged("TotalArea");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalAreaSpecified {
            get {
                return this.totalAreaFieldSpecified;
            }
            set {
                this.totalAreaFieldSpecified = value;
                this.RaisePropertyChanged("TotalAreaSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool IsCommonProperty {
            get {
                return this.isCommonPropertyField;
            }
            set {
                this.isCommonPropertyField = value;
                this.RaisePropertyChanged("IsCommonProperty");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsCommonPropertySpecified {
            get {
                return this.isCommonPropertyFieldSpecified;
            }
            set {
                this.isCommonPropertyFieldSpecified = value;
                this.RaisePropertyChanged("IsCommonPropertySpecified");
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ResidentialPremisesUpdateUOType : PremisesBasicUpdateUOType {
        
        private object itemField;
        
        private string fIASChildHouseGuidField;
        
        private nsiRef premisesCharacteristicField;
        
        private decimal totalAreaField;
        
        private bool totalAreaFieldSpecified;
        
        private object item1Field;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("EntranceNum", typeof(string), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("HasNoEntrance", typeof(bool), Order=0)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string FIASChildHouseGuid {
            get {
                return this.fIASChildHouseGuidField;
            }
            set {
                this.fIASChildHouseGuidField = value;
                this.RaisePropertyChanged("FIASChildHouseGuid");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public nsiRef PremisesCharacteristic {
            get {
                return this.premisesCharacteristicField;
            }
            set {
                this.premisesCharacteristicField = value;
                this.RaisePropertyChanged("PremisesCharacteristic");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal TotalArea {
            get {
                return this.totalAreaField;
            }
            set {
                this.totalAreaField = value;
                this.RaisePropertyChanged("TotalArea");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalAreaSpecified {
            get {
                return this.totalAreaFieldSpecified;
            }
            set {
                this.totalAreaFieldSpecified = value;
                this.RaisePropertyChanged("TotalAreaSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GrossArea", typeof(decimal), Order=4)]
        [System.Xml.Serialization.XmlElementAttribute("NoGrossArea", typeof(bool), Order=4)]
        public object Item1 {
            get {
                return this.item1Field;
            }
            set {
                this.item1Field = value;
                this.RaisePropertyChanged("Item1");
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlInclude(typeof(NonResidentialPremisesOMSType))]
    [System.Xml.Serialization.XmlInclude(typeof(ResidentialPremisesOMSType))]
    public partial class PremisesBasicOMSType : GKN_EGRP_KeyType {
        
        private string premisesNumField;
        
        private OGFData[] oGFDataField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PremisesNum {
            get {
                return this.premisesNumField;
            }
            set {
                this.premisesNumField = value;
                this.RaisePropertyChanged("PremisesNum");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OGFData", Order=1)]
        public OGFData[] OGFData {
            get {
                return this.oGFDataField;
            }
            set {
                this.oGFDataField = value;
                this.RaisePropertyChanged("OGFData");
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class NonResidentialPremisesOMSType : PremisesBasicOMSType {
        
        private string fIASChildHouseGuidField;
        
        private decimal totalAreaField;
        
        private bool isCommonPropertyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string FIASChildHouseGuid {
            get {
                return this.fIASChildHouseGuidField;
            }
            set {
                this.fIASChildHouseGuidField = value;
                this.RaisePropertyChanged("FIASChildHouseGuid");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal TotalArea {
            get {
                return this.totalAreaField;
            }
            set {
                this.totalAreaField = value;
                this.RaisePropertyChanged("TotalArea");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool IsCommonProperty {
            get {
                return this.isCommonPropertyField;
            }
            set {
                this.isCommonPropertyField = value;
                this.RaisePropertyChanged("IsCommonProperty");
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ResidentialPremisesOMSType : PremisesBasicOMSType {
        
        private object itemField;
        
        private string fIASChildHouseGuidField;
        
        private nsiRef premisesCharacteristicField;
        
        private decimal totalAreaField;
        
        private object item1Field;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("EntranceNum", typeof(string), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("HasNoEntrance", typeof(bool), Order=0)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string FIASChildHouseGuid {
            get {
                return this.fIASChildHouseGuidField;
            }
            set {
                this.fIASChildHouseGuidField = value;
                this.RaisePropertyChanged("FIASChildHouseGuid");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public nsiRef PremisesCharacteristic {
            get {
                return this.premisesCharacteristicField;
            }
            set {
                this.premisesCharacteristicField = value;
                this.RaisePropertyChanged("PremisesCharacteristic");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal TotalArea {
            get {
                return this.totalAreaField;
            }
            set {
                this.totalAreaField = value;
                this.RaisePropertyChanged("TotalArea");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GrossArea", typeof(decimal), Order=4)]
        [System.Xml.Serialization.XmlElementAttribute("NoGrossArea", typeof(bool), Order=4)]
        public object Item1 {
            get {
                return this.item1Field;
            }
            set {
                this.item1Field = value;
                this.RaisePropertyChanged("Item1");
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlInclude(typeof(NonResidentialPremisesUOType))]
    [System.Xml.Serialization.XmlInclude(typeof(ResidentialPremisesUOType))]
    public partial class PremisesBasicUOType : GKN_EGRP_KeyType {
        
        private string premisesNumField;
        
        private OGFData[] oGFDataField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PremisesNum {
            get {
                return this.premisesNumField;
            }
            set {
                this.premisesNumField = value;
                this.RaisePropertyChanged("PremisesNum");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OGFData", Order=1)]
        public OGFData[] OGFData {
            get {
                return this.oGFDataField;
            }
            set {
                this.oGFDataField = value;
                this.RaisePropertyChanged("OGFData");
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class NonResidentialPremisesUOType : PremisesBasicUOType {
        
        private string fIASChildHouseGuidField;
        
        private decimal totalAreaField;
        
        private bool isCommonPropertyField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string FIASChildHouseGuid {
            get {
                return this.fIASChildHouseGuidField;
            }
            set {
                this.fIASChildHouseGuidField = value;
                this.RaisePropertyChanged("FIASChildHouseGuid");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal TotalArea {
            get {
                return this.totalAreaField;
            }
            set {
                this.totalAreaField = value;
                this.RaisePropertyChanged("TotalArea");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool IsCommonProperty {
            get {
                return this.isCommonPropertyField;
            }
            set {
                this.isCommonPropertyField = value;
                this.RaisePropertyChanged("IsCommonProperty");
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ResidentialPremisesUOType : PremisesBasicUOType {
        
        private object itemField;
        
        private string fIASChildHouseGuidField;
        
        private nsiRef premisesCharacteristicField;
        
        private decimal totalAreaField;
        
        private object item1Field;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("EntranceNum", typeof(string), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("HasNoEntrance", typeof(bool), Order=0)]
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string FIASChildHouseGuid {
            get {
                return this.fIASChildHouseGuidField;
            }
            set {
                this.fIASChildHouseGuidField = value;
                this.RaisePropertyChanged("FIASChildHouseGuid");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public nsiRef PremisesCharacteristic {
            get {
                return this.premisesCharacteristicField;
            }
            set {
                this.premisesCharacteristicField = value;
                this.RaisePropertyChanged("PremisesCharacteristic");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal TotalArea {
            get {
                return this.totalAreaField;
            }
            set {
                this.totalAreaField = value;
                this.RaisePropertyChanged("TotalArea");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GrossArea", typeof(decimal), Order=4)]
        [System.Xml.Serialization.XmlElementAttribute("NoGrossArea", typeof(bool), Order=4)]
        public object Item1 {
            get {
                return this.item1Field;
            }
            set {
                this.item1Field = value;
                this.RaisePropertyChanged("Item1");
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class BlockUpdateOMSType : GKN_EGRP_KeyType {
        
        private string blockNumField;
        
        private nsiRef premisesCharacteristicField;
        
        private decimal totalAreaField;
        
        private object itemField;
        
        private System.DateTime terminationDateField;
        
        private bool terminationDateFieldSpecified;
        
        private OGFData[] oGFDataField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string BlockNum {
            get {
                return this.blockNumField;
            }
            set {
                this.blockNumField = value;
                this.RaisePropertyChanged("BlockNum");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public nsiRef PremisesCharacteristic {
            get {
                return this.premisesCharacteristicField;
            }
            set {
                this.premisesCharacteristicField = value;
                this.RaisePropertyChanged("PremisesCharacteristic");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal TotalArea {
            get {
                return this.totalAreaField;
            }
            set {
                this.totalAreaField = value;
                this.RaisePropertyChanged("TotalArea");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GrossArea", typeof(decimal), Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("NoGrossArea", typeof(bool), Order=3)]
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
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=4)]
        public System.DateTime TerminationDate {
            get {
                return this.terminationDateField;
            }
            set {
                this.terminationDateField = value;
                this.RaisePropertyChanged("TerminationDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TerminationDateSpecified {
            get {
                return this.terminationDateFieldSpecified;
            }
            set {
                this.terminationDateFieldSpecified = value;
                this.RaisePropertyChanged("TerminationDateSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OGFData", Order=5)]
        public OGFData[] OGFData {
            get {
                return this.oGFDataField;
            }
            set {
                this.oGFDataField = value;
                this.RaisePropertyChanged("OGFData");
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class BlockUpdateUOType : GKN_EGRP_KeyType {
        
        private string blockNumField;
        
        private nsiRef premisesCharacteristicField;
        
        private decimal totalAreaField;
        
        private bool totalAreaFieldSpecified;
        
        private object itemField;
        
        private System.DateTime terminationDateField;
        
        private bool terminationDateFieldSpecified;
        
        private OGFData[] oGFDataField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string BlockNum {
            get {
                return this.blockNumField;
            }
            set {
                this.blockNumField = value;
                this.RaisePropertyChanged("BlockNum");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public nsiRef PremisesCharacteristic {
            get {
                return this.premisesCharacteristicField;
            }
            set {
                this.premisesCharacteristicField = value;
                this.RaisePropertyChanged("PremisesCharacteristic");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal TotalArea {
            get {
                return this.totalAreaField;
            }
            set {
                this.totalAreaField = value;
                this.RaisePropertyChanged("TotalArea");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalAreaSpecified {
            get {
                return this.totalAreaFieldSpecified;
            }
            set {
                this.totalAreaFieldSpecified = value;
                this.RaisePropertyChanged("TotalAreaSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GrossArea", typeof(decimal), Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("NoGrossArea", typeof(bool), Order=3)]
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
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=4)]
        public System.DateTime TerminationDate {
            get {
                return this.terminationDateField;
            }
            set {
                this.terminationDateField = value;
                this.RaisePropertyChanged("TerminationDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TerminationDateSpecified {
            get {
                return this.terminationDateFieldSpecified;
            }
            set {
                this.terminationDateFieldSpecified = value;
                this.RaisePropertyChanged("TerminationDateSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OGFData", Order=5)]
        public OGFData[] OGFData {
            get {
                return this.oGFDataField;
            }
            set {
                this.oGFDataField = value;
                this.RaisePropertyChanged("OGFData");
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class BlockOMSType : GKN_EGRP_KeyType {
        
        private string blockNumField;
        
        private nsiRef premisesCharacteristicField;
        
        private decimal totalAreaField;
        
        private object itemField;
        
        private OGFData[] oGFDataField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string BlockNum {
            get {
                return this.blockNumField;
            }
            set {
                this.blockNumField = value;
                this.RaisePropertyChanged("BlockNum");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public nsiRef PremisesCharacteristic {
            get {
                return this.premisesCharacteristicField;
            }
            set {
                this.premisesCharacteristicField = value;
                this.RaisePropertyChanged("PremisesCharacteristic");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal TotalArea {
            get {
                return this.totalAreaField;
            }
            set {
                this.totalAreaField = value;
                this.RaisePropertyChanged("TotalArea");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GrossArea", typeof(decimal), Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("NoGrossArea", typeof(bool), Order=3)]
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
        [System.Xml.Serialization.XmlElementAttribute("OGFData", Order=4)]
        public OGFData[] OGFData {
            get {
                return this.oGFDataField;
            }
            set {
                this.oGFDataField = value;
                this.RaisePropertyChanged("OGFData");
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class BlockUOType : GKN_EGRP_KeyType {
        
        private string blockNumField;
        
        private nsiRef premisesCharacteristicField;
        
        private decimal totalAreaField;
        
        private object itemField;
        
        private OGFData[] oGFDataField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string BlockNum {
            get {
                return this.blockNumField;
            }
            set {
                this.blockNumField = value;
                this.RaisePropertyChanged("BlockNum");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public nsiRef PremisesCharacteristic {
            get {
                return this.premisesCharacteristicField;
            }
            set {
                this.premisesCharacteristicField = value;
                this.RaisePropertyChanged("PremisesCharacteristic");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal TotalArea {
            get {
                return this.totalAreaField;
            }
            set {
                this.totalAreaField = value;
                this.RaisePropertyChanged("TotalArea");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GrossArea", typeof(decimal), Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("NoGrossArea", typeof(bool), Order=3)]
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
        [System.Xml.Serialization.XmlElementAttribute("OGFData", Order=4)]
        public OGFData[] OGFData {
            get {
                return this.oGFDataField;
            }
            set {
                this.oGFDataField = value;
                this.RaisePropertyChanged("OGFData");
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class HouseBasicUpdateOMSType : GKN_EGRP_KeyType {
        
        private string fIASHouseGuidField;
        
        private decimal totalSquareField;
        
        private bool totalSquareFieldSpecified;
        
        private nsiRef stateField;
        
        private short usedYearField;
        
        private bool usedYearFieldSpecified;
        
        private string floorCountField;
        
        private OKTMORefType oKTMOField;
        
        private nsiRef olsonTZField;
        
        private bool culturalHeritageField;
        
        private bool culturalHeritageFieldSpecified;
        
        private OGFData[] oGFDataField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string FIASHouseGuid {
            get {
                return this.fIASHouseGuidField;
            }
            set {
                this.fIASHouseGuidField = value;
                this.RaisePropertyChanged("FIASHouseGuid");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal TotalSquare {
            get {
                return this.totalSquareField;
            }
            set {
                this.totalSquareField = value;
                this.RaisePropertyChanged("TotalSquare");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalSquareSpecified {
            get {
                return this.totalSquareFieldSpecified;
            }
            set {
                this.totalSquareFieldSpecified = value;
                this.RaisePropertyChanged("TotalSquareSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public nsiRef State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
                this.RaisePropertyChanged("State");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public short UsedYear {
            get {
                return this.usedYearField;
            }
            set {
                this.usedYearField = value;
                this.RaisePropertyChanged("UsedYear");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UsedYearSpecified {
            get {
                return this.usedYearFieldSpecified;
            }
            set {
                this.usedYearFieldSpecified = value;
                this.RaisePropertyChanged("UsedYearSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string FloorCount {
            get {
                return this.floorCountField;
            }
            set {
                this.floorCountField = value;
                this.RaisePropertyChanged("FloorCount");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public OKTMORefType OKTMO {
            get {
                return this.oKTMOField;
            }
            set {
                this.oKTMOField = value;
                this.RaisePropertyChanged("OKTMO");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public nsiRef OlsonTZ {
            get {
                return this.olsonTZField;
            }
            set {
                this.olsonTZField = value;
                this.RaisePropertyChanged("OlsonTZ");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool CulturalHeritage {
            get {
                return this.culturalHeritageField;
            }
            set {
                this.culturalHeritageField = value;
                this.RaisePropertyChanged("CulturalHeritage");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CulturalHeritageSpecified {
            get {
                return this.culturalHeritageFieldSpecified;
            }
            set {
                this.culturalHeritageFieldSpecified = value;
                this.RaisePropertyChanged("CulturalHeritageSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OGFData", Order=8)]
        public OGFData[] OGFData {
            get {
                return this.oGFDataField;
            }
            set {
                this.oGFDataField = value;
                this.RaisePropertyChanged("OGFData");
            }
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public partial class OKTMORefType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string codeField;
        
        private string nameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
                this.RaisePropertyChanged("code");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("name");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
