namespace GisGkhApi.NsiService {
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/")]
    public class ImportCapitalRepairWorkType {
        
        private string transportGUIDField;
        
        private string elementGuidField;
        
        private string serviceNameField;
        
        private nsiRef workGroupRefField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)]
        public string TransportGUID {
            get {
                return this.transportGUIDField;
            }
            set {
                this.transportGUIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ElementGuid {
            get {
                return this.elementGuidField;
            }
            set {
                this.elementGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ServiceName {
            get {
                return this.serviceNameField;
            }
            set {
                this.serviceNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public nsiRef WorkGroupRef {
            get {
                return this.workGroupRefField;
            }
            set {
                this.workGroupRefField = value;
            }
        }
    }
}
