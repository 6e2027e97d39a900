namespace GisGkhApi.BillsService {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public class PaymentDocumentTypeInsurance {
        
        private string insuranceProductGUIDField;
        
        private decimal rateField;
        
        private decimal totalPayableField;
        
        private decimal accountingPeriodTotalField;
        
        private string calcExplanationField;
        
        private ServiceChargeType serviceChargeField;
        
        private PaymentDocumentTypeInsuranceConsumption consumptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string InsuranceProductGUID {
            get {
                return this.insuranceProductGUIDField;
            }
            set {
                this.insuranceProductGUIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal Rate {
            get {
                return this.rateField;
            }
            set {
                this.rateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal TotalPayable {
            get {
                return this.totalPayableField;
            }
            set {
                this.totalPayableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal AccountingPeriodTotal {
            get {
                return this.accountingPeriodTotalField;
            }
            set {
                this.accountingPeriodTotalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string CalcExplanation {
            get {
                return this.calcExplanationField;
            }
            set {
                this.calcExplanationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public ServiceChargeType ServiceCharge {
            get {
                return this.serviceChargeField;
            }
            set {
                this.serviceChargeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public PaymentDocumentTypeInsuranceConsumption Consumption {
            get {
                return this.consumptionField;
            }
            set {
                this.consumptionField = value;
            }
        }
    }
}
