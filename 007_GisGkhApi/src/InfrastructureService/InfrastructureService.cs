namespace GisGkhApi.InfrastructureService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public class CommonResultType {
        
        private string gUIDField;
        
        private string transportGUIDField;
        
        private object[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string GUID {
            get {
                return this.gUIDField;
            }
            set {
                this.gUIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string TransportGUID {
            get {
                return this.transportGUIDField;
            }
            set {
                this.transportGUIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Error", typeof(CommonResultTypeError), Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("UniqueNumber", typeof(string), Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("UpdateDate", typeof(System.DateTime), Order=2)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
    public class ErrorMessageType {
        
        private string errorCodeField;
        
        private string descriptionField;
        
        private string stackTraceField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ErrorCode {
            get {
                return this.errorCodeField;
            }
            set {
                this.errorCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string StackTrace {
            get {
                return this.stackTraceField;
            }
            set {
                this.stackTraceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/infrastructure/")]
    public class ResourceType {
        
        private nsiRef municipalResourceField;
        
        private decimal totalLoadField;
        
        private bool totalLoadFieldSpecified;
        
        private decimal industrialLoadField;
        
        private bool industrialLoadFieldSpecified;
        
        private decimal socialLoadField;
        
        private bool socialLoadFieldSpecified;
        
        private decimal populationLoadField;
        
        private bool populationLoadFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public nsiRef MunicipalResource {
            get {
                return this.municipalResourceField;
            }
            set {
                this.municipalResourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal TotalLoad {
            get {
                return this.totalLoadField;
            }
            set {
                this.totalLoadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalLoadSpecified {
            get {
                return this.totalLoadFieldSpecified;
            }
            set {
                this.totalLoadFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal IndustrialLoad {
            get {
                return this.industrialLoadField;
            }
            set {
                this.industrialLoadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IndustrialLoadSpecified {
            get {
                return this.industrialLoadFieldSpecified;
            }
            set {
                this.industrialLoadFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal SocialLoad {
            get {
                return this.socialLoadField;
            }
            set {
                this.socialLoadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SocialLoadSpecified {
            get {
                return this.socialLoadFieldSpecified;
            }
            set {
                this.socialLoadFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal PopulationLoad {
            get {
                return this.populationLoadField;
            }
            set {
                this.populationLoadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PopulationLoadSpecified {
            get {
                return this.populationLoadFieldSpecified;
            }
            set {
                this.populationLoadFieldSpecified = value;
            }
        }
    }
}
