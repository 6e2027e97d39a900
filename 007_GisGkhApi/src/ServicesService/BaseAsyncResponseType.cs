using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace GisGkhApi.ServicesService {
    /// <summary>
    /// Базовый тип асинхронного ответа
    /// </summary>
    /// <remarks/>
    [GeneratedCode("System.Xml", "4.6.1073.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
    [Serializable()]
    public class BaseAsyncResponseType : BaseType {

        private sbyte requestStateField;

        private string messageGUIDField;

        /// <remarks/>
        [XmlElement(Order = 0)]
        public sbyte RequestState {
            get {
                return this.requestStateField;
            }
            set {
                this.requestStateField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order = 1)]
        public string MessageGUID {
            get {
                return this.messageGUIDField;
            }
            set {
                this.messageGUIDField = value;
            }
        }
    }
}
