using System;
using System.Collections.Generic;
using System.Linq;
using GisGkhApi.NsiService;
namespace GisGkhApi
{
    public enum PaymentDocState
    {
        Recall,
        Propose,
        InDraft
    }
}
namespace GisGkhApi.BillsService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills-service/", ConfigurationName="BillsService.BillsPortsType")]
    public interface BillsPortsType {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importPaymentDocumentData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.BillsService.Fault), Action="urn:importPaymentDocumentData", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.ServiceInformationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.ServicePDType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PDServiceChargeType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PaymentDocumentType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PaymentInformationKeyType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.BaseType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        importPaymentDocumentDataResponse importPaymentDocumentData(importPaymentDocumentDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportPaymentDocumentData", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.BillsService.Fault), Action="urn:exportPaymentDocumentData", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.ServiceInformationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.ServicePDType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PDServiceChargeType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PaymentDocumentType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PaymentInformationKeyType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.BaseType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        exportPaymentDocumentDataResponse exportPaymentDocumentData(exportPaymentDocumentDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportNotificationsOfOrderExecution", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.BillsService.Fault), Action="urn:exportNotificationsOfOrderExecution", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.ServiceInformationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.ServicePDType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PDServiceChargeType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PaymentDocumentType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PaymentInformationKeyType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.BaseType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        exportNotificationsOfOrderExecutionResponse exportNotificationsOfOrderExecution(exportNotificationsOfOrderExecutionRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importAcknowledgment", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.BillsService.Fault), Action="urn:importAcknowledgment", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.ServiceInformationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.ServicePDType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PDServiceChargeType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PaymentDocumentType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PaymentInformationKeyType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.BaseType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        importAcknowledgmentResponse importAcknowledgment(importAcknowledgmentRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importInsuranceProduct", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.BillsService.Fault), Action="urn:importInsuranceProduct", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.ServiceInformationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.ServicePDType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PDServiceChargeType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PaymentDocumentType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PaymentInformationKeyType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.BaseType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        importInsuranceProductResponse importInsuranceProduct(importInsuranceProductRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportInsuranceProduct", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.BillsService.Fault), Action="urn:exportInsuranceProduct", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.ServiceInformationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.ServicePDType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PDServiceChargeType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PaymentDocumentType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PaymentInformationKeyType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.BaseType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        exportInsuranceProductResponse exportInsuranceProduct(exportInsuranceProductRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importRSOSettlements", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.BillsService.Fault), Action="urn:importRSOSettlements", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.ServiceInformationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.ServicePDType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PDServiceChargeType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PaymentDocumentType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PaymentInformationKeyType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.BaseType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        importRSOSettlementsResponse importRSOSettlements(importRSOSettlementsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:importIKUSettlements", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.BillsService.Fault), Action="urn:importIKUSettlements", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.ServiceInformationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.ServicePDType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PDServiceChargeType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PaymentDocumentType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PaymentInformationKeyType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.BaseType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        importIKUSettlementsResponse importIKUSettlements(importIKUSettlementsRequest1 request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:exportSettlements", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(GisGkhApi.BillsService.Fault), Action="urn:exportSettlements", Name="Fault", Namespace="http://dom.gosuslugi.ru/schema/integration/base/")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.ServiceInformationType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.ServicePDType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PDServiceChargeType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PaymentDocumentType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.PaymentInformationKeyType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(GisGkhApi.BillsService.BaseType))]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        exportSettlementsResponse exportSettlements(exportSettlementsRequest1 request);
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://dom.gosuslugi.ru/schema/integration/bills/")]
    public enum ExportSettlementResultTypeReportingPeriodReportPeriodStatusStatus {
        Posted,
        
        Draft,
        
        Annul,
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/bills/", IncludeInSchema=false)]
    public enum ItemChoiceType {
        
        Expose,
        
        Withdraw,
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/base/", IncludeInSchema=false)]
    public enum ItemChoiceType1 {
        
        SenderID,
        
        orgPPAGUID,
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/payments-base/", IncludeInSchema=false)]
    public enum ItemChoiceType2 {
        
        ASType,
        
        HSType,
        
        MSType,
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://dom.gosuslugi.ru/schema/integration/payments-base/", IncludeInSchema=false)]
    public enum ItemChoiceType3 {
        
        ASType,
        
        HSType,
        
        MSType,
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#", IncludeInSchema=false)]
    public enum ItemsChoiceType {
        
        [System.Xml.Serialization.XmlEnumAttribute("##any:")]
        Item,
        
        X509CRL,
        
        X509Certificate,
        
        X509IssuerSerial,
        
        X509SKI,
        
        X509SubjectName,
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#", IncludeInSchema=false)]
    public enum ItemsChoiceType1 {
        
        [System.Xml.Serialization.XmlEnumAttribute("##any:")]
        Item,
        
        PGPKeyID,
        
        PGPKeyPacket,
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1073.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.w3.org/2000/09/xmldsig#", IncludeInSchema=false)]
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
}
namespace GisGkhApi.Data.NsiCustom
{
    /// <summary>
    /// Абстрактный класс для обработки NSI кастомных элементов справочников
    /// </summary>
    public abstract class NsiCustomBase
    {
        /// <summary>
        /// Таблица кастомного элемента
        /// </summary>
        internal abstract string _Table { get; }
        /// <summary>
        /// Таблица NSI для синхронизации
        /// </summary>
        internal abstract string _NsiTableName { get; }
        /// <summary>
        /// Реестровый номер НСИ
        /// </summary>
        internal abstract string _RegistryNumber { get; }
        /// <summary>
        /// Тип запрошенного элемента
        /// </summary>
        internal abstract Type _RequestedType { get; }
        /// <summary>
        /// Создание и/или обновление элементов справочника
        /// </summary>
        internal abstract void CreateOrUpdate();
        /// <summary>
        /// Хелпер данных профиля
        /// </summary>
        public ProfileDataHelper dataHelper { get; set; }
        /// <summary>
        /// Данные из локальной БД
        /// </summary>
        internal List<CustomBase> DataFromDB { get; set; }
        /// <summary>
        /// Данные из API
        /// </summary>
        internal List<CustomBase> DataFromApi { get; set; }
        /// <summary>
        /// Заполнение DataFromDB
        /// </summary>
        internal void FillFromDB()
        {
            var rows = dataHelper.Set.GetRows(_Table);
            DataFromDB = rows.Select(row => (CustomBase)Activator.CreateInstance(_RequestedType, row, dataHelper)).ToList();
        }
        /// <summary>
        /// Заполнение DataFromApi
        /// </summary>
        internal void FillFromAPI()
        {
            try
            {
                TryFillFromAPI();
            }
            catch (Exception ex)
            {
                try
                {
                    TryFillFromAPIPaging();
                }
                catch (Exception ex2)
                {
                    throw new Exception(ex2.Message, ex);
                }
            }
        }
        /// <summary>
        /// Заполнение DataFromApi
        /// </summary>
        private void TryFillFromAPI()
        {
                var operationResult = dataHelper.Client.SendRequest(() => dataHelper.Client.service.exportDataProviderNsiItem(new GisGkhApi.NsiService.exportDataProviderNsiItemRequest { RegistryNumber = _RegistryNumber.ToString() }));

                var ErrorMessage = GisGkhApiClient.GetErrorMessage(operationResult);

                if (ErrorMessage != null)
                {
                    if (ErrorMessage.ErrorCode == "INT002012")
                        return;
                    else 
                        GisGkhApiClient.ThrowErrorIfExists(operationResult);
                }

                var nsiItem = GisGkhApiClient.GetItem<NsiItemType>(operationResult);

                DataFromApi = nsiItem.NsiElement.Select(apiNsiElement => (CustomBase)Activator.CreateInstance(_RequestedType, apiNsiElement, dataHelper)).ToList();

        }
        /// <summary>
        /// Заполнение DataFromApi постранично
        /// </summary>
        private void TryFillFromAPIPaging()
        {
            var elements = new List<CustomBase>();
            int totalPages = 1;
            for (int page = 1; page <= totalPages; page++)
            {
                var operationResult = dataHelper.Client.SendRequest(() => dataHelper.Client.service.exportDataProviderNsiPagingItem(new GisGkhApi.NsiService.exportDataProviderNsiPagingItemRequest { RegistryNumber = _RegistryNumber.ToString(), Page = page }));

                var ErrorMessage = GisGkhApiClient.GetErrorMessage(operationResult);

                if (ErrorMessage != null)
                {
                    if (ErrorMessage.ErrorCode == "INT002012")
                        return;
                    else
                        GisGkhApiClient.ThrowErrorIfExists(operationResult);
                }

                var nsiItem = GisGkhApiClient.GetItem<exportNsiPagingItemResultNsiItem>(operationResult);

                totalPages = nsiItem.TotalPages;
                elements.AddRange(nsiItem.NsiElement.Select(apiNsiElement => (CustomBase)Activator.CreateInstance(_RequestedType, apiNsiElement, dataHelper)));
            }
            DataFromApi = elements;
        }
        /// <summary>
        /// Сохранение модели данных <see cref="CustomBase"/> в таблицы локальной БД для дальнейшей синхронизации
        /// </summary>
        internal void SaveToNsiTable()
        {
            if (DataFromApi == null)
                return;
            dataHelper.Client.nsiHelper.ClearNsiTable(_RegistryNumber);
            var rowNSI = dataHelper.Set.NewRow("NSI");
            rowNSI["NSI_NAME"] = _NsiTableName;
            rowNSI["NSI_REGISTRYNUMBER"] = _RegistryNumber;
            rowNSI["NSI_MODIFIEDTIME"] = DateTime.Now;
            DataFromApi.ForEach(p => p.SaveToNsiTable(rowNSI["NSI_ID"]));
            dataHelper.Set.Save();
        }
        /// <summary>
        /// Сохранение в таблицу кастомного элемента
        /// </summary>
        internal void SaveToDB()
        {
            dataHelper.Set.ClearTables(_Table);
            if (DataFromApi != null && DataFromApi.Any())
                DataFromApi.GroupBy(x => x.ServiceName).Select(x => x.First()).ToList().ForEach(p => p.SaveToDB());
            dataHelper.Set.Save();
        }
        /// <summary>
        /// Синхронизация справочника
        /// </summary>
        internal void Synchronize()
        {
            FillFromDB();
            FillFromAPI();
            if (DataFromDB != null || DataFromDB.Count != 0)
            {
                CreateOrUpdate();
                FillFromAPI();
            }
            SaveToNsiTable();
            SaveToDB();
        }
        /// <summary>
        /// Экспорт справочника
        /// </summary>
        internal void ExportFromApi()
        {
            FillFromAPI();
            SaveToDB();
        }
    }

    /// <summary>
    /// Класс для обработки
    /// Кастомного элемента - результат выполнения работ по содержанию и ремонту дома
    /// </summary>
    public sealed class OrganizationWork : CustomBase
    {
        public override string ElementGuid { get; set; }
        public override DateTime ModifiedDate { get; set; }
        public override bool IsActual { get; set; }
        public override string ServiceName { get; set; }
        public override string Code { get; set; }

        public string KindName { get; set; }
        public string UnitName { get; set; }
        public string OKEI { get; set; }
        public string[] ReqWorksNames { get; set; }

        /// <summary>
        /// Класс OrganizationWork
        /// Конструктор Модели данных элемента Результат выполнения работ по содержанию и ремонту дома
        /// </summary>
        /// <param name="rowData"><see cref="DBSetExtension.DBRow"/> с данными из локальной БД</param>
        /// <param name="dataHelper"><see cref="ProfileDataHelper"/> Экземпляр ProfileDataHelper</param>
        public OrganizationWork(DBSetExtension.DBRow rowData, ProfileDataHelper dataHelper) : base(dataHelper)
        {
            if (rowData == null)
                throw new Exception("RowData не может быть null");

            var boolstr = Convert.ToString(rowData["MKDCOMPLETEWORKTYPEG_ISACTUAL"]);
            if (!string.IsNullOrEmpty(boolstr))
            {
                if (boolstr == "Да")
                    IsActual = true;
                else if (boolstr == "Нет")
                    IsActual = false;
                else
                    throw new Exception("Не распознано обязательное поле - \"Актуальность элемента справочника\", допустимые значения \"Да\", \"Нет\"");
            }
            else
                throw new Exception("Не заполнено обязательное поле - \"Актуальность элемента справочника\"");
            ServiceName = Convert.ToString(rowData["MKDCOMPLETEWORKTYPEG_NAME"]);
            if (string.IsNullOrEmpty(ServiceName))
                throw new Exception("Не заполнено обязательное поле - \"Название работы/услуги\"");
            KindName = Convert.ToString(rowData["MKDCOMPLETEWORKTYPEG_KINDNAME"]);
            if (string.IsNullOrEmpty(KindName))
                throw new Exception("Не заполнено обязательное поле - \"Вид работы\"");
            UnitName = Convert.ToString(rowData["MKDCOMPLETEWORKTYPEG_UNITNAME"]);
            OKEI = Convert.ToString(rowData["MKDCOMPLETEWORKTYPEG_OKEI"]);
            if (string.IsNullOrEmpty(UnitName) && string.IsNullOrEmpty(OKEI))
                throw new Exception("Не заполнено ни одно из полей обязательного элемента - \"Единица измерения\", или \"ОКЕИ\"");
            var reqWorksNames = new List<string>();
            foreach (var mkdreqworksRow in set.GetRows("MKDREQWORKS", "MKDCOMPLETEWORKTYPEG_ID", rowData["MKDCOMPLETEWORKTYPEG_ID"]))
                reqWorksNames.Add(Convert.ToString(mkdreqworksRow["MKDREQWORKS_NAME"]));
            ReqWorksNames = reqWorksNames.ToArray();
            if (ReqWorksNames.Count() == 0)
                throw new Exception("Не заполнено ни одного обязательного поля \"Обязательные работы, обеспечивающие надлежащее содержание МКД\"");
        }
        /// <summary>
        /// Класс OrganizationWork
        /// Конструктор Модели данных элемента Результат выполнения работ по содержанию и ремонту дома
        /// </summary>
        /// <param name="nsiElement">exportDataProviderNsiItem NsiElementType <see cref="NsiElementType"/></param>
        /// <param name="dataHelper"><see cref="ProfileDataHelper"/> Экземпляр ProfileDataHelper</param>
        public OrganizationWork(NsiElementType nsiElement, ProfileDataHelper dataHelper) : base(dataHelper)
        {
            ElementGuid = nsiElement.GUID;
            ModifiedDate = nsiElement.Items.OrderBy(p => p.Date).FirstOrDefault();
            IsActual = nsiElement.IsActual;
            Code = nsiElement.Code;
            ServiceName = nsiElement.NsiElementField.GetElement<NsiElementStringFieldType>("Наименование работы в системе").Value;
            KindName = nsiHelper.GetNsiValue(nsiElement.NsiElementField.GetElement<NsiElementNsiRefFieldType>("Вид работ").NsiRef.Ref);
            bool IsOKEI = nsiElement.NsiElementField.GetElement<NsiElementBooleanFieldType>("Единица измерения (принадлежит ОКЕИ)").Value;
            if (IsOKEI)
            {
                var okeiCode = nsiElement.NsiElementField.GetElement<NsiElementOkeiRefFieldType>("Единица измерения").Code;
                var okeiName = set.GetRow("OKEI", "OKEI_CODE", okeiCode)["OKEI_NAME"].ToString();
                OKEI = okeiName;
            }
            else
                UnitName = nsiElement.NsiElementField.GetElement<NsiElementStringFieldType>("Единица измерения (текстовое поле)").Value;
            
            var reqWorks = nsiElement.NsiElementField.GetElements<NsiElementNsiRefFieldType>("Список обязательных работ");
            var reqWorksNames = new List<string>();
            if (reqWorks.Count > 0)
                foreach (var reqWork in reqWorks)
                    reqWorksNames.Add(nsiHelper.GetNsiValue(reqWork.NsiRef.Ref));
            else
                return;

            ReqWorksNames = reqWorksNames.ToArray();
            return;
        }

        /// <summary>
        /// Возвращает объект для добавления элемента
        /// </summary>
        /// <param name="elementGuid">GUID - уникальный идентификатор НСИ элемента, добавляемого в справочник (патч)</param>
        /// <returns>Объект для добавления элемента</returns>
        public override object GetCreateData(string elementGuid = "")
        {
            var importOrganizationWorkType = new GisGkhApi.NsiService.ImportOrganizationWorkType();
            if (!string.IsNullOrEmpty(elementGuid))
                importOrganizationWorkType.ElementGuid = elementGuid;
            importOrganizationWorkType.ImportOrganizationWork = null;
            if (!string.IsNullOrEmpty(OKEI))
            {
                var okeiCode = set.GetRow("OKEI", "OKEI_NAME", OKEI)["OKEI_CODE"].ToString().PadLeft(3, '0');
                importOrganizationWorkType.Item = okeiCode;
                importOrganizationWorkType.ItemElementName = GisGkhApi.NsiService.ItemChoiceType2.OKEI;
            }
            else if (!string.IsNullOrEmpty(UnitName))
            {
                importOrganizationWorkType.Item = UnitName;
                importOrganizationWorkType.ItemElementName = GisGkhApi.NsiService.ItemChoiceType2.StringDimensionUnit;
            }
            var reqworks = new List<GisGkhApi.NsiService.nsiRef>();
            foreach (var item in ReqWorksNames)
                reqworks.Add(nsiHelper.GetNsi<GisGkhApi.NsiService.nsiRef>(67, item, true));
            importOrganizationWorkType.RequiredServiceRef = reqworks.ToArray();
            importOrganizationWorkType.ServiceTypeRef = nsiHelper.GetNsi<GisGkhApi.NsiService.nsiRef>(56, KindName);
            importOrganizationWorkType.TransportGUID = ServiceHelper.GenerateGUID();
            importOrganizationWorkType.WorkName = ServiceName;
            return importOrganizationWorkType;
        }

        /// <summary>
        /// Возвращает объект для восстановления элемента
        /// </summary>
        /// <param name="elementGuid">GUID - уникальный идентификатор НСИ элемента, доступного для восстановления в справочнике</param>
        /// <returns>Объект для восстановления элемента</returns>
        public override object GetRecoverData(string elementGuid)
        {
            return new GisGkhApi.NsiService.importOrganizationWorksRequestRecoverOrganizationWork()
            {
                ElementGuid = elementGuid,
                HierarchyRecover = true,
                HierarchyRecoverSpecified = true,
                TransportGUID = ServiceHelper.GenerateGUID()
            };
        }

        /// <summary>
        /// Возврашает объект для удаления элемента
        /// </summary>
        /// <param name="elementGuid">GUID - уникальный идентификатор НСИ элемента, доступного для удаления в справочнике</param>
        /// <returns>Объект для удаления элемента</returns>
        public override object GetDeleteData(string elementGuid)
        {
            return new GisGkhApi.NsiService.importOrganizationWorksRequestDeleteOrganizationWork()
            {
                ElementGuid = elementGuid,
                TransportGUID = ServiceHelper.GenerateGUID()
            };
        }

        internal override void SaveToDB()
        {
            var rowData = set.NewRow("MKDCOMPLETEWORKTYPEG");
            rowData["MKDCOMPLETEWORKTYPEG_ISACTUAL"] = BoolToString(IsActual);
            rowData["MKDCOMPLETEWORKTYPEG_NAME"] = ServiceName;
            rowData["MKDCOMPLETEWORKTYPEG_KINDNAME"] = KindName;
            rowData["MKDCOMPLETEWORKTYPEG_UNITNAME"] = UnitName;
            rowData["MKDCOMPLETEWORKTYPEG_OKEI"] = OKEI;
            foreach (var reqWork in ReqWorksNames)
                set.NewRow("MKDREQWORKS", "MKDCOMPLETEWORKTYPEG_ID", rowData["MKDCOMPLETEWORKTYPEG_ID"], "MKDREQWORKS_NAME", reqWork);
        }
    }
}
namespace GisGkhApi.Data.NsiCustom
{
    public abstract class CustomBase
    {
        internal GisGkhApiClient Client;
        internal DBSetExtension.DBSet set;
        internal ServiceHelper service;
        internal NsiHelper nsiHelper;
        public abstract string ServiceName { get; set; }
        public abstract bool IsActual { get; set; }
        public abstract string ElementGuid { get; set; }
        public abstract DateTime ModifiedDate { get; set; }
        public abstract string Code { get; set; }

        /// <summary>
        /// Возвращает объект для добавления элемента
        /// </summary>
        /// <param name="elementGuid">GUID - уникальный идентификатор НСИ элемента, добавляемого в справочник (патч)</param>
        /// <returns>Объект для добавления элемента</returns>
        public abstract object GetCreateData(string elementGuid = "");

        /// <summary>
        /// Возвращает объект для восстановления элемента
        /// </summary>
        /// <param name="elementGuid">GUID - уникальный идентификатор НСИ элемента, доступного для восстановления в справочнике</param>
        /// <returns>Объект для восстановления элемента</returns>
        public abstract object GetRecoverData(string elementGuid);

        /// <summary>
        /// Возврашает объект для удаления элемента
        /// </summary>
        /// <param name="elementGuid">GUID - уникальный идентификатор НСИ элемента, доступного для удаления в справочнике</param>
        /// <returns>Объект для удаления элемента</returns>
        public abstract object GetDeleteData(string elementGuid);

        internal CustomBase(ProfileDataHelper dataHelper)
        {
            Client = dataHelper.Client;
            set = dataHelper.Set;
            service = dataHelper.Client.service;
            nsiHelper = dataHelper.nsiHelper;
        }

        internal void SaveToNsiTable(object NSI_ID)
        {
            var row = set.NewRow("NSIITEM", "NSI_ID", NSI_ID);
            row["NSIITEM_ISACTUAL"] = IsActual;
            row["NSIITEM_CODE"] = Code;
            row["NSIITEM_GUID"] = ElementGuid;
            row["NSIITEM_MODIFIEDTIME"] = DateTime.Now;
            row["NSIITEM_VALUE"] = ServiceName;
        }
        internal abstract void SaveToDB();

        protected string BoolToString(bool boolValue) => boolValue ? "Да" : "Нет";
        protected string BoolToString(bool? boolValue)
        {
            if (boolValue != null)
                return ((bool)boolValue) ? "Да" : "Нет";
            return string.Empty;
        }
    }
}
