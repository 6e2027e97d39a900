namespace GisGkhHttp.Resource
{
    /// <summary>
    /// Every path gets the "/agreements/regulations" prefix and sits under the agreements base. For
    /// example, "/:guid" becomes "/agreements/api/rest/services/agreements/regulations/:guid".
    /// </summary>
    static class AgreementsRegulationsService
    {
        static string ToUrl(string part)
        {
            return "/agreements/regulations" + part;
        }

        /// <summary>
        /// Получить информацию об действующем документе по уникальному идентификатору документа.
        /// </summary>
        public static AgreementResource guidResource = new AgreementResource(ToUrl("/:guid"));

        /// <summary>
        /// Выгрузка нормативно-правовых актов по критериям
        /// </summary>
        public static AgreementResource regulationResource = new AgreementResource(ToUrl("/"));

        /// <summary>
        /// Получить информацию об утвержденной версии документа по его уникальному идентификатору.
        /// </summary>
        public static AgreementResource versionResource = new AgreementResource(ToUrl("/versions/:versionGuid"));

        /// <summary>
        /// Создание и публикация нового документа.
        /// </summary>
        public static AgreementResource submitResource = new AgreementResource(ToUrl("/submit"));

        /// <summary>
        /// Расторжение заявления договора, размещенного в ГИС ЖКХ.
        /// </summary>
        public static AgreementResource terminationResource = new AgreementResource(ToUrl("/termination"));

        /// <summary>
        /// Отмена публикации документа.
        /// </summary>
        public static AgreementResource cancellationResource = new AgreementResource(ToUrl("/cancellation"));

        /// <summary>
        /// Получить расширенную информацию о версиях документа.
        /// </summary>
        public static AgreementResource extendedVersionResource = new AgreementResource(ToUrl("/:documentGuid/versions/extended"));

    }
}
