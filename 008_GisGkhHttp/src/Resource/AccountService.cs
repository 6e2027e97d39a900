/*
 * Builds a fixed table of account-related endpoint descriptors, each a static field holding a
 * HomeManagementResource, plus one AgreementResource, set up before the class is first used. Every
 * path except findDocAgreements goes through ToUrl, which adds the "/accounts" root, so callers
 * pick a field by name instead of assembling URLs. Several fields share the same path string.
 * Paginated searches keep colon tokens such as :page and :itemsPerPage as literal text, and
 * nothing in this class fills them. The class holds no other state, and its fields need no call
 * order.
 */
using System;
using System.Windows.Forms;

namespace GisGkhHttp.Resource
{
    /// <summary>
    /// Static and internal, so it is never instantiated and is visible only inside its own
    /// assembly; callers read its fields directly, as in AccountService.countAccounts.
    /// </summary>
    internal static class AccountService
    {
        /// <summary>
        /// Adds the shared "/accounts" root to a suffix by plain concatenation, with no slash
        /// handling. ToUrl("/count") gives "/accounts/count" and ToUrl("") gives "/accounts"
        /// itself, so a suffix has to start with a slash.
        /// </summary>
        private static String ToUrl(String part)
        {
            return "/accounts" + part;
        }

        /// <summary>
        /// Resolves to "/accounts/search;page=:page;itemsPerPage=:itemsPerPage". The paging values
        /// sit as semicolon-separated parameters inside the path, and this class does not replace
        /// the :page and :itemsPerPage tokens.
        /// </summary>
        public static HomeManagementResource
        findAccountsWithNsi =
               new HomeManagementResource(ToUrl("/search;page=:page;itemsPerPage=:itemsPerPage"));

        public static HomeManagementResource
        countAccounts =
               new HomeManagementResource(ToUrl("/count"));

        public static HomeManagementResource
        findMunicipalityAccountsWithNsi =
               new HomeManagementResource(ToUrl("/municipality/search;page=:page;itemsPerPage=:itemsPerPage"));

        /// <summary>
        /// findAccount, createAccount and updateAccount all resolve to the bare "/accounts". They
        /// are three separate objects with identical paths, so the path alone does not tell them
        /// apart.
        /// </summary>
        public static HomeManagementResource
        findAccount =
               new HomeManagementResource(ToUrl(""));

        public static HomeManagementResource
        findAccounts =
               new HomeManagementResource(ToUrl("/references"));

        public static HomeManagementResource
        createAccount =
               new HomeManagementResource(ToUrl(""));

        public static HomeManagementResource
        updateAccount =
               new HomeManagementResource(ToUrl(""));

        /// <summary>
        /// Targets its own "/accounts/removal" path instead of the bare root; the batch field
        /// closeMultipleAccounts uses "/accounts/multiple/removal".
        /// </summary>
        public static HomeManagementResource
        closeAccount =
               new HomeManagementResource(ToUrl("/removal"));

        public static HomeManagementResource
        findAccountsForCitizen =
               new HomeManagementResource(ToUrl("/for/citizen"));

        /// <summary>
        /// Uses the singular "citizen" segment, giving "/accounts/citizen/links". The
        /// citizen–account link fields below use "citizens", while findAccountForCitizen and
        /// refreshLinksBetweenCitizenAndAccount use the singular form again.
        /// </summary>
        public static HomeManagementResource
        findActiveLinkedAccounts =
               new HomeManagementResource(ToUrl("/citizen/links"));

        /// <summary>
        /// findLinkBetweenCitizenAndAccount and createLinkBetweenCitizenAndAccount share
        /// "/accounts/citizens/account". The unblock, cancel, block and count fields extend that
        /// same path with one more segment.
        /// </summary>
        public static HomeManagementResource
        findLinkBetweenCitizenAndAccount =
               new HomeManagementResource(ToUrl("/citizens/account"));

        public static HomeManagementResource
        createLinkBetweenCitizenAndAccount =
               new HomeManagementResource(ToUrl("/citizens/account"));

