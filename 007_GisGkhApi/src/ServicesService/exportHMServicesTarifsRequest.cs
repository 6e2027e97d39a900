using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace GisGkhApi.ServicesService {
    /// <remarks/>
    [GeneratedCode("System.Xml", "4.6.1073.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://dom.gosuslugi.ru/schema/integration/services/")]
    [Serializable()]
    public class exportHMServicesTarifsRequest : BaseType {
        public exportHMServicesTarifsRequest() : base() {
            this.isPublishedField = true;
            this.versionField = "10.0.1.1";
        }

        private exportHMServicesTarifsRequestServiceType serviceTypeField;
        private object[] itemsField;
        private System.DateTime effectivePeriodToField;
        private System.DateTime effectivePeriodFromField;
        private bool isPublishedField;
        private string versionField;
        /// <remarks/>
        [XmlElement(Order = 0)]
        public exportHMServicesTarifsRequestServiceType ServiceType {
            get {
                return this.serviceTypeField;
            }
            set {
                this.serviceTypeField = value;
            }
        }

        /// <remarks/>
        [XmlElement("Municipalities", typeof(OKTMORefType), Order = 1)]
        [XmlElement("Region", typeof(RegionType), Order = 1)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        /// <remarks/>
        [XmlElement(DataType = "date", Order = 2)]
        public System.DateTime EffectivePeriodTo {
            get {
                return this.effectivePeriodToField;
            }
            set {
                this.effectivePeriodToField = value;
            }
        }

        /// <remarks/>
        [XmlElement(DataType = "date", Order = 3)]
        public System.DateTime EffectivePeriodFrom {
            get {
                return this.effectivePeriodFromField;
            }
            set {
                this.effectivePeriodFromField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order = 4)]
        public bool IsPublished {
            get {
                return this.isPublishedField;
            }
            set {
                this.isPublishedField = value;
            }
        }

        /// <remarks/>
        [XmlAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
}
