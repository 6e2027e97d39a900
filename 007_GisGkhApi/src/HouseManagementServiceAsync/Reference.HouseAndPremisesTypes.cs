namespace GisGkhApi.HouseManagementServiceAsync {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class HouseBasicUpdateUOType : GKN_EGRP_KeyType {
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class HouseBasicUOType : GKN_EGRP_KeyType {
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ResidentialPremisesExportType : PremisesBasicExportType {
        private object item1Field;

        private string fIASChildHouseGuidField;

        private nsiRef premisesCharacteristicField;

        private decimal totalAreaField;

        private bool totalAreaFieldSpecified;

        private object item2Field;

       /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("EntranceNum", typeof(string), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("HasNoEntrance", typeof(bool), Order=0)]
        public object Item1 {
            get {
                return this.item1Field;
            }
            set {
                this.item1Field = value;
                this.RaisePropertyChanged("Item1");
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
        public object Item2 {
            get {
                return this.item2Field;
            }
            set {
                this.item2Field = value;
                this.RaisePropertyChanged("Item2");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NonResidentialPremisesExportType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResidentialPremisesExportType))]
    public partial class PremisesBasicExportType : OGFExportStatusType {
        private string premisesNumField;
        
        private string floorField;
        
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
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Floor {
            get {
                return this.floorField;
            }
            set {
                this.floorField = value;
                this.RaisePropertyChanged("Floor");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OGFData", Order=2)]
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
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=3)]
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PremisesBasicExportType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NonResidentialPremisesExportType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResidentialPremisesExportType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BlockExportType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HouseBasicExportType))]
    public partial class OGFExportStatusType : GKN_EGRP_KeyExportType {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(OGFExportStatusType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PremisesBasicExportType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(NonResidentialPremisesExportType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResidentialPremisesExportType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BlockExportType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HouseBasicExportType))]
    public partial class GKN_EGRP_KeyExportType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private object itemField;
        
        private ItemChoiceType2 itemElementNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CadastralNumber", typeof(string), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("No_RSO_GKN_EGRP_Data", typeof(bool), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("No_RSO_GKN_EGRP_Registered", typeof(bool), Order=0)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType2 ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
                this.RaisePropertyChanged("ItemElementName");
            }
        }
        
        /// <remarks/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class BlockExportType : OGFExportStatusType {
        
        private string blockNumField;
        
        private nsiRef premisesCharacteristicField;
        
        private decimal totalAreaField;
        
        private bool totalAreaFieldSpecified;
        
        private object item1Field;
        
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
        public object Item1 {
            get {
                return this.item1Field;
            }
            set {
                this.item1Field = value;
                this.RaisePropertyChanged("Item1");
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class HouseBasicExportType : OGFExportStatusType {
        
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class NonResidentialPremisesExportType : PremisesBasicExportType {
        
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
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportHouseResultTypeApartmentHouseLift : LiftExportType {
        
        private System.DateTime modificationDateField;
        
        private string liftGUIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime ModificationDate {
            get {
                return this.modificationDateField;
            }
            set {
                this.modificationDateField = value;
                this.RaisePropertyChanged("ModificationDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string LiftGUID {
            get {
                return this.liftGUIDField;
            }
            set {
                this.liftGUIDField = value;
                this.RaisePropertyChanged("LiftGUID");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class LiftExportType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string entranceNumField;
        
        private string fIASChildHouseGuidField;
        
        private string factoryNumField;
        
        private nsiRef typeField;
        
        private string operatingLimitField;
        
        private OGFData[] oGFDataField;
        
        private System.DateTime terminationDateField;
        
        private bool terminationDateFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string EntranceNum {
            get {
                return this.entranceNumField;
            }
            set {
                this.entranceNumField = value;
                this.RaisePropertyChanged("EntranceNum");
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
        public string FactoryNum {
            get {
                return this.factoryNumField;
            }
            set {
                this.factoryNumField = value;
                this.RaisePropertyChanged("FactoryNum");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public nsiRef Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
                this.RaisePropertyChanged("Type");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer", Order=4)]
        public string OperatingLimit {
            get {
                return this.operatingLimitField;
            }
            set {
                this.operatingLimitField = value;
                this.RaisePropertyChanged("OperatingLimit");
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=6)]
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
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <remarks/>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportHouseResultTypeApartmentHouseNonResidentialPremises : NonResidentialPremisesExportType {
        
        private string premisesUniqueNumberField;
        
        private System.DateTime modificationDateField;
        
        private string premisesGUIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PremisesUniqueNumber {
            get {
                return this.premisesUniqueNumberField;
            }
            set {
                this.premisesUniqueNumberField = value;
                this.RaisePropertyChanged("PremisesUniqueNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime ModificationDate {
            get {
                return this.modificationDateField;
            }
            set {
                this.modificationDateField = value;
                this.RaisePropertyChanged("ModificationDate");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string PremisesGUID {
            get {
                return this.premisesGUIDField;
            }
            set {
                this.premisesGUIDField = value;
                this.RaisePropertyChanged("PremisesGUID");
            }
        }
    }
}
