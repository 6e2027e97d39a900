namespace GisGkhHttp.Resource.ServiceResources
{
    /// <summary>
    ///     Http-клиент для работы с сервисом Ведение договоров
    /// </summary>
    static class AgreementsManagementService
    {
        /// <summary>
        ///     В схемах Web-методов сервиса сущностные вершины задается над разными корневыми вершинами,
        /// </summary>
        /// <param name="part"></param>
        /// <returns></returns>
        private static string ToUrl(string part)
        {
            // The report, payment, rate consumption and tariff groups all sit under this one
            // prefix. For example, ToUrl("/tariff/value/:valueGuid/removal") gives
            // "/agreements/management/tariff/value/:valueGuid/removal". Paging segments use page
            // and itemsPerPage, not the pageIndex and elementsPerPage used in the work planning
            // and voting addresses.
            return "/agreements/management" + part;
        }

        /// <summary>
        ///     Поиск договоров, соглашений и протоколов разногласий
        /// </summary>
        public static AgreementResource agreementReportSearchResource = new AgreementResource(ToUrl("/report/search"));

        /// <summary>
        ///     Создание нового или изменение существующего договора, соглашения или протокола разногласий
        /// </summary>
        public static AgreementResource agreementReportResource = new AgreementResource(ToUrl("/report/"));

        /// <summary>
        ///     Получение договора, соглашения или протокола разногласий
        /// </summary>
        public static AgreementResource agreementReportDataResource = new AgreementResource(ToUrl("/report/:guid"));

        /// <summary>
        ///     Удаление договора, соглашения или протокола разногласий
        /// </summary>
        public static AgreementResource agreementReportRemovalResource = new AgreementResource(ToUrl("/report/:guid/removal"));

        /// <summary>
        ///     Согласование/отмена публикации договора, соглашения или протокола разногласий
        /// </summary>
        public static AgreementResource agreementReportApprovalResource = new AgreementResource(ToUrl("/report/approval"));

        /// <summary>
        ///     Активация новой версии
        /// </summary>
        public static AgreementResource agreementReportVersionResource = new AgreementResource(ToUrl("/report/version/:guid"));

        /// <summary>
        ///     Прекращение договора, соглашения или протокола разногласий
        /// </summary>
        public static AgreementResource agreementReportAnnuledResource = new AgreementResource(ToUrl("/report/termination"));

        #region /agreements/management/payment

        /// <summary>
        ///     Создание нового или изменение существующего документа в строке обоснования расчета платы за жилое помещение и
        ///     коммунальные услуги
        /// </summary>
        public static AgreementResource agreementPaymentResource = new AgreementResource(ToUrl("/payment/"));

        /// <summary>
        ///     Поиск документов в перечне обоснований расчета платы за жилое помещение и коммунальные услуги по домам
        /// </summary>
        public static AgreementResource agreementPaymentSearchResource = new AgreementResource(ToUrl("/payment/search;page=:page;itemsPerPage=:itemsPerPage"));

        /// <summary>
        ///     Получение текущего документа в перечне обоснований расчета платы за жилое помещение и коммунальные услуги
        /// </summary>
        public static AgreementResource agreementPaymentDataResource = new AgreementResource(ToUrl("/payment/:guid"));

        /// <summary>
        ///     Активация новой версии документа в перечне обоснований расчета платы за жилое помещение и коммунальные услуги
        /// </summary>
        public static AgreementResource agreementPaymentVersionResource = new AgreementResource(ToUrl("/payment/version/:versionInfoGuid"));

        /// <summary>
        ///     Согласование или отмена публикации документа
        /// </summary>
        public static AgreementResource agreementPaymentApprovalResource = new AgreementResource(ToUrl("/payment/approval"));

        /// <summary>
        ///     Аннулирование документа
        /// </summary>
        public static AgreementResource agreementPaymentAnnuledResource = new AgreementResource(ToUrl("/payment/termination"));

        /// <summary>
        ///     Удаление документа
        /// </summary>
        public static AgreementResource agreementPaymentRemovalResource = new AgreementResource(ToUrl("/payment/:guid/removal"));

        #endregion

        /// <summary>
        ///     Поиск значений тарифов на дополнительные коммунальные услуги (в части норматива потребления)
        /// </summary>
        public static AgreementResource rateConsumptionSearchResource = new AgreementResource(ToUrl("/rate/consumption/search;page=:page;itemsPerPage=:itemsPerPage"));

        /// <summary>
        ///     Создание значения тарифа на дополнительные ком. услуги (в части норматива потребления)
        /// </summary>
        public static AgreementResource rateConsumptionSaveResource = new AgreementResource(ToUrl("/rate/consumption"));

        /// <summary>
        ///     Получение значения тарифа на дополнительные ком. услуги (в части норматива потребления)
        /// </summary>
        public static AgreementResource rateConsumptionDataResource = new AgreementResource(ToUrl("/rate/consumption/:guid"));

        /// <summary>
        ///     Удаление значения тарифа на дополнительные ком. услуги (в части норматива потребления)
        /// </summary>
        public static AgreementResource rateConsumptionRemovalResource = new AgreementResource(ToUrl("/rate/consumption/:guid/removal"));

        /// <summary>
        ///     Утверждение значения тарифа на дополнительные ком. услуги (в части норматива потребления)
        /// </summary>
        public static AgreementResource rateConsumptionApprovalResource = new AgreementResource(ToUrl("/rate/consumption/approval"));

        /// <summary>
        ///     Прекращение значения тарифа на дополнительные ком. услуги (в части норматива потребления)
        /// </summary>
        public static AgreementResource rateConsumptionTerminationResource = new AgreementResource(ToUrl("/rate/consumption/termination"));

        /// <summary>
        ///     Поиск документов об установлении тарифов (в частности)
        /// </summary>
        public static AgreementResource tariffSearchResource = new AgreementResource(ToUrl("/tariff/search;page=:page;itemsPerPage=:itemsPerPage"));

        /// <summary>
        ///     Создание документов об установлении тарифов (в частности)
        /// </summary>
        public static AgreementResource tariffSaveResource = new AgreementResource(ToUrl("/tariff"));

        /// <summary>
        ///     Удаление документа установления тарифов
        /// </summary>
        public static AgreementResource tariffRemovalResource = new AgreementResource(ToUrl("/tariff/:guid/removal"));

        /// <summary>
        ///     Получение текущей версии документа установления тарифов
        /// </summary>
        public static AgreementResource tariffDataResource = new AgreementResource(ToUrl("/tariff/:guid"));

        /// <summary>
        ///     Удаление значения тарифа для вида коммунальной услуги
        /// </summary>
        public static AgreementResource tariffValueRemovalResource = new AgreementResource(ToUrl("/tariff/value/:valueGuid/removal"));

        /// <summary>
        ///     Получение значения тарифа для вида коммунальных услуг
        /// </summary>
        public static AgreementResource tariffValueDataResource = new AgreementResource(ToUrl("/tariff/value/:guid"));

        /// <summary>
        ///     Заполнения значения тарифа для вида коммунальных услуг
        /// </summary>
        public static AgreementResource tariffValueUpdateResource = new AgreementResource(ToUrl("/tariff/value/update"));

        /// <summary>
        ///     Утверждения очередной версии документа установления тарифов
        /// </summary>
        public static AgreementResource tariffApprovalResource = new AgreementResource(ToUrl("/tariff/approval"));

        /// <summary>
        ///     Прекращения документа установления тарифов
        /// </summary>
        public static AgreementResource tariffTerminationResource = new AgreementResource(ToUrl("/tariff/termination"));
    }
}
