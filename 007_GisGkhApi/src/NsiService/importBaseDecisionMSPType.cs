namespace GisGkhApi.NsiService {
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/")]
    public class importBaseDecisionMSPType {
        
        private string transportGUIDField;
        
        private string elementGuidField;
        
        private string decisionNameField;
        
        private nsiRef decisionTypeField;
        
        private bool isAppliedToSubsidiariesField;
        
        private bool isAppliedToRefundOfChargesField;
        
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
        public string DecisionName {
            get {
                return this.decisionNameField;
            }
            set {
                this.decisionNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public nsiRef DecisionType {
            get {
                return this.decisionTypeField;
            }
            set {
                this.decisionTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool IsAppliedToSubsidiaries {
            get {
                return this.isAppliedToSubsidiariesField;
            }
            set {
                this.isAppliedToSubsidiariesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool IsAppliedToRefundOfCharges {
            get {
                return this.isAppliedToRefundOfChargesField;
            }
            set {
                this.isAppliedToRefundOfChargesField = value;
            }
        }
    }
}
