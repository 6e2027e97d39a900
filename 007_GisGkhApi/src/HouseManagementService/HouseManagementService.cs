namespace GisGkhApi.HouseManagementService {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class ResidentialPremisesUpdateOMSType : PremisesBasicUpdateOMSType {
        
        private object itemField;
        
        private string fIASChildHouseGuidField;
        
        private nsiRef premisesCharacteristicField;
        
        private object item1Field;
        
        private decimal totalAreaField;
        
        private bool totalAreaFieldSpecified;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("GrossArea", typeof(decimal), Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("NoGrossArea", typeof(bool), Order=3)]
        public object Item1 {
            get {
                return this.item1Field;
            }
            set {
                this.item1Field = value;
                this.RaisePropertyChanged("Item1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal TotalArea {
            get {
                return this.totalAreaField;
            }
            set {
                this.totalAreaField = value;
                this.RaisePropertyChanged("TotalArea");
            }
        }
        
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NonResidentialPremisesUpdateUOType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResidentialPremisesUpdateUOType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class PremisesBasicUpdateUOType : GKN_EGRP_KeyType {
        
        private string premisesNumField;

        private OGFData[] oGFDataField;

        private System.DateTime terminationDateField;
        
        private bool terminationDateFieldSpecified;
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class NonResidentialPremisesUpdateUOType : PremisesBasicUpdateUOType {
        
        private string fIASChildHouseGuidField;
        
        private decimal totalAreaField;
        
        private bool totalAreaFieldSpecified;
        
        private bool isCommonPropertyField;
        
        private bool isCommonPropertyFieldSpecified;
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class ResidentialPremisesUpdateUOType : PremisesBasicUpdateUOType {
        
        private object itemField;
        
        private string fIASChildHouseGuidField;
        
        private nsiRef premisesCharacteristicField;
        
        private decimal totalAreaField;
        
        private bool totalAreaFieldSpecified;
        
        private object item1Field;
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NonResidentialPremisesOMSType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResidentialPremisesOMSType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class PremisesBasicOMSType : GKN_EGRP_KeyType {
        
        private string premisesNumField;
        
        private OGFData[] oGFDataField;
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class NonResidentialPremisesOMSType : PremisesBasicOMSType {
        
        private string fIASChildHouseGuidField;
        
        private decimal totalAreaField;
        
        private bool isCommonPropertyField;
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class ResidentialPremisesOMSType : PremisesBasicOMSType {
        
        private object itemField;
        
        private string fIASChildHouseGuidField;
        
        private nsiRef premisesCharacteristicField;
        
        private decimal totalAreaField;
        
        private object item1Field;
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NonResidentialPremisesUOType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResidentialPremisesUOType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class PremisesBasicUOType : GKN_EGRP_KeyType {
        
        private string premisesNumField;
        
        private OGFData[] oGFDataField;
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class NonResidentialPremisesUOType : PremisesBasicUOType {
        
        private string fIASChildHouseGuidField;
        
        private decimal totalAreaField;
        
        private bool isCommonPropertyField;
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class ResidentialPremisesUOType : PremisesBasicUOType {
        
        private object itemField;
        
        private string fIASChildHouseGuidField;
        
        private nsiRef premisesCharacteristicField;
        
        private decimal totalAreaField;
        
        private object item1Field;
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class BlockUpdateOMSType : GKN_EGRP_KeyType {
        
        private string blockNumField;
        
        private nsiRef premisesCharacteristicField;

        private decimal totalAreaField;

        private object itemField;

        private System.DateTime terminationDateField;
        
        private bool terminationDateFieldSpecified;
        
        private OGFData[] oGFDataField;
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class BlockUpdateUOType : GKN_EGRP_KeyType {
        
        private string blockNumField;
        
        private nsiRef premisesCharacteristicField;
        
        private decimal totalAreaField;
        
        private bool totalAreaFieldSpecified;
        
        private object itemField;
        
        private System.DateTime terminationDateField;
        
        private bool terminationDateFieldSpecified;
        
        private OGFData[] oGFDataField;
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class BlockOMSType : GKN_EGRP_KeyType {
        
        private string blockNumField;
        
        private nsiRef premisesCharacteristicField;
        
        private decimal totalAreaField;
        
        private object itemField;
        
        private OGFData[] oGFDataField;
        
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
}
