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
    public class WorkingListBaseTypeMonthYearFrom {

        private int monthField;

        private short yearField;

        /// <remarks/>
        [XmlElement(Namespace = "http://dom.gosuslugi.ru/schema/integration/base/", Order = 0)]
        public int Month {
            get {
                return this.monthField;
            }
            set {
                this.monthField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Namespace = "http://dom.gosuslugi.ru/schema/integration/base/", Order = 1)]
        public short Year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }
    }
}
