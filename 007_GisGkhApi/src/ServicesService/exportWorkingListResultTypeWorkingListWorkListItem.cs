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
    public class exportWorkingListResultTypeWorkingListWorkListItem : WorkingListItemType {

        private string workListItemGUIDField;

        /// <remarks/>
        [XmlElement(Order = 0)]
        public string WorkListItemGUID {
            get {
                return this.workListItemGUIDField;
            }
            set {
                this.workListItemGUIDField = value;
            }
        }
    }
}
