namespace GisGkhApi.HouseManagementService {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class exportHouseResultTypeApartmentHouseNonResidentialPremises : NonResidentialPremisesExportType {
        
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
