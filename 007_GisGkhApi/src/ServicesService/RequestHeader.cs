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
    [XmlType(AnonymousType = true, Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
    [Serializable()]
    public class RequestHeader : HeaderType {
        public RequestHeader() : base() {
            this.isOperatorSignatureField = true;
        }

        private string itemField;
        private ItemChoiceType itemElementNameField;
        private bool isOperatorSignatureField;
        /// <remarks/>
        [XmlElement("SenderID", typeof(string), Order = 0)]
        [XmlElement("orgPPAGUID", typeof(string), Order = 0)]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order = 1)]
        [XmlIgnore]
        public ItemChoiceType ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order = 2)]
        public bool IsOperatorSignature {
            get {
                return this.isOperatorSignatureField;
            }
            set {
                this.isOperatorSignatureField = value;
            }
        }

        private bool isOperatorSignatureFieldSpecified;

        /// <remarks/>
        [XmlIgnore]
        public bool IsOperatorSignatureSpecified {
            get {
                return this.isOperatorSignatureFieldSpecified;
            }
            set {
                this.isOperatorSignatureFieldSpecified = value;
            }
        }
    }
}
