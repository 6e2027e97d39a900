/*
 * Collects static endpoint descriptors for metering devices, mostly HomeManagementResource paths
 * under the "/devices" root built by ToUrl. Many paths embed colon tokens such as :deviceGuid,
 * :houseGuid, :versionGuid or :deviceRootGuid, which stay literal in this class. The two device
 * searches page with pageIndex and elementsPerPage tokens, not the page and itemsPerPage names
 * used by the account and classifier tables. Two BackendResource fields bypass ToUrl and carry
 * their own integration paths. The class holds no state beyond its fields, which are set before
 * first use and need no call order.
 */
using System;

namespace GisGkhHttp.Resource
{
    internal static class DeviceService
    {
        /// <summary>
        /// Joins "/devices" to the suffix by concatenation, so ToUrl("/:deviceGuid") gives
        /// "/devices/:deviceGuid" with the token still in place.
        /// </summary>
        private static String ToUrl(String part)
        {
            return "/devices" + part;
        }

        /**
         * Получить список устройств учёта пользователя по фильтру (Приборы учёта не в статусе 'Создается' и приборы учёта с типом 'Прибор учёта (объединенный)')
         */
        public static HomeManagementResource FindResource =
                new HomeManagementResource(ToUrl("/search;pageIndex=:pageIndex;elementsPerPage=:elementsPerPage"));

        /**
         * Поиск по муниципальным устройствам учёта
         */
        public static HomeManagementResource MunicipalityDevicesFindResource =
                new HomeManagementResource(ToUrl("/municipalities/search;pageIndex=:pageIndex;elementsPerPage=:elementsPerPage;" +
                        "sortedBy=:sortedBy;sortDir=:sortDir"));

        /// <summary>
        /// The single-device path "/devices/:deviceGuid" is the base that the history,
        /// meterings/max, substitutes, calibrations/history and versions/history fields extend with
        /// further segments.
        /// </summary>
        public static HomeManagementResource DeviceResource =
                new HomeManagementResource(ToUrl("/:deviceGuid"));

        /**
         * Получить историю потребления по прибору учёта за период, переданный в фильтре
         */
        public static HomeManagementResource DeviceMeteringsHistoryResource =
                new HomeManagementResource(ToUrl("/:deviceGuid/history"));

        public static HomeManagementResource MaxDeviceMeteringResource =
                new HomeManagementResource(ToUrl("/:deviceGuid/meterings/max"));

        /// <summary>
        /// Resolves to "/devices/houses". GetBuildingDevicesMeteringResource and
        /// HouseSearchResource hang off the same houses segment, one through a :houseGuid token and
        /// the other through a literal search segment.
        /// </summary>
        public static HomeManagementResource OdpuResource =
                new HomeManagementResource(ToUrl("/houses"));

        public static HomeManagementResource GetBuildingDevicesMeteringResource =
                new HomeManagementResource(ToUrl("/houses/:houseGuid/measurements"));

        /**
         * Ресурс для добавления показаний ПУ
         */
        public static HomeManagementResource IpuResource =
                new HomeManagementResource(ToUrl("/apartments"));

        /**
         * Контрольные показания инд. прибора учёта
         */
        public static HomeManagementResource ControlDeviceMeteringResource =
                new HomeManagementResource(ToUrl("/apartments/measurements/control"));

        /// <summary>
        /// Resolves to "/devices/apartment/measurements/control", with a singular apartment
        /// segment. This is a different string from the plural
        /// "/devices/apartments/measurements/control" used by ControlDeviceMeteringResource.
        /// </summary>
        public static HomeManagementResource DeleteControlDeviceMeteringResource =
                new HomeManagementResource(ToUrl("/apartment/measurements/control"));

        public static HomeManagementResource CalibrationsResource =
                new HomeManagementResource(ToUrl("/calibrations"));

        /**
         * Ресурс для архивации показаний
         */
        public static HomeManagementResource ArchiveResource =
                new HomeManagementResource(ToUrl("/archival"));

        /**
         * Получить показания по всем ОДПУ, заданным в фильтре
         */
        public static HomeManagementResource BuildingDevicesMeteringResource =
                new HomeManagementResource(ToUrl("/measurements"));

        /**
         * Показания для индивидуального прибора учёта
         */
        public static HomeManagementResource PersonalDevicesMeteringResource =
                new HomeManagementResource(ToUrl("/apartments/measurements"));

        public static HomeManagementResource HouseSearchResource =
                new HomeManagementResource(ToUrl("/houses/search"));

        /// <summary>
        /// Resolves to "/devices/measurements/periods", a child of the "/devices/measurements" path
        /// used by BuildingDevicesMeteringResource.
        /// </summary>
        public static HomeManagementResource ReportingPeriodResource =
                new HomeManagementResource(ToUrl("/measurements/periods"));

        public static HomeManagementResource Substitutes =
                new HomeManagementResource(ToUrl("/:deviceGuid/substitutes"));

