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
    public class WorkingListBaseType {

        private string workListGUIDField;

        private string fIASHouseGuidField;

        private WorkingListBaseTypeMonthYearFrom monthYearFromField;

        private WorkingListBaseTypeMonthYearTo monthYearToField;

        private string contractGUIDField;

        /// <remarks/>
        [XmlElement(Order = 0)]
        public string WorkListGUID {
            get {
                return this.workListGUIDField;
            }
            set {
                this.workListGUIDField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order = 1)]
        public string FIASHouseGuid {
            get {
                return this.fIASHouseGuidField;
            }
            set {
                this.fIASHouseGuidField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order = 2)]
        public WorkingListBaseTypeMonthYearFrom MonthYearFrom {
            get {
                return this.monthYearFromField;
            }
            set {
                this.monthYearFromField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order = 3)]
        public WorkingListBaseTypeMonthYearTo MonthYearTo {
            get {
                return this.monthYearToField;
            }
            set {
                this.monthYearToField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order = 4)]
        public string ContractGUID {
            get {
                return this.contractGUIDField;
            }
            set {
                this.contractGUIDField = value;
            }
        }
    }
}
