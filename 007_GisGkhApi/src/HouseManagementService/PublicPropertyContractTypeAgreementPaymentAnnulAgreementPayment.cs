namespace GisGkhApi.HouseManagementService {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class PublicPropertyContractTypeAgreementPaymentAnnulAgreementPayment : AnnulmentType {
        
        private string agreementPaymentVersionGUIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string AgreementPaymentVersionGUID {
            get {
                return this.agreementPaymentVersionGUIDField;
            }
            set {
                this.agreementPaymentVersionGUIDField = value;
                this.RaisePropertyChanged("AgreementPaymentVersionGUID");
            }
        }
    }
}