        /// <summary>
        /// Resolves to "/accounts/organization/account", the same string that
        /// findLinkBetweenOrganizationAndAccount uses. The refresh, cancel and unblock fields for
        /// organization links each add one more segment to it.
        /// </summary>
        public static HomeManagementResource
        createLinkBetweenOrganizationAndAccount =
               new HomeManagementResource(ToUrl("/organization/account"));

        /**
         * Разблокировать связь между гражданином и ЛС
         */
        public static HomeManagementResource
        unblockLinkBetweenCitizenAndAccount =
                new HomeManagementResource(ToUrl("/citizens/account/unblock"));

        /**
         * Аннулировать связь между гражданином и лицевым счетом
         */
        public static HomeManagementResource
        cancelLinkBetweenCitizenAndAccount =
                new HomeManagementResource(ToUrl("/citizens/account/cancel"));

        /**
         * Заблокировать связь между гражданином и лицевым счетом
         */
        public static HomeManagementResource
        blockLinkBetweenCitizenAndAccount =
                new HomeManagementResource(ToUrl("/citizens/account/block"));

        /**
         * Количество связей гражданина с ЛС
         */
        public static HomeManagementResource
        countLinkBetweenCitizenAndAccount =
                new HomeManagementResource(ToUrl("/citizens/account/count"));

        public static HomeManagementResource
        findConnectedHousesForCitizen =
               new HomeManagementResource(ToUrl("/citizens/houses"));

        public static HomeManagementResource
        findLinkBetweenOrganizationAndAccount =
               new HomeManagementResource(ToUrl("/organization/account"));

        public static HomeManagementResource
        refreshLinksBetweenOrganizationAndAccount =
               new HomeManagementResource(ToUrl("/organization/account/refresh"));

        /**
         * Аннулировать связь лс с огв
         */
        public static HomeManagementResource
        cancelLinkBetwenOrganizationAndAccount =
                new HomeManagementResource(ToUrl("/organization/account/cancel"));

        /**
         * Разблокировать связь лс с огв
         */
        public static HomeManagementResource
        unblockLinkBetweenOrganizationAndAccountResource =
                new HomeManagementResource(ToUrl("/organization/account/unblock"));

        public static HomeManagementResource
        findAccountForCitizen =
               new HomeManagementResource(ToUrl("/citizen/account/search"));

        public static HomeManagementResource
        refreshLinksBetweenCitizenAndAccount =
               new HomeManagementResource(ToUrl("/citizen/account/refresh"));

        public static HomeManagementResource
        updatePaymentDocDelivery =
               new HomeManagementResource(ToUrl("/payments/documents/delivery"));

        /// <summary>
        /// Built without ToUrl and as an AgreementResource, so it gets no "/accounts" prefix. Its
        /// path is exactly "/agreements/documents/search;page=:page;itemsPerPage=:itemsPerPage",
        /// the only path in this class outside the accounts root.
        /// </summary>
        public static AgreementResource
        findDocAgreements =
               new AgreementResource("/agreements/documents/search;page=:page;itemsPerPage=:itemsPerPage");

        /**
         * Создание лс типа "потребитель индивидуально"
         */
        public static HomeManagementResource
        createAccountIndividualServiceLin =
                new HomeManagementResource(ToUrl("/individual/services"));


        /**
         * Обновление лс типа "потребитель индивидуально"
         */
        public static HomeManagementResource
        updateAccountIndividualServiceLink =
                new HomeManagementResource(ToUrl("/individual/services"));

        /**
         * Пакетное аннулирование лицевых счетов
         */
        public static HomeManagementResource
        closeMultipleAccounts =
                new HomeManagementResource(ToUrl("/multiple/removal"));
        /**
         * Получить список договоров лицевого счета
         */
        public static HomeManagementResource
        findAccountAgreements =
                new HomeManagementResource(ToUrl("/agreements/search"));
        /**
         * Получить актуальную дату подключения коммунальной услуги, даты отключения коммунальной услуги, дату расторжения договора
         */
        public static HomeManagementResource
        findActualAgreementDates =
                new HomeManagementResource(ToUrl("/agreements/dates"));

    }
}
