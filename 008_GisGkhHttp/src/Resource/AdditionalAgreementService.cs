using GisGkhHttp.Resource.ServiceResources;

namespace GisGkhHttp.Resource
{
    /// <summary>
    ///     Сервис работы с дополнительными соглашениями
    /// </summary>
    static class AdditionalAgreementService
    {
        /// <summary>
        /// Used only for AgreementResource fields that belong to additional agreements and
        /// disagreement protocols. AgreementsManagementService builds the same resource type under
        /// its own prefix.
        /// </summary>
        private static string ToUrl(string part)
        {
            // Plain concatenation. ToUrl("/:guid/approval") gives
            // "/agreements/additionals/:guid/approval", and the ":guid" placeholder is left for
            // the resource to substitute. ToUrl("/") keeps its trailing slash.
            return "/agreements/additionals" + part;
        }

        /// <summary>
        ///     Поиск доп соглашений / протоколов разногласий (POST /search)
        /// </summary>
        public static AgreementResource searchResource = new AgreementResource(ToUrl("/search"));

        /// <summary>
        ///     Удаление нескольких доп соглашений / протоколов разногласий (POST /removal)
        /// </summary>
        public static AgreementResource removeResource = new AgreementResource(ToUrl("/removal"));

        /// <summary>
        ///     Получение доп соглашения / протокола разногласий (GET /{guid})
        /// </summary>
        public static AgreementResource agreementGetResource = new AgreementResource(ToUrl("/:guid"));

        /// <summary>
        ///     Создание нового или изменение существующего доп соглашения / протокола разногласий (POST /)
        /// </summary>
        public static AgreementResource agreementActionResource = new AgreementResource(ToUrl("/"));

        /// <summary>
        ///     Удаление доп соглашения / протокола разногласий (POST /{guid}/removal)
        /// </summary>
        public static AgreementResource agreementRemoveResource = new AgreementResource(ToUrl("/:guid/removal"));

        /// <summary>
        ///     Актуализация статуса доп соглашения / протокола разногласий (POST /termination)
        /// </summary>
        public static AgreementResource terminationResource = new AgreementResource(ToUrl("/termination"));

        /// <summary>
        ///     Согласование доп соглашения / протокола разногласий (POST /{guid}/approval)
        /// </summary>
        public static AgreementResource approvalResource = new AgreementResource(ToUrl("/:guid/approval"));

        /// <summary>
        ///     Пролонгация доп соглашения / протокола разногласий (POST /{guid}/prolongation)
        /// </summary>
        public static AgreementResource prolongationResource = new AgreementResource(ToUrl("/:guid/prolongation"));

        /// <summary>
        ///     Список закешированных версий для переменных сведений доп соглашения / протокола разногласий по переданному коду
        ///     (POST /{documentGuid}/versions)
        /// </summary>
        public static AgreementResource versionsResource = new AgreementResource(ToUrl("/:documentGuid/versions"));

        /// <summary>
        ///     Получение списка с информацией о прикрепленных файлах доп соглашения / протокола разногласий
        ///     (POST /{documentGuid}/services/files)
        /// </summary>
        public static AgreementResource baseListResource = new AgreementResource(ToUrl("/:documentGuid/services/files"));

        /// <summary>
        ///     Получение атрибутов версии по VERSIONINFOGUID.(POST /versions/{versionGuid})
        /// </summary>
        public static AgreementResource versionResource = new AgreementResource(ToUrl("/versions/:versionGuid"));

        /// <summary>
        ///     Восстановление актуальной версии после отмены ее сохранения (POST /restoration)
        /// </summary>
        public static AgreementResource restoreResource = new AgreementResource(ToUrl("/restoration"));

        /// <summary>
        ///     Актуализация сведений об организациях в доп соглашении / протоколе разногласий (POST /{documentGuid}/organizations)
        /// </summary>
        public static AgreementResource updateOrganizationInfoResource = new AgreementResource(ToUrl("/:documentGuid/organizations"));

        /// <summary>
        ///     Публикация доп соглашения / протокола разногласий в Реестре (POST /{guid}/publishing)
        /// </summary>
        public static AgreementResource publishResource = new AgreementResource(ToUrl("/:guid/publishing"));

        /// <summary>
        ///     Аннулирование доп соглашения / протокола разногласий в Реестре (POST /cancellation)
        /// </summary>
        public static AgreementResource cancellationResource = new AgreementResource(ToUrl("/cancellation"));

        /// <summary>
        ///     Получение полной версии доп соглашения / протокола разногласий (POST /{documentGuid}/versions/extended)
        /// </summary>
        public static AgreementResource extendedVersionResource = new AgreementResource(ToUrl("/:documentGuid/versions/extended"));
    }
}
