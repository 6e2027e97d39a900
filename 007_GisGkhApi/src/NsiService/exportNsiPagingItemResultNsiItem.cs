namespace GisGkhApi.NsiService {
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlType(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/nsi/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class exportNsiPagingItemResultNsiItem : NsiItemType {
        
        private int totalItemsCountField;
        
        private int totalPagesField;
        
        private object currentPageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int TotalItemsCount {
            get {
                return this.totalItemsCountField;
            }
            set {
                this.totalItemsCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int TotalPages {
            get {
                return this.totalPagesField;
            }
            set {
                this.totalPagesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(int), Order=2)]
        public object CurrentPage {
            get {
                return this.currentPageField;
            }
            set {
                this.currentPageField = value;
            }
        }
    }
}
