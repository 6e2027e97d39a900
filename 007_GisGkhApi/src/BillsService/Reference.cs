namespace GisGkhApi.BillsService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class CapitalRepairType {
        
        private decimal contributionField;
        
        private decimal accountingPeriodTotalField;
        
        private decimal moneyRecalculationField;
        
        private decimal moneyDiscountField;
        
        private decimal totalPayableField;
        
        private string orgPPAGUIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal Contribution {
            get {
                return this.contributionField;
            }
            set {
                this.contributionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal AccountingPeriodTotal {
            get {
                return this.accountingPeriodTotalField;
            }
            set {
                this.accountingPeriodTotalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal MoneyRecalculation {
            get {
                return this.moneyRecalculationField;
            }
            set {
                this.moneyRecalculationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal MoneyDiscount {
            get {
                return this.moneyDiscountField;
            }
            set {
                this.moneyDiscountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal TotalPayable {
            get {
                return this.totalPayableField;
            }
            set {
                this.totalPayableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string orgPPAGUID {
            get {
                return this.orgPPAGUIDField;
            }
            set {
                this.orgPPAGUIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class ServiceInformationType {
        
        private decimal individualConsumptionCurrentValueField;

        private bool individualConsumptionCurrentValueFieldSpecified;

        private decimal houseOverallNeedsCurrentValueField;

        private bool houseOverallNeedsCurrentValueFieldSpecified;

        private decimal houseTotalIndividualConsumptionField;

        private bool houseTotalIndividualConsumptionFieldSpecified;

        private decimal houseTotalHouseOverallNeedsField;

        private bool houseTotalHouseOverallNeedsFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal individualConsumptionCurrentValue {
            get {
                return this.individualConsumptionCurrentValueField;
            }
            set {
                this.individualConsumptionCurrentValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool individualConsumptionCurrentValueSpecified {
            get {
                return this.individualConsumptionCurrentValueFieldSpecified;
            }
            set {
                this.individualConsumptionCurrentValueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal houseOverallNeedsCurrentValue {
            get {
                return this.houseOverallNeedsCurrentValueField;
            }
            set {
                this.houseOverallNeedsCurrentValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool houseOverallNeedsCurrentValueSpecified {
            get {
                return this.houseOverallNeedsCurrentValueFieldSpecified;
            }
            set {
                this.houseOverallNeedsCurrentValueFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal houseTotalIndividualConsumption {
            get {
                return this.houseTotalIndividualConsumptionField;
            }
            set {
                this.houseTotalIndividualConsumptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool houseTotalIndividualConsumptionSpecified {
            get {
                return this.houseTotalIndividualConsumptionFieldSpecified;
            }
            set {
                this.houseTotalIndividualConsumptionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal houseTotalHouseOverallNeeds {
            get {
                return this.houseTotalHouseOverallNeedsField;
            }
            set {
                this.houseTotalHouseOverallNeedsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool houseTotalHouseOverallNeedsSpecified {
            get {
                return this.houseTotalHouseOverallNeedsFieldSpecified;
            }
            set {
                this.houseTotalHouseOverallNeedsFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class ServiceChargeType {
        
        private decimal moneyRecalculationField;
        
        private bool moneyRecalculationFieldSpecified;
        
        private decimal moneyDiscountField;
        
        private bool moneyDiscountFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal MoneyRecalculation {
            get {
                return this.moneyRecalculationField;
            }
            set {
                this.moneyRecalculationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MoneyRecalculationSpecified {
            get {
                return this.moneyRecalculationFieldSpecified;
            }
            set {
                this.moneyRecalculationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal MoneyDiscount {
            get {
                return this.moneyDiscountField;
            }
            set {
                this.moneyDiscountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MoneyDiscountSpecified {
            get {
                return this.moneyDiscountFieldSpecified;
            }
            set {
                this.moneyDiscountFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class ServicePDType {
        
        private nsiRef serviceTypeField;
        
        private decimal rateField;
        
        private decimal totalPayableField;
        
        private decimal accountingPeriodTotalField;
        
        private string calcExplanationField;
        
        private string orgPPAGUIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public nsiRef ServiceType {
            get {
                return this.serviceTypeField;
            }
            set {
                this.serviceTypeField = value;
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
        public string orgPPAGUID {
            get {
                return this.orgPPAGUIDField;
            }
            set {
                this.orgPPAGUIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class PDServiceChargeType {

        private ServicePDType itemField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdditionalService", typeof(PDServiceChargeTypeAdditionalService), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("HousingService", typeof(PDServiceChargeTypeHousingService), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("MunicipalService", typeof(PDServiceChargeTypeMunicipalService), Order=0)]
        public ServicePDType Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class PDServiceChargeTypeAdditionalService : ServicePDType {
        
        private ServiceChargeType serviceChargeField;
        
        private PDServiceChargeTypeAdditionalServiceVolume[] consumptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ServiceChargeType ServiceCharge {
            get {
                return this.serviceChargeField;
            }
            set {
                this.serviceChargeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Volume", IsNullable=false)]
        public PDServiceChargeTypeAdditionalServiceVolume[] Consumption {
            get {
                return this.consumptionField;
            }
            set {
                this.consumptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class PDServiceChargeTypeHousingService : ServicePDType {
        
        private ServiceChargeType serviceChargeField;
        
        private PDServiceChargeTypeHousingServiceConsumption consumptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ServiceChargeType ServiceCharge {
            get {
                return this.serviceChargeField;
            }
            set {
                this.serviceChargeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PDServiceChargeTypeHousingServiceConsumption Consumption {
            get {
                return this.consumptionField;
            }
            set {
                this.consumptionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class PDServiceChargeTypeHousingServiceConsumption {
        
        private PDServiceChargeTypeHousingServiceConsumptionVolume volumeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PDServiceChargeTypeHousingServiceConsumptionVolume Volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class PDServiceChargeTypeMunicipalService : ServicePDType {
        
        private ServiceChargeType serviceChargeField;
        
        private PiecemealPayment piecemealPaymentField;
        
        private PDServiceChargeTypeMunicipalServicePaymentRecalculation paymentRecalculationField;
        
        private ServiceInformation serviceInformationField;
        
        private PDServiceChargeTypeMunicipalServiceVolume[] consumptionField;
        
        private decimal municipalServiceIndividualConsumptionPayableField;

        private bool municipalServiceIndividualConsumptionPayableFieldSpecified;

        private decimal municipalServiceCommunalConsumptionPayableField;

        private bool municipalServiceCommunalConsumptionPayableFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ServiceChargeType ServiceCharge {
            get {
                return this.serviceChargeField;
            }
            set {
                this.serviceChargeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PiecemealPayment PiecemealPayment {
            get {
                return this.piecemealPaymentField;
            }
            set {
                this.piecemealPaymentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public PDServiceChargeTypeMunicipalServicePaymentRecalculation PaymentRecalculation {
            get {
                return this.paymentRecalculationField;
            }
            set {
                this.paymentRecalculationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public ServiceInformation ServiceInformation {
            get {
                return this.serviceInformationField;
            }
            set {
                this.serviceInformationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Volume", IsNullable=false)]
        public PDServiceChargeTypeMunicipalServiceVolume[] Consumption {
            get {
                return this.consumptionField;
            }
            set {
                this.consumptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public decimal MunicipalServiceIndividualConsumptionPayable {
            get {
                return this.municipalServiceIndividualConsumptionPayableField;
            }
            set {
                this.municipalServiceIndividualConsumptionPayableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MunicipalServiceIndividualConsumptionPayableSpecified {
            get {
                return this.municipalServiceIndividualConsumptionPayableFieldSpecified;
            }
            set {
                this.municipalServiceIndividualConsumptionPayableFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public decimal MunicipalServiceCommunalConsumptionPayable {
            get {
                return this.municipalServiceCommunalConsumptionPayableField;
            }
            set {
                this.municipalServiceCommunalConsumptionPayableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MunicipalServiceCommunalConsumptionPayableSpecified {
            get {
                return this.municipalServiceCommunalConsumptionPayableFieldSpecified;
            }
            set {
                this.municipalServiceCommunalConsumptionPayableFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class PiecemealPayment {
        
        private decimal paymentPeriodPiecemealPaymentSumField;

        private bool paymentPeriodPiecemealPaymentSumFieldSpecified;

        private decimal pastPaymentPeriodPiecemealPaymentSumField;

        private bool pastPaymentPeriodPiecemealPaymentSumFieldSpecified;

        private decimal piecemealPaymentPercentRubField;
        
        private decimal piecemealPaymentPercentField;
        
        private decimal piecemealPaymentSumField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal paymentPeriodPiecemealPaymentSum {
            get {
                return this.paymentPeriodPiecemealPaymentSumField;
            }
            set {
                this.paymentPeriodPiecemealPaymentSumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paymentPeriodPiecemealPaymentSumSpecified {
            get {
                return this.paymentPeriodPiecemealPaymentSumFieldSpecified;
            }
            set {
                this.paymentPeriodPiecemealPaymentSumFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal pastPaymentPeriodPiecemealPaymentSum {
            get {
                return this.pastPaymentPeriodPiecemealPaymentSumField;
            }
            set {
                this.pastPaymentPeriodPiecemealPaymentSumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pastPaymentPeriodPiecemealPaymentSumSpecified {
            get {
                return this.pastPaymentPeriodPiecemealPaymentSumFieldSpecified;
            }
            set {
                this.pastPaymentPeriodPiecemealPaymentSumFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal piecemealPaymentPercentRub {
            get {
                return this.piecemealPaymentPercentRubField;
            }
            set {
                this.piecemealPaymentPercentRubField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal piecemealPaymentPercent {
            get {
                return this.piecemealPaymentPercentField;
            }
            set {
                this.piecemealPaymentPercentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal piecemealPaymentSum {
            get {
                return this.piecemealPaymentSumField;
            }
            set {
                this.piecemealPaymentSumField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class PDServiceChargeTypeMunicipalServicePaymentRecalculation {
        
        private string recalculationReasonField;
        
        private decimal sumField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string recalculationReason {
            get {
                return this.recalculationReasonField;
            }
            set {
                this.recalculationReasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal sum {
            get {
                return this.sumField;
            }
            set {
                this.sumField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class ServiceInformation : ServiceInformationType {
        
        private decimal houseOverallNeedsNormField;

        private bool houseOverallNeedsNormFieldSpecified;

        private decimal individualConsumptionNormField;

        private bool individualConsumptionNormFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public decimal houseOverallNeedsNorm {
            get {
                return this.houseOverallNeedsNormField;
            }
            set {
                this.houseOverallNeedsNormField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool houseOverallNeedsNormSpecified {
            get {
                return this.houseOverallNeedsNormFieldSpecified;
            }
            set {
                this.houseOverallNeedsNormFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal individualConsumptionNorm {
            get {
                return this.individualConsumptionNormField;
            }
            set {
                this.individualConsumptionNormField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool individualConsumptionNormSpecified {
            get {
                return this.individualConsumptionNormFieldSpecified;
            }
            set {
                this.individualConsumptionNormFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class PDServiceChargeTypeMunicipalServiceVolume {
        
        private PDServiceChargeTypeMunicipalServiceVolumeType typeField;

        private bool typeFieldSpecified;

        private PDServiceChargeTypeMunicipalServiceVolumeDeterminingMethod determiningMethodField;

        private bool determiningMethodFieldSpecified;

        private decimal valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PDServiceChargeTypeMunicipalServiceVolumeType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PDServiceChargeTypeMunicipalServiceVolumeDeterminingMethod determiningMethod {
            get {
                return this.determiningMethodField;
            }
            set {
                this.determiningMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool determiningMethodSpecified {
            get {
                return this.determiningMethodFieldSpecified;
            }
            set {
                this.determiningMethodFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public partial class PaymentDocumentType {
        
        private string accountGuidField;
        
        private string paymentDocumentNumberField;
        
        private PaymentDocumentTypeAddressInfo addressInfoField;
        
        private object[] itemsField;
        
        private bool itemField;
        
        private ItemChoiceType itemElementNameField;
        
        private decimal debtPreviousPeriodsField;

        private bool debtPreviousPeriodsFieldSpecified;

        private decimal advanceBllingPeriodField;

        private bool advanceBllingPeriodFieldSpecified;

        private decimal totalPiecemealPaymentSumField;

        private bool totalPiecemealPaymentSumFieldSpecified;

        private sbyte paymentsTakenField;

        private bool paymentsTakenFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/account-base/", Order=0)]
        public string AccountGuid {
            get {
                return this.accountGuidField;
            }
            set {
                this.accountGuidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills-base/", Order=1)]
        public string PaymentDocumentNumber {
            get {
                return this.paymentDocumentNumberField;
            }
            set {
                this.paymentDocumentNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public PaymentDocumentTypeAddressInfo AddressInfo {
            get {
                return this.addressInfoField;
            }
            set {
                this.addressInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CapitalRepairCharge", typeof(CapitalRepairType), Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("CapitalRepairDebt", typeof(DebtType), Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("ChargeDebt", typeof(PDServiceDebtType), Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("ChargeInfo", typeof(PaymentDocumentTypeChargeInfo), Order=3)]
        [System.Xml.Serialization.XmlElementAttribute("Insurance", typeof(PaymentDocumentTypeInsurance), Order=3)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Expose", typeof(bool), Order=4)]
        [System.Xml.Serialization.XmlElementAttribute("Withdraw", typeof(bool), Order=4)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public bool Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public decimal DebtPreviousPeriods {
            get {
                return this.debtPreviousPeriodsField;
            }
            set {
                this.debtPreviousPeriodsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DebtPreviousPeriodsSpecified {
            get {
                return this.debtPreviousPeriodsFieldSpecified;
            }
            set {
                this.debtPreviousPeriodsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public decimal AdvanceBllingPeriod {
            get {
                return this.advanceBllingPeriodField;
            }
            set {
                this.advanceBllingPeriodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdvanceBllingPeriodSpecified {
            get {
                return this.advanceBllingPeriodFieldSpecified;
            }
            set {
                this.advanceBllingPeriodFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public decimal totalPiecemealPaymentSum {
            get {
                return this.totalPiecemealPaymentSumField;
            }
            set {
                this.totalPiecemealPaymentSumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalPiecemealPaymentSumSpecified {
            get {
                return this.totalPiecemealPaymentSumFieldSpecified;
            }
            set {
                this.totalPiecemealPaymentSumFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public sbyte PaymentsTaken {
            get {
                return this.paymentsTakenField;
            }
            set {
                this.paymentsTakenField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentsTakenSpecified {
            get {
                return this.paymentsTakenFieldSpecified;
            }
            set {
                this.paymentsTakenFieldSpecified = value;
            }
        }
    }
}
