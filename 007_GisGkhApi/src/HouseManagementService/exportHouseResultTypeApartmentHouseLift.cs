namespace GisGkhApi.HouseManagementService {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class exportHouseResultTypeApartmentHouseLift : LiftExportType {
        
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
}
