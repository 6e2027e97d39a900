/*
 * Declares static AgreementResource descriptors for management agreements, each built by ToUrl
 * under "/agreements/managements". Paths mix fixed action segments such as /submit or /termination
 * with :guid, :documentGuid and :versionGuid tokens, which are left unfilled here. One agreement
 * is addressed by :guid for get, approval, prolongation and publishing, and by :documentGuid for
 * versions, base services and organization changes.
 */
using System;

namespace GisGkhHttp.Resource
{
    internal static class ManagementAgreementService
    {
        /// <summary>
        /// Concatenates the root with the suffix; ToUrl("/submit") gives
        /// "/agreements/managements/submit".
        /// </summary>
        private static String ToUrl(String part)
        {
            return "/agreements/managements" + part;
        }

        /**
         * Проверка дома для договора управления
         */
        public static AgreementResource checkHouseResource =
                new AgreementResource(ToUrl("/checkhouse"));

        public static AgreementResource submitResource =
                new AgreementResource(ToUrl("/submit"));

        /**
         * Утверждение списка домов с протоколом общего собрания собственников по договору управления
         */
        public static AgreementResource approveHousesResource =
                new AgreementResource(ToUrl("/:guid/approval/houses"));

        /**
         * Получение информации о регионах, в которых организация имеет хотя бы один действующий договор управления
         */
        public static AgreementResource findOrganizationRegionsResource =
                new AgreementResource(ToUrl("/regions"));

        /**
         * Проверка уникальности (тип) номера ДУ
         */
        public static AgreementResource checkNumberUniqueness =
                new AgreementResource(ToUrl("/check/number/unique"));

        /// <summary>
        /// Combines a fixed search path with ;page=:page;itemsPerPage=:itemsPerPage parameters; it
        /// is the only paginated path in this class.
        /// </summary>
        public static AgreementResource findVolumeQualityManagementAgreementsResource =
                new AgreementResource(ToUrl("/find/vq/management/agreements;page=:page;itemsPerPage=:itemsPerPage"));

        /// <summary>
        /// Targets "/agreements/managements/removal" with no identifier, while
        /// agreementRemoveResource puts :guid before removal.
        /// </summary>
        public static AgreementResource removeResource =
                new AgreementResource(ToUrl("/removal"));

        /// <summary>
        /// The :guid token addresses one agreement. Approval, prolongation, approval/houses and
        /// publishing all extend this same "/agreements/managements/:guid" base.
        /// </summary>
        public static AgreementResource agreementGetResource =
                new AgreementResource(ToUrl("/:guid"));

        /// <summary>
        /// ToUrl("/") gives "/agreements/managements/" with a trailing slash, which is not the same
        /// string as the root without one.
        /// </summary>
        public static AgreementResource agreementActionResource =
                new AgreementResource(ToUrl("/"));

        public static AgreementResource agreementRemoveResource =
                new AgreementResource(ToUrl("/:guid/removal"));

        /// <summary>
        /// Resolves to "/agreements/managements/termination"; like restoration and cancellation, it
        /// carries no token in the path.
        /// </summary>
        public static AgreementResource terminationResource =
            new AgreementResource(ToUrl("/termination"));

        /**
         * Утверждение договора управления
         */
        public static AgreementResource approvalResource =
                new AgreementResource(ToUrl("/:guid/approval"));

        /**
         * Формирование проекта продления действия договора управления
         */
        public static AgreementResource prolongationResource =
                new AgreementResource(ToUrl("/:guid/prolongation"));

        /**
         * Получение списка версий договора
         */
        public static AgreementResource versionsResource =
                new AgreementResource(ToUrl("/:documentGuid/versions"));

        /**
         * Получение списка базовых услуг договора
         */
        public static AgreementResource baseListResource =
                new AgreementResource(ToUrl("/:documentGuid/services/files"));

        /// <summary>
        /// Addresses a single version directly by :versionGuid, without the :documentGuid that
        /// versionsResource and extendedVersionResource need.
        /// </summary>
        public static AgreementResource versionResource =
                new AgreementResource(ToUrl("/versions/:versionGuid"));

        /**
         * Восстановление договора управления
         */
        public static AgreementResource restoreResource =
                new AgreementResource(ToUrl("/restoration"));

        /**
         * Изменение сведений об участниках управляющей организации
         */
        public static AgreementResource updateOrganizationInfoResource =
                new AgreementResource(ToUrl("/:documentGuid/organizations"));

        /**
         * Публикация информации об объектах ДУ и услугах
         */
        public static AgreementResource publishResource
                = new AgreementResource(ToUrl("/:guid/publishing"));

        /**
         * Аннулирование договора управления
         */
        public static AgreementResource cancellationResource
                = new AgreementResource(ToUrl("/cancellation"));

        /// <summary>
        /// Extends the "/:documentGuid/versions" path of versionsResource with an extended segment.
        /// </summary>
        public static AgreementResource extendedVersionResource =
                new AgreementResource(ToUrl("/:documentGuid/versions/extended"));

    }
}
