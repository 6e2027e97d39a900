namespace GisGkhApi.HouseManagementServiceAsync {
        
        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dom.gosuslugi.ru/schema/integration/house-management/")]
        public class DeviceMeteringsDaySelectionType : DaySelectionType {
        }
        
        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
        public class exportCAChResultTypeContract : ContractType {
            
            private exportCAChResultTypeContractTerminate terminateField;
            
            private ContractStatus contractStatusField;
            
            private string contractGUIDField;
            
            private string contractVersionGUIDField;
            
            private exportCAChResultTypeContractContractObject[] contractObjectField;
            
            private exportCAChResultTypeContractContractPaymentsInfo[] contractPaymentsInfoField;
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute(Order=0)]
            public exportCAChResultTypeContractTerminate Terminate {
                get {
                    return this.terminateField;
                }
                set {
                    this.terminateField = value;
                    this.RaisePropertyChanged("Terminate");
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute(Order=1)]
            public ContractStatus ContractStatus {
                get {
                    return this.contractStatusField;
                }
                set {
                    this.contractStatusField = value;
                    this.RaisePropertyChanged("ContractStatus");
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute(Order=2)]
            public string ContractGUID {
                get {
                    return this.contractGUIDField;
                }
                set {
                    this.contractGUIDField = value;
                    this.RaisePropertyChanged("ContractGUID");
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute(Order=3)]
            public string ContractVersionGUID {
                get {
                    return this.contractVersionGUIDField;
                }
                set {
                    this.contractVersionGUIDField = value;
                    this.RaisePropertyChanged("ContractVersionGUID");
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute("ContractObject", Order=4)]
            public exportCAChResultTypeContractContractObject[] ContractObject {
                get {
                    return this.contractObjectField;
                }
                set {
                    this.contractObjectField = value;
                    this.RaisePropertyChanged("ContractObject");
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute("ContractPaymentsInfo", Order=5)]
            public exportCAChResultTypeContractContractPaymentsInfo[] ContractPaymentsInfo {
                get {
                    return this.contractPaymentsInfoField;
                }
                set {
                    this.contractPaymentsInfoField = value;
                    this.RaisePropertyChanged("ContractPaymentsInfo");
                }
            }
        }
        
        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
        public class exportCAChResultTypeContractTerminate : TerminateType {
            
            private nsiRef reasonRefField;
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute(Order=0)]
            public nsiRef ReasonRef {
                get {
                    return this.reasonRefField;
                }
                set {
                    this.reasonRefField = value;
                    this.RaisePropertyChanged("ReasonRef");
                }
            }
        }
        
        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
        public class exportCAChResultTypeContractContractObject : ManageObjectType {
            
            private string contractObjectVersionGUIDField;
            
            private BaseServiceType baseMServiceField;
            
            private exportCAChResultTypeContractContractObjectHouseService[] houseServiceField;
            
            private exportCAChResultTypeContractContractObjectAddService[] addServiceField;
            
            private exportCAChResultTypeContractContractObjectExclusion exclusionField;
            
            private StatusMKDType statusObjectField;
            
            private bool statusObjectFieldSpecified;
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute(Order=0)]
            public string ContractObjectVersionGUID {
                get {
                    return this.contractObjectVersionGUIDField;
                }
                set {
                    this.contractObjectVersionGUIDField = value;
                    this.RaisePropertyChanged("ContractObjectVersionGUID");
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute(Order=1)]
            public BaseServiceType BaseMService {
                get {
                    return this.baseMServiceField;
                }
                set {
                    this.baseMServiceField = value;
                    this.RaisePropertyChanged("BaseMService");
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute("HouseService", Order=2)]
            public exportCAChResultTypeContractContractObjectHouseService[] HouseService {
                get {
                    return this.houseServiceField;
                }
                set {
                    this.houseServiceField = value;
                    this.RaisePropertyChanged("HouseService");
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute("AddService", Order=3)]
            public exportCAChResultTypeContractContractObjectAddService[] AddService {
                get {
                    return this.addServiceField;
                }
                set {
                    this.addServiceField = value;
                    this.RaisePropertyChanged("AddService");
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute(Order=4)]
            public exportCAChResultTypeContractContractObjectExclusion Exclusion {
                get {
                    return this.exclusionField;
                }
                set {
                    this.exclusionField = value;
                    this.RaisePropertyChanged("Exclusion");
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute(Order=5)]
            public StatusMKDType StatusObject {
                get {
                    return this.statusObjectField;
                }
                set {
                    this.statusObjectField = value;
                    this.RaisePropertyChanged("StatusObject");
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool StatusObjectSpecified {
                get {
                    return this.statusObjectFieldSpecified;
                }
                set {
                    this.statusObjectFieldSpecified = value;
                    this.RaisePropertyChanged("StatusObjectSpecified");
                }
            }
        }
        
        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
        public class exportCAChResultTypeContractContractObjectHouseService : ContractServiceType {
            
            private BaseServiceType baseServiceField;
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute(Order=0)]
            public BaseServiceType BaseService {
                get {
                    return this.baseServiceField;
                }
                set {
                    this.baseServiceField = value;
                    this.RaisePropertyChanged("BaseService");
                }
            }
        }

        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/house-management/")]
        public class exportCAChResultTypeContractContractObjectAddService : ContractServiceType {
            
            private BaseServiceType baseServiceField;
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute(Order=0)]
            public BaseServiceType BaseService {
                get {
                    return this.baseServiceField;
                }
                set {
                    this.baseServiceField = value;
                    this.RaisePropertyChanged("BaseService");
                }
            }
        }
}
