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
    public class exportWorkingListResultType {

        private exportWorkingListResultTypeWorkingList workingListField;

        /// <remarks/>
        [XmlElement(Order = 0)]
        public exportWorkingListResultTypeWorkingList WorkingList {
            get {
                return this.workingListField;
            }
            set {
                this.workingListField = value;
            }
        }
    }
}
