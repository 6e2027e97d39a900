using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.ComponentModel;
namespace GisGkhApi.HouseManagementServiceAsync {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public class importContractRequestContractPlacingContractContractObject : ManageObjectType {
        
        private string transportGUIDField;
        
        private BaseServiceType baseMServiceField;
        
        private importContractRequestContractPlacingContractContractObjectHouseService[] houseServiceField;
        
        private importContractRequestContractPlacingContractContractObjectAddService[] addServiceField;

        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public BaseServiceType BaseMService {
            get {
                return this.baseMServiceField;
            }
            set {
                this.baseMServiceField = value;
                this.RaisePropertyChanged("BaseMService");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("HouseService", Order=2)]
        public importContractRequestContractPlacingContractContractObjectHouseService[] HouseService {
            get {
                return this.houseServiceField;
            }
            set {
                this.houseServiceField = value;
                this.RaisePropertyChanged("HouseService");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AddService", Order=3)]
        public importContractRequestContractPlacingContractContractObjectAddService[] AddService {
            get {
                return this.addServiceField;
            }
            set {
                this.addServiceField = value;
                this.RaisePropertyChanged("AddService");
            }
        }
    }
}
