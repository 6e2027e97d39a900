namespace GisGkhApi.BillsService {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public class PaymentDocumentTypeAddressInfo {
        
        private sbyte livingPersonsNumberField;
        
        private bool livingPersonsNumberFieldSpecified;
        
        private decimal residentialSquareField;
        
        private bool residentialSquareFieldSpecified;
        
        private decimal heatedAreaField;
        
        private bool heatedAreaFieldSpecified;
        
        private decimal totalSquareField;
        
        private bool totalSquareFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public sbyte LivingPersonsNumber {
            get {
                return this.livingPersonsNumberField;
            }
            set {
                this.livingPersonsNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LivingPersonsNumberSpecified {
            get {
                return this.livingPersonsNumberFieldSpecified;
            }
            set {
                this.livingPersonsNumberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal ResidentialSquare {
            get {
                return this.residentialSquareField;
            }
            set {
                this.residentialSquareField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResidentialSquareSpecified {
            get {
                return this.residentialSquareFieldSpecified;
            }
            set {
                this.residentialSquareFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal HeatedArea {
            get {
                return this.heatedAreaField;
            }
            set {
                this.heatedAreaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HeatedAreaSpecified {
            get {
                return this.heatedAreaFieldSpecified;
            }
            set {
                this.heatedAreaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal TotalSquare {
            get {
                return this.totalSquareField;
            }
            set {
                this.totalSquareField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalSquareSpecified {
            get {
                return this.totalSquareFieldSpecified;
            }
            set {
                this.totalSquareFieldSpecified = value;
            }
        }
    }
}
