namespace GisGkhApi.HouseManagementService
{
    using System;
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class NonResidentialPremisesUpdateOMSType : PremisesBasicUpdateOMSType {

        private string fIASChildHouseGuidField;

        private decimal totalAreaField;

        private bool totalAreaFieldSpecified;

        private bool isCommonPropertyField;

        private bool isCommonPropertyFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string FIASChildHouseGuid {
            get {
                return this.fIASChildHouseGuidField;
            }
            set {
                this.fIASChildHouseGuidField = value;
                this.RaisePropertyChanged("FIASChildHouseGuid");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal TotalArea {
            get {
                return this.totalAreaField;
            }
            set {
                this.totalAreaField = value;
                this.RaisePropertyChanged("TotalArea");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalAreaSpecified {
            get {
                return this.totalAreaFieldSpecified;
            }
            set {
                this.totalAreaFieldSpecified = value;
                this.RaisePropertyChanged("TotalAreaSpecified");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool IsCommonProperty {
            get {
                return this.isCommonPropertyField;
            }
            set {
                this.isCommonPropertyField = value;
                this.RaisePropertyChanged("IsCommonProperty");
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsCommonPropertySpecified {
            get {
                return this.isCommonPropertyFieldSpecified;
            }
            set {
                this.isCommonPropertyFieldSpecified = value;
                this.RaisePropertyChanged("IsCommonPropertySpecified");
            }
        }
    }
}
