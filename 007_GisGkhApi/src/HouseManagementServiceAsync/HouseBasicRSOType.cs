namespace GisGkhApi.HouseManagementServiceAsync
{
#pragma warning disable

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class HouseBasicRSOType : GKN_EGRP_KeyRSOType {
        
        private string fIASHouseGuidField;
        
        private OKTMORefType oKTMOField;
        
        private nsiRef olsonTZField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string FIASHouseGuid {
            get {
                return this.fIASHouseGuidField;
            }
            set {
                this.fIASHouseGuidField = value;
                this.RaisePropertyChanged("FIASHouseGuid");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public OKTMORefType OKTMO {
            get {
                return this.oKTMOField;
            }
            set {
                this.oKTMOField = value;
                this.RaisePropertyChanged("OKTMO");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public nsiRef OlsonTZ {
            get {
                return this.olsonTZField;
            }
            set {
                this.olsonTZField = value;
                this.RaisePropertyChanged("OlsonTZ");
            }
        }
    }
}
