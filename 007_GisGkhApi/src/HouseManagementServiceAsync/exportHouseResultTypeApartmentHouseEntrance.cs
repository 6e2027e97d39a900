namespace GisGkhApi.HouseManagementServiceAsync {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportHouseResultTypeApartmentHouseEntrance : EntranceExportType {
        
        private System.DateTime modificationDateField;
        
        private string entranceGUIDField;
        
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
        public string EntranceGUID {
            get {
                return this.entranceGUIDField;
            }
            set {
                this.entranceGUIDField = value;
                this.RaisePropertyChanged("EntranceGUID");
            }
        }
    }
}
