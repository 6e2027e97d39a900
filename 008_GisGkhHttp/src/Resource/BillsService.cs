using System;

namespace GisGkhHttp.Resource
{
    /// <summary>
    /// ToUrl is never called here; every path is passed straight to NsiResource, so no "/bills"
    /// prefix is added.
    /// </summary>
    internal static class BillsService
    {
        private static String ToUrl(String part)
        {
            return "/bills" + part;
        }


        /**
         * Создать документ на оплату
         */
        public static NsiResource createPaymentDocument =
                new NsiResource("/payment/documents");

        /**
         * Обновить документ на оплату
         */
        public static NsiResource updatePaymentDocument =
                new NsiResource("/payment/documents");

        /**
         * Создать документ на оплату задолженности
         */
        public static NsiResource createDebtPaymentDocument =
                new NsiResource("/debt/payment/documents");

        /**
         * Обновить документ на оплату задолженности
         */
        public static NsiResource updateDebtPaymentDocument =
                new NsiResource("/debt/payment/documents");

        /**
         * Удалить документ на оплату
         */
        public static NsiResource deletePaymentDocument =
                new NsiResource("/payment/documents/removal");

        /**
         * Выставить платежный документ
         */
        public static NsiResource invoicePaymentDocument =
                new NsiResource("/payment/documents/invoice");

        /**
         * Отозвать платежный документ
         */
        public static NsiResource withdrawPaymentDocument =
                new NsiResource("/payment/document/withdrawal");

        /**
         * Выставление документов на оплату
         */
        public static NsiResource invoicePaymentDocuments =
                new NsiResource("/payment/documents/invoices");

        /**
         * Отзыв документов на оплату
         */
        public static NsiResource withdrawPaymentDocuments =
                new NsiResource("/payment/documents/withdrawal");

        /**
         * Получить документы на оплату лицевого счета
         */
        public static NsiResource findAccountPaymentDocuments =
                new NsiResource("/account/payment/documents/search;page=:page;itemsPerPage=:itemsPerPage");

        /**
         * Получить документы на оплату по агенту
         */
        public static NsiResource findAccountPaymentDocumentsForPayingAgent
                = new NsiResource("/paying/agent/payment/documents/search;page=:page;itemsPerPage=:itemsPerPage");

        /**
         * Получить информацию для заполнения документа на оплату
         */
        public static NsiResource findPaymentDocumentRequisites =
                new NsiResource("/payment/documents/requisites");

        /**
         * Получить список лицевых счетов и состав услуг (parentServiceOrganizationGuid)
         */
        public static NsiResource findAccountServicesWithNsi =
                new NsiResource("/account/services/search");

        /**
         * Получить список лицевых счетов по задолженности и состав услуг (debtorServiceOrganizationGuid)
         */
        public static NsiResource findAccountDebtServicesWithNsi =
                new NsiResource("/debt/account/services/search");

        /**
         * Открыть расчетный период организации
         */
        public static NsiResource openOrganizationAccountPeriod =
                new NsiResource("/organization/periods/open");

        /**
         * Закрыть расчетный период организации
         */
        public static NsiResource closeOrganizationAccountPeriod =
                new NsiResource("/organization/periods/closing");

        /**
         * Закрыть расчетный период по одному дому организации
         */
        public static NsiResource closeOrganizationHouseAccountPeriod =
                new NsiResource("/house/periods/closing");

        /**
         * Получить список документов на оплату
         */
        public static NsiResource findPaymentDocumentsReferences =
                new NsiResource("/payment/documents/references/search");

        /**
         * Получить документы на оплату
         */
        public static NsiResource findPaymentDocuments =
                new NsiResource("/payment/documents/search");

        /**
         * Получить информацию по документам на оплату c полной информацией по организации и сопутствующей информации из НСИ
         */
        public static NsiResource findPaymentDocumentWithOrgAndNsi =
                new NsiResource("/payment/documents");

        /**
         * Получить статистику по документам на оплату
         */
        public static NsiResource findPaymentStatistic =
                new NsiResource("/payment/statistic/search;page=:page;itemsPerPage=:itemsPerPage");

        /**
         * Получить документы на оплату в разрезе (кол-ва и сумм)
         */
        public static NsiResource countPaymentDocumentsSummary =
                new NsiResource("/payment/documents/count");

        /**
         * Получить информацию по статусам оплаты
         */
        public static NsiResource findPaymentInformation =
                new NsiResource("/payments/info/search;page=:page;itemsPerPage=:itemsPerPage");

        /**
         * Получить расширенную информацию по статусам оплаты
         */
        public static NsiResource findExtendedPaymentInformation =
                new NsiResource("/extended/payments/info/search;page=:page;itemsPerPage=:itemsPerPage");

        /**
         * Получение информации об оплате взносов на капитальный ремонт
         */
        public static NsiResource findCapitalRepairPaymentInformation =
                new NsiResource("/capital/repair/payment/info/search;page=:page;itemsPerPage=:itemsPerPage");

        /**
         * Передача статуса по документу оплаты
         */
        public static NsiResource addPaymentInformation =
                new NsiResource("/payments/info/add");

        /**
         * Аннулирование статуса оплаты по документу
         */
        public static NsiResource deletePaymentInformation =
                new NsiResource("/payments/info/close");

        /**
         * Получение подходящих для сверки документов на оплату
         */
        public static NsiResource findMatchingPaymentDocuments =
                new NsiResource("/payment/documents/matches");

        /**
         * Подтверждение оплаты
         */
        public static NsiResource acknowledgeDebtPayment =
                new NsiResource("/payments/acknowledge/debt");

        /**
         * Создание страхового продукта
         */
        public static NsiResource createInsuranceProduct =
                new NsiResource("/insurance/products");

        /**
         * Обновление страхового продукта
         */
        public static NsiResource updateInsuranceProduct =
                new NsiResource("/insurance/products");

        /**
         * Закрытие продукта страхования по набору данных
         */
        public static NsiResource closeInsuranceProduct =
                new NsiResource("/insurance/products/closing");

        /**
         * Получение страховых продуктов на выбор
         */
        public static NsiResource findInsuranceProductsForChoice =
                new NsiResource("/insurance/product/for/choice/search;page=:page;itemsPerPage=:itemsPerPage");

        /**
         * Обновить выбор страхового продукта
         */
        public static NsiResource updateInsuranceProductChoice =
                new NsiResource("/insurance/product/choice/update");

        /**
         * Спиок страховых продуктов
         */
        public static NsiResource findInsuranceProducts =
                new NsiResource("/insurance/products/search;page=:page;itemsPerPage=:itemsPerPage");
    }
}
