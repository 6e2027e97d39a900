namespace GisGkhApi.InspectionService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemChoiceType {
        
        WorkDays,
        
        WorkHours,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemChoiceType1 {
        
        SenderID,
        
        orgPPAGUID,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemChoiceType2 {
        
        WorkDays,

        WorkHours,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemChoiceType3 {
        
        WorkDays,

        WorkHours,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemChoiceType4 {
        
        WorkDays,

        WorkHours,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemsChoiceType10 {
        
        AnnulExamination,
        
        AnnulExaminationResults,
        
        CancelExamination,
        
        CancelExaminationResults,
        
        Examination,
        
        ExaminationChangeInfo,
        
        ImportOffence,
        
        ImportPrecept,
        
        ResultsInfo,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemsChoiceType11 {
        
        ShouldBeRegistered,
        
        ShouldNotBeRegistered,
        
        URIRegistrationDate,
        
        URIRegistrationNumber,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemsChoiceType12 {
        
        NotRequired,
        
        NotificationDate,
        
        NotificationMethod,
        
        RequiredAndNotSent,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemsChoiceType13 {
        
        HasNoOffence,
        
        HasOffence,
        
        IdentifiedOffencesInfo,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemsChoiceType14 {
        
        ReceievedFromURI,
        
        ShouldBeRegistered,
        
        ShouldNotBeRegistered,
        
        URIExaminationState,
        
        URIRegistrationDate,
        
        URIRegistrationNumber,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemsChoiceType17 {
        
        FamiliarizationDate,

        FamiliarizedPerson,
        
        IsSigned,
        
        NotFamiliarize,
        
        PersonRefused,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemsChoiceType18 {
        
        ExaminationGuid,
        
        URIRegistrationNumber,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemsChoiceType2 {
        
        [System.Xml.Serialization.XmlEnumAttribute("##any:")]
        Item,
        
        KeyName,
        
        KeyValue,
        
        MgmtData,
        
        PGPData,
        
        RetrievalMethod,
        
        SPKIData,
        
        X509Data,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemsChoiceType3 {
        
        ShouldBeRegistered,
        
        ShouldNotBeRegistered,
        
        URIRegistrationPlanNumber,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemsChoiceType4 {
        
        ShouldBeRegistered,
        
        ShouldNotBeRegistered,
        
        URIRegistrationPlanNumber,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemsChoiceType5 {
        
        ShouldBeRegistered,
        
        ShouldNotBeRegistered,
        
        URIRegistrationDate,
        
        URIRegistrationNumber,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemsChoiceType6 {
        
        NotRequired,
        
        NotificationDate,
        
        NotificationMethod,
        
        RequiredAndNotSent,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemsChoiceType7 {
        
        Agreed,
        
        DecisionDate,
        
        DecisionPlace,
        
        NoAgreementInformation,
        
        OrderDate,
        
        OrderNumber,
        
        Rejected,
        
        SignerName,
        
        SignerPosition,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemsChoiceType8 {
        
        HasNoOffence,
        
        HasOffence,
        
        IdentifiedOffencesInfo,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/", IncludeInSchema=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ItemsChoiceType9 {
        
        FamiliarizationDate,

        FamiliarizedPerson,
        
        IsSigned,
        
        NotFamiliarize,
        
        PersonRefused,
    }

    /// <summary>
    /// Описание статуса проверки в реестре проверок
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ExaminationStateType {
        
        Planned,
        
        Assigned,
        
        Finished,
        
        Cancelled,
        
        Annulled,
    }

    /// <summary>
    /// Описание статуса версии в реестре проверок
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum ExaminationVersionStateType {
        
        Active,
    }

    /// <summary>
    /// Описание статуса документа плана
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum InspectionPlanStateType {
        
        Signed,
    }

    /// <summary>
    /// Описание статуса нарушения
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum OffenceStateType {
        
        Active,
        
        Cancelled,
        
        Fulfiled,
        
        NotFilled,
    }

    /// <summary>
    /// Описание статуса проверки
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum PlannedExaminationStateType {
        
        Planned,
        
        Cancelled,
        
        Finished,
        
        Annulled,
    }

    /// <summary>
    /// Описание статуса версии в плановой проверки
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum PlannedExaminationVersionStateType {
        
        Active,
    }

    /// <summary>
    /// Описание статуса предписания
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum PreceptStateType {

        Active,

        Cancelled,

        Fulfiled,

        NotFilled,
    }

    /// <summary>
    /// Описание статуса отправки проверки в ГИС ЕРП
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/inspection/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    public enum exportExaminationURIStateResultTypeURIExaminationState {
        
        Placed,
        
        NotPlaced,
        
        Sent,
        
        NotSent,
    }
}
