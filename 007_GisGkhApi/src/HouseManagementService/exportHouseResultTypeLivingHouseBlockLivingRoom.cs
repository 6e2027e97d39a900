namespace GisGkhApi.HouseManagementService {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class exportHouseResultTypeLivingHouseBlockLivingRoom : RoomExportType {
        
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
}
