
namespace GisGkhHttp.Resource.ServiceResources
{
    /// <summary>
    /// Holds the route templates for work agreements. Segments that start with a colon, such as
    /// ":guid", ":documentGuid", ":versionGuid", ":page" and ":itemsPerPage", are placeholders that
    /// must be filled in before a request is sent. The fields are public and not readonly, so
    /// reassigning one changes the route for every caller in the process.
    /// </summary>
    internal static class WorkAgreementService
    {
        #region Методы поиска

        /// <summary>
        /// Метод поиска соглашений о видах работ
        /// </summary>
        public static AgreementResource searchResource = new AgreementResource(ToUrl("/search;page=:page;itemsPerPage=:itemsPerPage"));

        /// <summary>
        /// Поиск соглашения о видах работ в зависимости от параметров
        /// </summary>
        public static AgreementResource workResource = new AgreementResource(ToUrl("/:guid"));

        /// <summary>
        /// Ресурс, чтобы проверить находится ли ОП в договоре управления
        /// </summary>
        public static AgreementResource managementAgreementExistsResource = new AgreementResource(ToUrl("/management/agreements/exists"));


        #endregion

        #region Методы управления

        /// <summary>
        /// Метод для аннулирования Соглашения об оказании услуг/выполнении работ по содержанию и ремонту общего имущества в МКД 
        /// </summary>
        public static AgreementResource annulWorkAgreementResource = new AgreementResource(ToUrl("/annulment"));

        /// <summary>
        /// Метод для получения Соглашения об оказании услуг/выполнении работ по содержанию и ремонту общего имущества в МКД
        /// </summary>
        public static AgreementResource agreementGetResource = new AgreementResource(ToUrl("/:guid"));

        /// <summary>
        /// Ресурс для создания/обновления соглашения об оказании услуг/выполнении работ
        /// </summary>
        public static AgreementResource agreementActionResource = new AgreementResource(ToUrl("/"));

        /// <summary>
        /// Метод для удаления Соглашения об оказании услуг/выполнении работ по содержанию и ремонту общего имущества в МКД
        /// </summary>
        public static AgreementResource agreementRemoveResource = new AgreementResource(ToUrl("/:guid/removal"));

        #endregion

        /// <summary>
        /// Ресурс для расторжения соглашения об оказании услуг/выполнении работ по содержанию и ремонту общего имущества в МКД
        /// </summary>
        public static AgreementResource terminationResource = new AgreementResource(ToUrl("/termination"));

        /// <summary>
        /// Ресурс для одобрения соглашения об оказании услуг/выполнении работ по содержанию и ремонту общего имущества в МКД
        /// </summary>
        public static AgreementResource approvalResource = new AgreementResource(ToUrl("/:guid/approval"));

        /// <summary>
        /// Ресурс для пролонгации соглашения об оказании услуг/выполнении работ по содержанию и ремонту общего имущества в МКД
        /// </summary>
        public static AgreementResource prolongationResource = new AgreementResource(ToUrl("/:guid/prolongation"));

        /// <summary>
        /// Метод для получения версий Соглашения об оказании услуг/выполнении работ по содержанию и ремонту общего имущества в МКД
        /// </summary>
        public static AgreementResource versionsResource = new AgreementResource(ToUrl("/:documentGuid/versions"));

        /// <summary>
        /// Метод для получения списка ведомостей, приложений, обосновывающих состав платы по соглашению об оказании услуг/выполнении работ по содержанию и ремонту общего имущества в многоквартирном доме.
        /// </summary>
        public static AgreementResource baseListResource = new AgreementResource(ToUrl("/:documentGuid/services/files"));


        /// <summary>
        /// Ресурс для получения версии соглашения об оказании услуг/выполнении работ по содержанию и ремонту общего имущества в МКД
        /// </summary>
        public static AgreementResource versionResource = new AgreementResource(ToUrl("/versions/:versionGuid"));

        /// <summary>
        /// Возобновление действия соглашения об оказании услуг/выполнении работ по содержанию и ремонту общего имущества в МКД
        /// </summary>
        public static AgreementResource restoreResource = new AgreementResource(ToUrl("/restoration"));

        /// <summary>
        /// Изменение данных организации, с которой заключено соглашение об оказании услуг/выполнении работ по содержанию и ремонту общего имущества в многоквартирном доме.
        /// </summary>
        public static AgreementResource updateOrganizationInfoResource = new AgreementResource(ToUrl("/:documentGuid/organizations"));

        /// <summary>
        /// Ресурс для публкиации соглашения об оказании услуг/выполнении работ по содержанию и ремонту общего имущества в МКД
        /// </summary>
        public static AgreementResource publishResource = new AgreementResource(ToUrl("/:guid/publishing"));

        /// <summary>
        /// Ресурс для аннулирования черновиков соглашения об оказании услуг/выполнении работ по содержанию и ремонту общего имущества в МКД
        /// </summary>
        public static AgreementResource cancellationResource = new AgreementResource(ToUrl("/cancellation"));

        /// <summary>
        /// Создание новой версии с тем же Guid соглашения об оказании услуг/выполнении работ по содержанию и ремонту общего имущества в многоквартирном доме.
        /// </summary>
        public static AgreementResource extendedVersionResource = new AgreementResource(ToUrl("/:documentGuid/versions/extended"));

        /// <summary>
        /// Prefixes a path part with "/agreements/work"; for example "/:guid/removal" becomes
        /// "/agreements/work/:guid/removal". Note that workResource and agreementGetResource both
        /// produce "/agreements/work/:guid", and agreementActionResource produces a path ending in
        /// a slash.
        /// </summary>
        private static string ToUrl(string part)
        {
            return "/agreements/work" + part;
        }
    }
}
