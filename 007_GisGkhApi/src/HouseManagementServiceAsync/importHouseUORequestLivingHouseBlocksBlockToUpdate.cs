namespace GisGkhApi.HouseManagementServiceAsync
{
#pragma warning disable

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class importHouseUORequestLivingHouseBlocksBlockToUpdate : BlockUpdateUOType {
        
        private string transportGUIDField;
        
        private string blockGUIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", Order=0)]
        public string TransportGUID {
            get {
                return this.transportGUIDField;
            }
            set {
                this.transportGUIDField = value;
                this.RaisePropertyChanged("TransportGUID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string BlockGUID {
            get {
                return this.blockGUIDField;
            }
            set {
                this.blockGUIDField = value;
                this.RaisePropertyChanged("BlockGUID");
            }
        }
    }
}
