namespace GisGkhApi.HouseManagementServiceAsync {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportHouseResultTypeApartmentHouse : ApartmentHouseExportType {
        
        private exportHouseResultTypeApartmentHouseEntrance[] entranceField;
        
        private exportHouseResultTypeApartmentHouseResidentialPremises[] residentialPremisesField;
        
        private exportHouseResultTypeApartmentHouseLift[] liftField;
        
        private exportHouseResultTypeApartmentHouseNonResidentialPremises[] nonResidentialPremisesField;
        
        private nsiRef houseManagementTypeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Entrance", Order=0)]
        public exportHouseResultTypeApartmentHouseEntrance[] Entrance {
            get {
                return this.entranceField;
            }
            set {
                this.entranceField = value;
                this.RaisePropertyChanged("Entrance");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ResidentialPremises", Order=1)]
        public exportHouseResultTypeApartmentHouseResidentialPremises[] ResidentialPremises {
            get {
                return this.residentialPremisesField;
            }
            set {
                this.residentialPremisesField = value;
                this.RaisePropertyChanged("ResidentialPremises");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Lift", Order=2)]
        public exportHouseResultTypeApartmentHouseLift[] Lift {
            get {
                return this.liftField;
            }
            set {
                this.liftField = value;
                this.RaisePropertyChanged("Lift");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NonResidentialPremises", Order=3)]
        public exportHouseResultTypeApartmentHouseNonResidentialPremises[] NonResidentialPremises {
            get {
                return this.nonResidentialPremisesField;
            }
            set {
                this.nonResidentialPremisesField = value;
                this.RaisePropertyChanged("NonResidentialPremises");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public nsiRef HouseManagementType {
            get {
                return this.houseManagementTypeField;
            }
            set {
                this.houseManagementTypeField = value;
                this.RaisePropertyChanged("HouseManagementType");
            }
        }
    }
}
