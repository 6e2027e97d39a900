namespace GisGkhApi.HouseManagementServiceAsync
{
#pragma warning disable
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class importHouseUORequestLivingHouseBlocksLivingRoomToUpdate : RoomUpdateUOType {
        
        private string transportGUIDField;
        
        private string livingRoomGUIDField;
        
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
        public string LivingRoomGUID {
            get {
                return this.livingRoomGUIDField;
            }
            set {
                this.livingRoomGUIDField = value;
                this.RaisePropertyChanged("LivingRoomGUID");
            }
        }
    }
}
