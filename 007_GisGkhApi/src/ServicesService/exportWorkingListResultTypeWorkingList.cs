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
    public class exportWorkingListResultTypeWorkingList : WorkingListBaseType {

        private System.DateTime modificationDateField;

        private WorkListStatus workListStatusField;

        private exportWorkingListResultTypeWorkingListWorkListItem[] workListItemField;

        /// <remarks/>
        [XmlElement(Namespace = "http://dom.gosuslugi.ru/schema/integration/base/", Order = 0)]
        public System.DateTime ModificationDate {
            get {
                return this.modificationDateField;
            }
            set {
                this.modificationDateField = value;
            }
        }

        /// <remarks/>
        [XmlElement(Order = 1)]
        public WorkListStatus WorkListStatus {
            get {
                return this.workListStatusField;
            }
            set {
                this.workListStatusField = value;
            }
        }

        /// <remarks/>
        [XmlElement("WorkListItem", Order = 2)]
        public exportWorkingListResultTypeWorkingListWorkListItem[] WorkListItem {
            get {
                return this.workListItemField;
            }
            set {
                this.workListItemField = value;
            }
        }
    }
}
