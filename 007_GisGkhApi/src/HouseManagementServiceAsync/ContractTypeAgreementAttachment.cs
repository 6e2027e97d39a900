namespace GisGkhApi.HouseManagementServiceAsync {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class ContractTypeAgreementAttachment : AttachmentType {
        
        private ImprintAgreementType imprintAgreementField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ImprintAgreementType ImprintAgreement {
            get {
                return this.imprintAgreementField;
            }
            set {
                this.imprintAgreementField = value;
                this.RaisePropertyChanged("ImprintAgreement");
            }
        }
    }
}
