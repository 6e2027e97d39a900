namespace GisGkhApi.InspectionService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public class exportExaminationResultTypeExportPrecept {
        
        private string preceptGuidField;
        
        private PreceptStateType preceptStateField;
        
        private exportPreceptType preceptField;
        
        private CancelledInfoWithAttachmentsType cancelledInfoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PreceptGuid {
            get {
                return this.preceptGuidField;
            }
            set {
                this.preceptGuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public PreceptStateType PreceptState {
            get {
                return this.preceptStateField;
            }
            set {
                this.preceptStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public exportPreceptType Precept {
            get {
                return this.preceptField;
            }
            set {
                this.preceptField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public CancelledInfoWithAttachmentsType CancelledInfo {
            get {
                return this.cancelledInfoField;
            }
            set {
                this.cancelledInfoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public class exportPreceptType {
        
        private string numberField;
        
        private System.DateTime dateField;
        
        private System.DateTime deadlineField;
        
        private string[] fIASHouseGUIDField;
        
        private string shortInfoField;
        
        private bool isFulfiledPreceptField;
        
        private bool isFulfiledPreceptFieldSpecified;
        
        private System.DateTime actualFulfiledPreceptDateField;
        
        private bool actualFulfiledPreceptDateFieldSpecified;
        
        private AttachmentType[] attachmentField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=2)]
        public System.DateTime Deadline {
            get {
                return this.deadlineField;
            }
            set {
                this.deadlineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("FIASHouseGUID", Order=3)]
        public string[] FIASHouseGUID {
            get {
                return this.fIASHouseGUIDField;
            }
            set {
                this.fIASHouseGUIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string ShortInfo {
            get {
                return this.shortInfoField;
            }
            set {
                this.shortInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public bool IsFulfiledPrecept {
            get {
                return this.isFulfiledPreceptField;
            }
            set {
                this.isFulfiledPreceptField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFulfiledPreceptSpecified {
            get {
                return this.isFulfiledPreceptFieldSpecified;
            }
            set {
                this.isFulfiledPreceptFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=6)]
        public System.DateTime ActualFulfiledPreceptDate {
            get {
                return this.actualFulfiledPreceptDateField;
            }
            set {
                this.actualFulfiledPreceptDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActualFulfiledPreceptDateSpecified {
            get {
                return this.actualFulfiledPreceptDateFieldSpecified;
            }
            set {
                this.actualFulfiledPreceptDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Attachment", Order=7)]
        public AttachmentType[] Attachment {
            get {
                return this.attachmentField;
            }
            set {
                this.attachmentField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public class exportExaminationResultTypeExportOffence {
        
        private string offenceGuidField;
        
        private OffenceStateType offenceStateField;
        
        private exportOffenceType offenceField;
        
        private CancelledInfoWithAttachmentsType cancelledInfoField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string OffenceGuid {
            get {
                return this.offenceGuidField;
            }
            set {
                this.offenceGuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public OffenceStateType OffenceState {
            get {
                return this.offenceStateField;
            }
            set {
                this.offenceStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public exportOffenceType Offence {
            get {
                return this.offenceField;
            }
            set {
                this.offenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public CancelledInfoWithAttachmentsType CancelledInfo {
            get {
                return this.cancelledInfoField;
            }
            set {
                this.cancelledInfoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public class exportOffenceType {
        
        private string numberField;
        
        private System.DateTime dateField;
        
        private string shortInfoField;
        
        private bool isFulfiledOffenceField;
        
        private bool isFulfiledOffenceFieldSpecified;
        
        private System.DateTime actualFulfiledOffenceDateField;
        
        private bool actualFulfiledOffenceDateFieldSpecified;
        
        private AttachmentType[] attachmentField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=1)]
        public System.DateTime Date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ShortInfo {
            get {
                return this.shortInfoField;
            }
            set {
                this.shortInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool IsFulfiledOffence {
            get {
                return this.isFulfiledOffenceField;
            }
            set {
                this.isFulfiledOffenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFulfiledOffenceSpecified {
            get {
                return this.isFulfiledOffenceFieldSpecified;
            }
            set {
                this.isFulfiledOffenceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=4)]
        public System.DateTime ActualFulfiledOffenceDate {
            get {
                return this.actualFulfiledOffenceDateField;
            }
            set {
                this.actualFulfiledOffenceDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActualFulfiledOffenceDateSpecified {
            get {
                return this.actualFulfiledOffenceDateFieldSpecified;
            }
            set {
                this.actualFulfiledOffenceDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Attachment", Order=5)]
        public AttachmentType[] Attachment {
            get {
                return this.attachmentField;
            }
            set {
                this.attachmentField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public class exportExaminationURIStateResultType {
        
        private string examinationGuidField;
        
        private object[] itemsField;
        
        private ItemsChoiceType14[] itemsElementNameField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ExaminationGuid {
            get {
                return this.examinationGuidField;
            }
            set {
                this.examinationGuidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ReceievedFromURI", typeof(bool), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("ShouldBeRegistered", typeof(bool), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("ShouldNotBeRegistered", typeof(bool), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("URIExaminationState", typeof(exportExaminationURIStateResultTypeURIExaminationState), Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("URIRegistrationDate", typeof(System.DateTime), DataType="date", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("URIRegistrationNumber", typeof(string), DataType="integer", Order=1)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName", Order=2)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType14[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
    }
    

    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class InspectionPortsTypeClient : System.ServiceModel.ClientBase<GisGkhApi.InspectionService.InspectionPortsType>, GisGkhApi.InspectionService.InspectionPortsType {
        
        public InspectionPortsTypeClient() {
        }
        
        public InspectionPortsTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public InspectionPortsTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public InspectionPortsTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public InspectionPortsTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GisGkhApi.InspectionService.importInspectionPlanResponse GisGkhApi.InspectionService.InspectionPortsType.importInspectionPlan(GisGkhApi.InspectionService.importInspectionPlanRequest1 request) {
            return base.Channel.importInspectionPlan(request);
        }
        
        public GisGkhApi.InspectionService.ResultHeader importInspectionPlan(GisGkhApi.InspectionService.RequestHeader RequestHeader, GisGkhApi.InspectionService.importInspectionPlanRequest importInspectionPlanRequest, out GisGkhApi.InspectionService.ImportResult ImportResult) {
            GisGkhApi.InspectionService.importInspectionPlanRequest1 inValue = new GisGkhApi.InspectionService.importInspectionPlanRequest1();
            inValue.RequestHeader = RequestHeader;
            inValue.importInspectionPlanRequest = importInspectionPlanRequest;
            GisGkhApi.InspectionService.importInspectionPlanResponse retVal = ((GisGkhApi.InspectionService.InspectionPortsType)(this)).importInspectionPlan(inValue);
            ImportResult = retVal.ImportResult;
            return retVal.ResultHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GisGkhApi.InspectionService.exportInspectionPlansResponse GisGkhApi.InspectionService.InspectionPortsType.exportInspectionPlans(GisGkhApi.InspectionService.exportInspectionPlansRequest1 request) {
            return base.Channel.exportInspectionPlans(request);
        }
        
        public GisGkhApi.InspectionService.ResultHeader exportInspectionPlans(GisGkhApi.InspectionService.RequestHeader RequestHeader, GisGkhApi.InspectionService.exportInspectionPlansRequest exportInspectionPlansRequest, out GisGkhApi.InspectionService.exportInspectionPlansResult exportInspectionPlansResult) {
            GisGkhApi.InspectionService.exportInspectionPlansRequest1 inValue = new GisGkhApi.InspectionService.exportInspectionPlansRequest1();
            inValue.RequestHeader = RequestHeader;
            inValue.exportInspectionPlansRequest = exportInspectionPlansRequest;
            GisGkhApi.InspectionService.exportInspectionPlansResponse retVal = ((GisGkhApi.InspectionService.InspectionPortsType)(this)).exportInspectionPlans(inValue);
            exportInspectionPlansResult = retVal.exportInspectionPlansResult;
            return retVal.ResultHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GisGkhApi.InspectionService.importExaminationsResponse GisGkhApi.InspectionService.InspectionPortsType.importExaminations(GisGkhApi.InspectionService.importExaminationsRequest1 request) {
            return base.Channel.importExaminations(request);
        }
        
        public GisGkhApi.InspectionService.ResultHeader importExaminations(GisGkhApi.InspectionService.RequestHeader RequestHeader, GisGkhApi.InspectionService.importExaminationsRequest importExaminationsRequest, out GisGkhApi.InspectionService.ImportResult ImportResult) {
            GisGkhApi.InspectionService.importExaminationsRequest1 inValue = new GisGkhApi.InspectionService.importExaminationsRequest1();
            inValue.RequestHeader = RequestHeader;
            inValue.importExaminationsRequest = importExaminationsRequest;
            GisGkhApi.InspectionService.importExaminationsResponse retVal = ((GisGkhApi.InspectionService.InspectionPortsType)(this)).importExaminations(inValue);
            ImportResult = retVal.ImportResult;
            return retVal.ResultHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GisGkhApi.InspectionService.exportExaminationsResponse GisGkhApi.InspectionService.InspectionPortsType.exportExaminations(GisGkhApi.InspectionService.exportExaminationsRequest1 request) {
            return base.Channel.exportExaminations(request);
        }
        
        public GisGkhApi.InspectionService.ResultHeader exportExaminations(GisGkhApi.InspectionService.RequestHeader RequestHeader, GisGkhApi.InspectionService.exportExaminationsRequest exportExaminationsRequest, out GisGkhApi.InspectionService.exportExaminationsResult exportExaminationsResult) {
            GisGkhApi.InspectionService.exportExaminationsRequest1 inValue = new GisGkhApi.InspectionService.exportExaminationsRequest1();
            inValue.RequestHeader = RequestHeader;
            inValue.exportExaminationsRequest = exportExaminationsRequest;
            GisGkhApi.InspectionService.exportExaminationsResponse retVal = ((GisGkhApi.InspectionService.InspectionPortsType)(this)).exportExaminations(inValue);
            exportExaminationsResult = retVal.exportExaminationsResult;
            return retVal.ResultHeader;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GisGkhApi.InspectionService.exportExaminationURIStateResponse GisGkhApi.InspectionService.InspectionPortsType.exportExaminationURIState(GisGkhApi.InspectionService.exportExaminationURIStateRequest1 request) {
            return base.Channel.exportExaminationURIState(request);
        }
        
        public GisGkhApi.InspectionService.ResultHeader exportExaminationURIState(GisGkhApi.InspectionService.RequestHeader RequestHeader, GisGkhApi.InspectionService.exportExaminationURIStateRequest exportExaminationURIStateRequest, out GisGkhApi.InspectionService.exportExaminationURIStateResult exportExaminationURIStateResult) {
            GisGkhApi.InspectionService.exportExaminationURIStateRequest1 inValue = new GisGkhApi.InspectionService.exportExaminationURIStateRequest1();
            inValue.RequestHeader = RequestHeader;
            inValue.exportExaminationURIStateRequest = exportExaminationURIStateRequest;
            GisGkhApi.InspectionService.exportExaminationURIStateResponse retVal = ((GisGkhApi.InspectionService.InspectionPortsType)(this)).exportExaminationURIState(inValue);
            exportExaminationURIStateResult = retVal.exportExaminationURIStateResult;
            return retVal.ResultHeader;
        }
    }
}