        public static HomeManagementResource CitizenDevicesMeteringResource =
                new HomeManagementResource(ToUrl("/citizen/measurements"));

        public static HomeManagementResource DeviceCalibrationHistoryResource =
                new HomeManagementResource(ToUrl("/:deviceGuid/calibrations/history"));

        /**
         * Получить список муниципальных услуг
         */
        public static HomeManagementResource MunicipalServicesResource =
                new HomeManagementResource(ToUrl("/services/municipal"));

        /// <summary>
        /// Resolves to "/devices/citizen/resource-consumption-stat-filter"; the next field differs
        /// only by dropping the -filter suffix.
        /// </summary>
        public static HomeManagementResource getCitizenResourceConsumptionStatFilter =
                new HomeManagementResource(ToUrl("/citizen/resource-consumption-stat-filter"));

        public static HomeManagementResource getCitizenResourceConsumptionStat =
                new HomeManagementResource(ToUrl("/citizen/resource-consumption-stat"));

        public static HomeManagementResource DeviceVersionsHistoryResource =
                new HomeManagementResource(ToUrl("/:deviceGuid/versions/history"));

        /// <summary>
        /// Addresses a version by its own :versionGuid directly under "/devices/versions", with no
        /// device token. DeviceVersionsHistoryResource, by contrast, needs :deviceGuid.
        /// </summary>
        public static HomeManagementResource DeviceVersionResource =
                new HomeManagementResource(ToUrl("/versions/:versionGuid"));

        /// <summary>
        /// Built from two strings with no ToUrl call, so the "/devices" prefix is not applied. The
        /// second argument carries the integration path, which ends in a slash.
        /// </summary>
        public static BackendResource IntegrationImportResource =
                new BackendResource("", "/ext-bus-device-metering-ie-service/import/");

        /// <summary>
        /// Differs from IntegrationImportResource only in its final export segment.
        /// </summary>
        public static BackendResource IntegrationExportResource =
                new BackendResource("", "/ext-bus-device-metering-ie-service/export/");

        /**
         * Проверить обеспечение ресурсом для ИПУ
         */
        public static HomeManagementResource CheckProvidingResourceIPU =
                new HomeManagementResource(ToUrl("/provide/resource/individualDevice/:deviceRootGuid"));

        /**
         * Проверить обеспечение ресурсом для ОДПУ
         */
        public static HomeManagementResource CheckProvidingResourceODPU =
                new HomeManagementResource(ToUrl("/provide/resource/houseDevice/:deviceRootGuid"));

        /// <summary>
        /// Has no token, unlike the two deviceRootGuid checks above, and uses a hyphenated segment:
        /// "/devices/provide/check-resource-and-accounts".
        /// </summary>
        public static HomeManagementResource CheckAllDevicesProvidingResource =
                new HomeManagementResource(ToUrl("/provide/check-resource-and-accounts"));

        /// <summary>
        /// Resolves to "/devices/citizen/check/house/:houseGuid"; the :houseGuid token is its only
        /// variable part.
        /// </summary>
        public static HomeManagementResource CheckCitizenHouseAvailable =
                new HomeManagementResource(ToUrl("/citizen/check/house/:houseGuid"));

        public static HomeManagementResource CheckAccountsAssociatedResource =
                new HomeManagementResource(ToUrl("/resource/associated/accounts/:deviceGuid"));

        /**
         * Расчет по ПУ по договору
         */
        public static HomeManagementResource MeteringCalcResource =
                new HomeManagementResource(ToUrl("/metering/calc"));

        public static HomeManagementResource checkLinkBetweenCitizenAndDeviceResource =
                new HomeManagementResource(ToUrl("/citizen/check-link-with-device"));

        /// <summary>
        /// FindDeviceLinks, DevicesLink and CheckDeviceHasLinks share the links segment. They
        /// resolve to "/devices/links/:deviceGuid", "/devices/links" and
        /// "/devices/links/not-exists/:deviceGuid".
        /// </summary>
        public static HomeManagementResource FindDeviceLinks =
                new HomeManagementResource(ToUrl("/links/:deviceGuid"));

        public static HomeManagementResource DevicesLink =
                new HomeManagementResource(ToUrl("/links"));

        /// <summary>
        /// Resolves to "/devices/available-to-link/search", one of several hyphenated segments in
        /// this table.
        /// </summary>
        public static HomeManagementResource DevicesAvailableToLink =
                new HomeManagementResource(ToUrl("/available-to-link/search"));

        public static HomeManagementResource CheckDeviceHasLinks =
                new HomeManagementResource(ToUrl("/links/not-exists/:deviceGuid"));

        /**
         * Ресурс для проверки статуса помещения
         */
        public static HomeManagementResource CheckRealtyStatus =
            new HomeManagementResource(ToUrl("/check/realty/:gType/:guid"));
    }
}
