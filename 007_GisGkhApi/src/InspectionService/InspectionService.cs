namespace GisGkhApi.InspectionService {
    using System.Xml.Serialization;


    #region Комплексные типы

    /// <summary>
    /// Резолютивная часть - Выявленные нарушения
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public class ExaminationResultTypeIdentifiedOffencesInfo
    {
        private string natureOffenceField;

        private string detailsMismatchField;

        private string regulationOffencedLegalActField;

        private string otherMismatchField;

        private string personsOffenceListField;

        private string materialsDirectionAgencyField;

        private System.DateTime materialsDirectionDateField;

        private bool materialsDirectionDateFieldSpecified;

        private string applyingMeasuresField;

        private string personsAdministrativeResponsibilityInfoField;

        private string permittingDocumensAnnulmentInfoField;

        private string appealInfoField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string NatureOffence
        {
            get
            {
                return this.natureOffenceField;
            }
            set
            {
                this.natureOffenceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string DetailsMismatch
        {
            get
            {
                return this.detailsMismatchField;
            }
            set
            {
                this.detailsMismatchField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string RegulationOffencedLegalAct
        {
            get
            {
                return this.regulationOffencedLegalActField;
            }
            set
            {
                this.regulationOffencedLegalActField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public string OtherMismatch
        {
            get
            {
                return this.otherMismatchField;
            }
            set
            {
                this.otherMismatchField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public string PersonsOffenceList
        {
            get
            {
                return this.personsOffenceListField;
            }
            set
            {
                this.personsOffenceListField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public string MaterialsDirectionAgency
        {
            get
            {
                return this.materialsDirectionAgencyField;
            }
            set
            {
                this.materialsDirectionAgencyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 6)]
        public System.DateTime MaterialsDirectionDate
        {
            get
            {
                return this.materialsDirectionDateField;
            }
            set
            {
                this.materialsDirectionDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaterialsDirectionDateSpecified
        {
            get
            {
                return this.materialsDirectionDateFieldSpecified;
            }
            set
            {
                this.materialsDirectionDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 7)]
        public string ApplyingMeasures
        {
            get
            {
                return this.applyingMeasuresField;
            }
            set
            {
                this.applyingMeasuresField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 8)]
        public string PersonsAdministrativeResponsibilityInfo
        {
            get
            {
                return this.personsAdministrativeResponsibilityInfoField;
            }
            set
            {
                this.personsAdministrativeResponsibilityInfoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 9)]
        public string PermittingDocumensAnnulmentInfo
        {
            get
            {
                return this.permittingDocumensAnnulmentInfoField;
            }
            set
            {
                this.permittingDocumensAnnulmentInfoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 10)]
        public string AppealInfo
        {
            get
            {
                return this.appealInfoField;
            }
            set
            {
                this.appealInfoField = value;
            }
        }
    }

    /// <summary>
    /// Продолжительность
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public class ExaminationResultTypeDuration
    {
        private double daysField;

        private bool daysFieldSpecified;

        private double hoursField;

        private bool hoursFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public double Days
        {
            get
            {
                return this.daysField;
            }
            set
            {
                this.daysField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DaysSpecified
        {
            get
            {
                return this.daysFieldSpecified;
            }
            set
            {
                this.daysFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public double Hours
        {
            get
            {
                return this.hoursField;
            }
            set
            {
                this.hoursField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HoursSpecified
        {
            get
            {
                return this.hoursFieldSpecified;
            }
            set
            {
                this.hoursFieldSpecified = value;
            }
        }
    }

    /// <summary>
    /// Сведения о выявленном нарушении
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public class importExaminationsRequestImportExaminationImportOffence
    {

        private string transportGUIDField;

        private string offenceGuidField;

        private object itemField;

        [System.Xml.Serialization.XmlElementAttribute(Namespace = "http://dom.gosuslugi.ru/schema/integration/base/", Order = 0)]
        public string TransportGUID
        {
            get
            {
                return this.transportGUIDField;
            }
            set
            {
                this.transportGUIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string OffenceGuid
        {
            get
            {
                return this.offenceGuidField;
            }
            set
            {
                this.offenceGuidField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CancelOffence", typeof(CancelledInfoWithAttachmentsType), Order = 2)]
        [System.Xml.Serialization.XmlElementAttribute("DeleteOffence", typeof(bool), Order = 2)]
        [System.Xml.Serialization.XmlElementAttribute("FulfileOffence", typeof(FulfileOffenceType), Order = 2)]
        [System.Xml.Serialization.XmlElementAttribute("Offence", typeof(OffenceType), Order = 2)]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }

    /// <summary>
    /// Тип, содержащий сведения об устранении нарушения
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public class FulfileOffenceType
    {
        private System.DateTime actualFulfiledOffenceDateField;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 0)]
        public System.DateTime ActualFulfiledOffenceDate
        {
            get
            {
                return this.actualFulfiledOffenceDateField;
            }
            set
            {
                this.actualFulfiledOffenceDateField = value;
            }
        }
    }

    /// <summary>
    /// Тип, содержащий сведения о выявленном нарушении
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public class OffenceType
    {
        private string numberField;

        private System.DateTime dateField;

        private string shortInfoField;

        private bool isFulfiledOffenceField;

        private bool isFulfiledOffenceFieldSpecified;

        private System.DateTime actualFulfiledOffenceDateField;

        private bool actualFulfiledOffenceDateFieldSpecified;

        private AttachmentType[] attachmentField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string Number
        {
            get
            {
                return this.numberField;
            }
            set
            {
                this.numberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 1)]
        public System.DateTime Date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                this.dateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string ShortInfo
        {
            get
            {
                return this.shortInfoField;
            }
            set
            {
                this.shortInfoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public bool IsFulfiledOffence
        {
            get
            {
                return this.isFulfiledOffenceField;
            }
            set
            {
                this.isFulfiledOffenceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFulfiledOffenceSpecified
        {
            get
            {
                return this.isFulfiledOffenceFieldSpecified;
            }
            set
            {
                this.isFulfiledOffenceFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 4)]
        public System.DateTime ActualFulfiledOffenceDate
        {
            get
            {
                return this.actualFulfiledOffenceDateField;
            }
            set
            {
                this.actualFulfiledOffenceDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActualFulfiledOffenceDateSpecified
        {
            get
            {
                return this.actualFulfiledOffenceDateFieldSpecified;
            }
            set
            {
                this.actualFulfiledOffenceDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Attachment", Order = 5)]
        public AttachmentType[] Attachment
        {
            get
            {
                return this.attachmentField;
            }
            set
            {
                this.attachmentField = value;
            }
        }
    }

    /// <summary>
    /// Сведения о выданном предписании
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public class importExaminationsRequestImportExaminationImportPrecept
    {
        private string transportGUIDField;

        private string preceptGuidField;

        private object itemField;

        [System.Xml.Serialization.XmlElementAttribute(Namespace = "http://dom.gosuslugi.ru/schema/integration/base/", Order = 0)]
        public string TransportGUID
        {
            get
            {
                return this.transportGUIDField;
            }
            set
            {
                this.transportGUIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string PreceptGuid
        {
            get
            {
                return this.preceptGuidField;
            }
            set
            {
                this.preceptGuidField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CancelPrecept", typeof(CancelledInfoWithAttachmentsType), Order = 2)]
        [System.Xml.Serialization.XmlElementAttribute("DeletePrecept", typeof(bool), Order = 2)]
        [System.Xml.Serialization.XmlElementAttribute("FulfilePrecept", typeof(FulfilePreceptType), Order = 2)]
        [System.Xml.Serialization.XmlElementAttribute("Precept", typeof(PreceptType), Order = 2)]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }

    /// <summary>
    /// Тип, содержащий сведения об исполнении предписания
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public class FulfilePreceptType
    {
        private System.DateTime actualFulfiledPreceptDateField;

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 0)]
        public System.DateTime ActualFulfiledPreceptDate
        {
            get
            {
                return this.actualFulfiledPreceptDateField;
            }
            set
            {
                this.actualFulfiledPreceptDateField = value;
            }
        }
    }

    /// <summary>
    /// Тип, содержащий сведения о выданном предписании
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public class PreceptType
    {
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

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string Number
        {
            get
            {
                return this.numberField;
            }
            set
            {
                this.numberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 1)]
        public System.DateTime Date
        {
            get
            {
                return this.dateField;
            }
            set
            {
                this.dateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 2)]
        public System.DateTime Deadline
        {
            get
            {
                return this.deadlineField;
            }
            set
            {
                this.deadlineField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("FIASHouseGUID", Order = 3)]
        public string[] FIASHouseGUID
        {
            get
            {
                return this.fIASHouseGUIDField;
            }
            set
            {
                this.fIASHouseGUIDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public string ShortInfo
        {
            get
            {
                return this.shortInfoField;
            }
            set
            {
                this.shortInfoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public bool IsFulfiledPrecept
        {
            get
            {
                return this.isFulfiledPreceptField;
            }
            set
            {
                this.isFulfiledPreceptField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsFulfiledPreceptSpecified
        {
            get
            {
                return this.isFulfiledPreceptFieldSpecified;
            }
            set
            {
                this.isFulfiledPreceptFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 6)]
        public System.DateTime ActualFulfiledPreceptDate
        {
            get
            {
                return this.actualFulfiledPreceptDateField;
            }
            set
            {
                this.actualFulfiledPreceptDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActualFulfiledPreceptDateSpecified
        {
            get
            {
                return this.actualFulfiledPreceptDateFieldSpecified;
            }
            set
            {
                this.actualFulfiledPreceptDateFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Attachment", Order = 7)]
        public AttachmentType[] Attachment
        {
            get
            {
                return this.attachmentField;
            }
            set
            {
                this.attachmentField = value;
            }
        }
    }

    /// <summary>
    /// Запрос на экспорт проверок
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public class exportExaminationsRequest : BaseType
    {
        private System.DateTime fromField;

        private System.DateTime toField;

        private string versionField;

        public exportExaminationsRequest()
        {
            this.versionField = "11.2.0.1";
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 0)]
        public System.DateTime From
        {
            get
            {
                return this.fromField;
            }
            set
            {
                this.fromField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 1)]
        public System.DateTime To
        {
            get
            {
                return this.toField;
            }
            set
            {
                this.toField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://dom.gosuslugi.ru/schema/integration/base/")]
        public string version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }
    }

    /// <summary>
    /// Информация о проведенной проверке и принятых по итогам ее проведения мерах
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public class exportExaminationResultType
    {
        private string examinationGuidField;

        private string registryNumberField;

        private ExaminationStateType examinationStateField;

        private ExaminationVersionStateType examinationVersionStateField;

        private bool annulledResultField;

        private bool annulledResultFieldSpecified;

        private exportExaminationType examinationField;

        private exportExaminationResultTypeExportPrecept[] exportPreceptField;

        private exportExaminationResultTypeExportOffence[] exportOffenceField;

        public exportExaminationResultType()
        {
            this.annulledResultField = true;
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string ExaminationGuid
        {
            get
            {
                return this.examinationGuidField;
            }
            set
            {
                this.examinationGuidField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string RegistryNumber
        {
            get
            {
                return this.registryNumberField;
            }
            set
            {
                this.registryNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public ExaminationStateType ExaminationState
        {
            get
            {
                return this.examinationStateField;
            }
            set
            {
                this.examinationStateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public ExaminationVersionStateType ExaminationVersionState
        {
            get
            {
                return this.examinationVersionStateField;
            }
            set
            {
                this.examinationVersionStateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public bool AnnulledResult
        {
            get
            {
                return this.annulledResultField;
            }
            set
            {
                this.annulledResultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AnnulledResultSpecified
        {
            get
            {
                return this.annulledResultFieldSpecified;
            }
            set
            {
                this.annulledResultFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public exportExaminationType Examination
        {
            get
            {
                return this.examinationField;
            }
            set
            {
                this.examinationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ExportPrecept", Order = 6)]
        public exportExaminationResultTypeExportPrecept[] ExportPrecept
        {
            get
            {
                return this.exportPreceptField;
            }
            set
            {
                this.exportPreceptField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ExportOffence", Order = 7)]
        public exportExaminationResultTypeExportOffence[] ExportOffence
        {
            get
            {
                return this.exportOffenceField;
            }
            set
            {
                this.exportOffenceField = value;
            }
        }
    }

    /// <summary>
    /// Проверка юридического лица, индивидуального предпринимателя
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public class exportExaminationType
    {
        private exportExaminationTypeExaminationOverview examinationOverviewField;

        private exportExaminationTypeRegulatoryAuthorityInformation regulatoryAuthorityInformationField;

        private exportExaminationTypeNotificationInfo notificationInfoField;

        private exportExaminationTypeExaminationInfo examinationInfoField;

        private exportExaminationTypeExecutingInfo executingInfoField;

        private exportExaminationTypeResultsInfo resultsInfoField;

        private exportExaminationTypeExaminationChangeInfo examinationChangeInfoField;

        private CancelledInfoWithAttachmentsType cancelledInfoField;

        private AttachmentType[] attachmentsField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public exportExaminationTypeExaminationOverview ExaminationOverview
        {
            get
            {
                return this.examinationOverviewField;
            }
            set
            {
                this.examinationOverviewField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public exportExaminationTypeRegulatoryAuthorityInformation RegulatoryAuthorityInformation
        {
            get
            {
                return this.regulatoryAuthorityInformationField;
            }
            set
            {
                this.regulatoryAuthorityInformationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public exportExaminationTypeNotificationInfo NotificationInfo
        {
            get
            {
                return this.notificationInfoField;
            }
            set
            {
                this.notificationInfoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public exportExaminationTypeExaminationInfo ExaminationInfo
        {
            get
            {
                return this.examinationInfoField;
            }
            set
            {
                this.examinationInfoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public exportExaminationTypeExecutingInfo ExecutingInfo
        {
            get
            {
                return this.executingInfoField;
            }
            set
            {
                this.executingInfoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public exportExaminationTypeResultsInfo ResultsInfo
        {
            get
            {
                return this.resultsInfoField;
            }
            set
            {
                this.resultsInfoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 6)]
        public exportExaminationTypeExaminationChangeInfo ExaminationChangeInfo
        {
            get
            {
                return this.examinationChangeInfoField;
            }
            set
            {
                this.examinationChangeInfoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 7)]
        public CancelledInfoWithAttachmentsType CancelledInfo
        {
            get
            {
                return this.cancelledInfoField;
            }
            set
            {
                this.cancelledInfoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Attachments", Order = 8)]
        public AttachmentType[] Attachments
        {
            get
            {
                return this.attachmentsField;
            }
            set
            {
                this.attachmentsField = value;
            }
        }
    }

    /// <summary>
    /// Общие сведения о проверке
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public class exportExaminationTypeExaminationOverview
    {
        private object[] itemsField;

        private ItemsChoiceType11[] itemsElementNameField;

        private exportExaminationTypeExaminationOverviewExaminationTypeType examinationTypeTypeField;

        private nsiRef oversightActivitiesRefField;

        private nsiRef examinationFormField;

        private string orderNumberField;

        private System.DateTime orderDateField;

        private bool orderDateFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute("ShouldBeRegistered", typeof(bool), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("ShouldNotBeRegistered", typeof(bool), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("URIRegistrationDate", typeof(System.DateTime), DataType = "date", Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("URIRegistrationNumber", typeof(string), DataType = "integer", Order = 0)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName", Order = 1)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType11[] ItemsElementName
        {
            get
            {
                return this.itemsElementNameField;
            }
            set
            {
                this.itemsElementNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public exportExaminationTypeExaminationOverviewExaminationTypeType ExaminationTypeType
        {
            get
            {
                return this.examinationTypeTypeField;
            }
            set
            {
                this.examinationTypeTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public nsiRef OversightActivitiesRef
        {
            get
            {
                return this.oversightActivitiesRefField;
            }
            set
            {
                this.oversightActivitiesRefField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public nsiRef ExaminationForm
        {
            get
            {
                return this.examinationFormField;
            }
            set
            {
                this.examinationFormField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public string OrderNumber
        {
            get
            {
                return this.orderNumberField;
            }
            set
            {
                this.orderNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "date", Order = 6)]
        public System.DateTime OrderDate
        {
            get
            {
                return this.orderDateField;
            }
            set
            {
                this.orderDateField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrderDateSpecified
        {
            get
            {
                return this.orderDateFieldSpecified;
            }
            set
            {
                this.orderDateFieldSpecified = value;
            }
        }
    }

    /// <summary>
    /// Вид проверки
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://dom.gosuslugi.ru/schema/integration/inspection/")]
    public class exportExaminationTypeExaminationOverviewExaminationTypeType
    {
        private object itemField;

        [System.Xml.Serialization.XmlElementAttribute("Scheduled", typeof(exportExaminationTypeExaminationOverviewExaminationTypeTypeScheduled), Order = 0)]
        [System.Xml.Serialization.XmlElementAttribute("Unscheduled", typeof(exportExaminationTypeExaminationOverviewExaminationTypeTypeUnscheduled), Order = 0)]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }

    #endregion
}
