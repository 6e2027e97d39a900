namespace GisGkhApi.HouseManagementService {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class exportHouseResultTypeLivingHouseBlock : BlockExportType {
        
        private string blockUniqueNumberField;
        
        private System.DateTime modificationDateField;
        
        private string blockGUIDField;
        
        private exportHouseResultTypeLivingHouseBlockLivingRoom[] livingRoomField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string BlockUniqueNumber {
            get {
                return this.blockUniqueNumberField;
            }
            set {
                this.blockUniqueNumberField = value;
                this.RaisePropertyChanged("BlockUniqueNumber");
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
        public string BlockGUID {
            get {
                return this.blockGUIDField;
            }
            set {
                this.blockGUIDField = value;
                this.RaisePropertyChanged("BlockGUID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LivingRoom", Order=3)]
        public exportHouseResultTypeLivingHouseBlockLivingRoom[] LivingRoom {
            get {
                return this.livingRoomField;
            }
            set {
                this.livingRoomField = value;
                this.RaisePropertyChanged("LivingRoom");
            }
        }
    }
}
