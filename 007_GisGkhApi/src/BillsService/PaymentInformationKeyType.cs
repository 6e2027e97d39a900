namespace GisGkhApi.BillsService {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/payments-base/")]
    public class PaymentInformationKeyType {
        
        private string bankBIKField;
        
        private string operatingAccountNumberField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string BankBIK {
            get {
                return this.bankBIKField;
            }
            set {
                this.bankBIKField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string operatingAccountNumber {
            get {
                return this.operatingAccountNumberField;
            }
            set {
                this.operatingAccountNumberField = value;
            }
        }
    }
}
