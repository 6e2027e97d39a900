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
    public class importContractRequestContractEditContractContractObjectAdd : ManageObjectType {
        
        private BaseServiceType baseMServiceField;
        
        private importContractRequestContractEditContractContractObjectAddHouseService[] houseServiceField;
        
        private importContractRequestContractEditContractContractObjectAddAddService[] addServiceField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
        [System.Xml.Serialization.XmlElementAttribute("HouseService", Order=1)]
        public importContractRequestContractEditContractContractObjectAddHouseService[] HouseService {
            get {
                return this.houseServiceField;
            }
            set {
                this.houseServiceField = value;
                this.RaisePropertyChanged("HouseService");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AddService", Order=2)]
        public importContractRequestContractEditContractContractObjectAddAddService[] AddService {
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
