#pragma warning disable 1591

namespace GisGkhApi.HouseManagementServiceAsync {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class importContractResultType : exportStatusCAChResultType {
        
        private ErrorMessageType errorField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ErrorMessageType Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
                this.RaisePropertyChanged("Error");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportAccountIndividualServicesResultType : AccountIndividualServiceType {
        
        private string accountIndividualServiceGUIDField;
        
        private string accountGUIDField;
        
        private bool isActualField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string AccountIndividualServiceGUID {
            get {
                return this.accountIndividualServiceGUIDField;
            }
            set {
                this.accountIndividualServiceGUIDField = value;
                this.RaisePropertyChanged("AccountIndividualServiceGUID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string AccountGUID {
            get {
                return this.accountGUIDField;
            }
            set {
                this.accountGUIDField = value;
                this.RaisePropertyChanged("AccountGUID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool IsActual {
            get {
                return this.isActualField;
            }
            set {
                this.isActualField = value;
                this.RaisePropertyChanged("IsActual");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportAccountResultType : AccountExportType {
        
        private exportAccountResultTypeAccountReasons accountReasonsField;
        
        private string accountNumberField;
        
        private string accountGUIDField;
        
        private string unifiedAccountNumberField;
        
        private string serviceIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public exportAccountResultTypeAccountReasons AccountReasons {
            get {
                return this.accountReasonsField;
            }
            set {
                this.accountReasonsField = value;
                this.RaisePropertyChanged("AccountReasons");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string AccountNumber {
            get {
                return this.accountNumberField;
            }
            set {
                this.accountNumberField = value;
                this.RaisePropertyChanged("AccountNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string AccountGUID {
            get {
                return this.accountGUIDField;
            }
            set {
                this.accountGUIDField = value;
                this.RaisePropertyChanged("AccountGUID");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/account-base/", Order=3)]
        public string UnifiedAccountNumber {
            get {
                return this.unifiedAccountNumberField;
            }
            set {
                this.unifiedAccountNumberField = value;
                this.RaisePropertyChanged("UnifiedAccountNumber");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/account-base/", Order=4)]
        public string ServiceID {
            get {
                return this.serviceIDField;
            }
            set {
                this.serviceIDField = value;
                this.RaisePropertyChanged("ServiceID");
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
    public partial class exportAccountResultTypeAccountReasons : AccountReasonsImportType {
        
        private exportAccountResultTypeAccountReasonsContract contractField;
        
        private exportAccountResultTypeAccountReasonsCharter charterField;
        
        private exportAccountResultTypeAccountReasonsOverhaulFormingKindProtocol overhaulFormingKindProtocolField;
        
        private exportAccountResultTypeAccountReasonsOverhaulFormingKindOMSDescision overhaulFormingKindOMSDescisionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public exportAccountResultTypeAccountReasonsContract Contract {
            get {
                return this.contractField;
            }
            set {
                this.contractField = value;
                this.RaisePropertyChanged("Contract");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public exportAccountResultTypeAccountReasonsCharter Charter {
            get {
                return this.charterField;
            }
            set {
                this.charterField = value;
                this.RaisePropertyChanged("Charter");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public exportAccountResultTypeAccountReasonsOverhaulFormingKindProtocol OverhaulFormingKindProtocol {
            get {
                return this.overhaulFormingKindProtocolField;
            }
            set {
                this.overhaulFormingKindProtocolField = value;
                this.RaisePropertyChanged("OverhaulFormingKindProtocol");
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public exportAccountResultTypeAccountReasonsOverhaulFormingKindOMSDescision OverhaulFormingKindOMSDescision {
            get {
                return this.overhaulFormingKindOMSDescisionField;
            }
            set {
                this.overhaulFormingKindOMSDescisionField = value;
                this.RaisePropertyChanged("OverhaulFormingKindOMSDescision");
            }
        }
    }
}

#pragma warning restore 1591
