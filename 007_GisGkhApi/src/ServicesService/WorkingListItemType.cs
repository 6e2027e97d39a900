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
    [XmlType(Namespace = "http://dom.gosuslugi.ru/schema/integration/services/")]
    [Serializable()]
    public class WorkingListItemType {

        private object[] itemsField;

        private ItemsChoiceType4[] itemsElementNameField;

        private nsiRef workItemNSIField;

        private string indexField;

        /// <remarks/>
        [XmlElement("Amount", typeof(decimal), Order = 0)]
        [XmlElement("Count", typeof(string), DataType = "nonNegativeInteger", Order = 0)]
        [XmlElement("Price", typeof(decimal), Order = 0)]
        [XmlElement("TotalCost", typeof(decimal), Order = 0)]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }

        /// <remarks/>
        [XmlElement("ItemsElementName", Order = 1)]
        [XmlIgnore]
        public ItemsChoiceType4[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order = 2)]
        public nsiRef WorkItemNSI {
            get {
                return this.workItemNSIField;
            }
            set {
                this.workItemNSIField = value;
            }
        }

        /// <remarks/>
        [XmlElement(DataType = "nonNegativeInteger", Order = 3)]
        public string Index {
            get {
                return this.indexField;
            }
            set {
                this.indexField = value;
            }
        }
    }
}
