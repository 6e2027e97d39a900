namespace GisGkhApi.HouseManagementServiceAsync {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportHouseResultTypeApartmentHouseResidentialPremises : ResidentialPremisesExportType {
        
        private string premisesUniqueNumberField;
        
        private System.DateTime modificationDateField;
        
        private exportHouseResultTypeApartmentHouseResidentialPremisesLivingRoom[] livingRoomField;
        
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
        [System.Xml.Serialization.XmlElementAttribute("LivingRoom", Order=2)]
        public exportHouseResultTypeApartmentHouseResidentialPremisesLivingRoom[] LivingRoom {
            get {
                return this.livingRoomField;
            }
            set {
                this.livingRoomField = value;
                this.RaisePropertyChanged("LivingRoom");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportHouseResultTypeApartmentHouseResidentialPremisesLivingRoom : RoomExportType {
        
        private string livingRoomUniqueNumberField;
        
        private System.DateTime modificationDateField;
        
        private string livingRoomGUIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string LivingRoomUniqueNumber {
            get {
                return this.livingRoomUniqueNumberField;
            }
            set {
                this.livingRoomUniqueNumberField = value;
                this.RaisePropertyChanged("LivingRoomUniqueNumber");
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
        public string LivingRoomGUID {
            get {
                return this.livingRoomGUIDField;
            }
            set {
                this.livingRoomGUIDField = value;
                this.RaisePropertyChanged("LivingRoomGUID");
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class RoomExportType : GKN_EGRP_KeyType {
        
        private string roomNumberField;
        
        private decimal squareField;
        
        private bool squareFieldSpecified;
        
        private string floorField;
        
        private OGFData[] oGFDataField;
        
        private System.DateTime terminationDateField;
        
        private bool terminationDateFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string RoomNumber {
            get {
                return this.roomNumberField;
            }
            set {
                this.roomNumberField = value;
                this.RaisePropertyChanged("RoomNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal Square {
            get {
                return this.squareField;
            }
            set {
                this.squareField = value;
                this.RaisePropertyChanged("Square");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SquareSpecified {
            get {
                return this.squareFieldSpecified;
            }
            set {
                this.squareFieldSpecified = value;
                this.RaisePropertyChanged("SquareSpecified");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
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
        [System.Xml.Serialization.XmlElementAttribute("OGFData", Order=3)]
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
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class RoomUpdateOMSType : GKN_EGRP_KeyType {
        
        private string roomNumberField;
        
        private decimal squareField;

        private bool squareFieldSpecified;

        private OGFData[] oGFDataField;

        private System.DateTime terminationDateField;

        private bool terminationDateFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string RoomNumber {
            get {
                return this.roomNumberField;
            }
            set {
                this.roomNumberField = value;
                this.RaisePropertyChanged("RoomNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal Square {
            get {
                return this.squareField;
            }
            set {
                this.squareField = value;
                this.RaisePropertyChanged("Square");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SquareSpecified {
            get {
                return this.squareFieldSpecified;
            }
            set {
                this.squareFieldSpecified = value;
                this.RaisePropertyChanged("SquareSpecified");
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
    public partial class RoomUpdateUOType : GKN_EGRP_KeyType {
        
        private string roomNumberField;
        
        private decimal squareField;
        
        private bool squareFieldSpecified;
        
        private OGFData[] oGFDataField;
        
        private System.DateTime terminationDateField;
        
        private bool terminationDateFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string RoomNumber {
            get {
                return this.roomNumberField;
            }
            set {
                this.roomNumberField = value;
                this.RaisePropertyChanged("RoomNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal Square {
            get {
                return this.squareField;
            }
            set {
                this.squareField = value;
                this.RaisePropertyChanged("Square");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SquareSpecified {
            get {
                return this.squareFieldSpecified;
            }
            set {
                this.squareFieldSpecified = value;
                this.RaisePropertyChanged("SquareSpecified");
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
    public partial class RoomOMSType : GKN_EGRP_KeyType {
        
        private string roomNumberField;
        
        private decimal squareField;
        
        private OGFData[] oGFDataField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string RoomNumber {
            get {
                return this.roomNumberField;
            }
            set {
                this.roomNumberField = value;
                this.RaisePropertyChanged("RoomNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal Square {
            get {
                return this.squareField;
            }
            set {
                this.squareField = value;
                this.RaisePropertyChanged("Square");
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
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class RoomUOType : GKN_EGRP_KeyType {
        
        private string roomNumberField;
        
        private decimal squareField;
        
        private OGFData[] oGFDataField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string RoomNumber {
            get {
                return this.roomNumberField;
            }
            set {
                this.roomNumberField = value;
                this.RaisePropertyChanged("RoomNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal Square {
            get {
                return this.squareField;
            }
            set {
                this.squareField = value;
                this.RaisePropertyChanged("Square");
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
    }
}
