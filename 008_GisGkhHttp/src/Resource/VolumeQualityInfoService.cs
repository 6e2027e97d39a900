using GisGkhHttp.Resource.ServiceResources;

namespace GisGkhHttp.Resource
{
    /// <summary>
    ///     Сервис по работе с показаниями ПУ, информации о качестве коммунальных услуг
    /// </summary>
    static class VolumeQualityInfoService
    {
        /// <summary>
        /// В схемах сервиса json-схемы не отличаются, для сервиса существует базовая директория
        /// </summary>
        /// <param name="part"></param>
        /// <returns></returns>
        private static string ToUrl(string part)
        {
            // Every field gets this base directory, so
            // ToUrl("/search;page=:page;itemsPerPage=:itemsPerPage") yields
            // "/volumequality/search;page=:page;itemsPerPage=:itemsPerPage", and ToUrl("/") yields
            // "/volumequality/" with a trailing slash. Parts must start with "/", or the prefix
            // runs into them, as in "/volumequalitysearch".
            return "/volumequality" + part;
        }

        /// <summary>
        ///     Создание объекта информации о количестве и качестве коммунальных услуг (POST /)
        /// </summary>
        public static VolumeQualityResource addVolumeQualityInfoResource = new VolumeQualityResource(ToUrl("/"));
        /// <summary>
        ///     Поиск объектов информации о количестве и качестве коммунальных услуг (POST /search)
        /// </summary>
        public static VolumeQualityResource searchVolumeQualityInfoResource = new VolumeQualityResource(ToUrl("/search;page=:page;itemsPerPage=:itemsPerPage"));
        /// <summary>
        ///     Поиск отчетных периодов (POST /search/reg/period)
        /// </summary>
        public static VolumeQualityResource searchRegistrationPeriodsResource = new VolumeQualityResource(ToUrl("/search/reg/period;page=:page;itemsPerPage=:itemsPerPage"));
        /// <summary>
        ///     Поиск отчетных периодов, доступных администратором при создании объекта информации о количестве и качестве ком.
        ///     услуг (POST /search/reg/period/addition)
        /// </summary>
        public static VolumeQualityResource searchPeriodsOnAdditionResource = new VolumeQualityResource(ToUrl("/search/reg/period/addition;page=:page;itemsPerPage=:itemsPerPage"));
        /// <summary>
        ///     Добавление отчетных периодов (POST /reg/period)
        /// </summary>
        public static VolumeQualityResource addRegistrationPeriodResource = new VolumeQualityResource(ToUrl("/reg/period"));
        /// <summary>
        ///     Утверждение отчетных периодов (POST /reg/period/approval)
        /// </summary>
        public static VolumeQualityResource approveRegistrationPeriodResource = new VolumeQualityResource(ToUrl("/reg/period/approval"));
        /// <summary>
        ///     Удаление отчетного периода (POST /reg/period/removal)
        /// </summary>
        public static VolumeQualityResource deleteRegistrationPeriodResource = new VolumeQualityResource(ToUrl("/reg/period/removal"));
        /// <summary>
        ///     Поиск интервалов внесения данных (POST /search/interval)
        /// </summary>
        public static VolumeQualityResource searchIntervalsResource = new VolumeQualityResource(ToUrl("/search/interval;page=:page;itemsPerPage=:itemsPerPage"));
        /// <summary>
        ///     Сохранение интервала внесения данных (POST /interval)
        /// </summary>
        public static VolumeQualityResource saveIntervalResource = new VolumeQualityResource(ToUrl("/interval"));
        /// <summary>
        ///     Удаление интервала внесения данных (POST /{guid}/interval/removal)
        /// </summary>
        public static VolumeQualityResource deleteIntervalResource = new VolumeQualityResource(ToUrl("/:guid/interval/removal"));
        /// <summary>
        ///     Утверждение интервала внесения данных (POST /{guid}/interval/approval)
        /// </summary>
        public static VolumeQualityResource approveIntervalResource = new VolumeQualityResource(ToUrl("/:guid/interval/approval"));
        /// <summary>
        ///     Прекращение интервала внесения данных (POST /interval/termination)
        /// </summary>
        public static VolumeQualityResource terminateIntervalResource = new VolumeQualityResource(ToUrl("/interval/termination"));
        /// <summary>
        ///     Поиск многоквартирных домов (POST /search/houses)
        /// </summary>
        public static VolumeQualityResource findVolumeQualityHousesResource = new VolumeQualityResource(ToUrl("/search/houses;page=:page;itemsPerPage=:itemsPerPage"));
        /// <summary>
        ///     Добавление или изменение списка многоквартирных домов (POST /save/house)
        /// </summary>
        public static VolumeQualityResource saveVolumeQualityHousesResource = new VolumeQualityResource(ToUrl("/save/house"));
        /// <summary>
        ///     Удаление показаний из информации о количестве и качестве коммунальных услуг (POST /delete/info/house/{guid})
        /// </summary>
        public static VolumeQualityResource deleteVolumeQualityInfoByHouseResource = new VolumeQualityResource(ToUrl("/delete/info/house/:guid"));

        /// <summary>
        /// Прекращение объекта информации о количестве и качестве коммунальных услуг(POST /terminate)
        /// </summary>
        public static VolumeQualityResource terminateVolumeQualityInfoResource = new VolumeQualityResource(ToUrl("/terminate"));

        /// <summary>
        ///     Прекращение отчетных периодов (POST /reg/period/termination)
        /// </summary>
        public static VolumeQualityResource terminateRegistrationPeriodResource = new VolumeQualityResource(ToUrl("/reg/period/termination"));

        /// <summary>
        ///     Удаление объекта информации о количестве и качестве коммунальных услуг (POST /{guid}/removal)
        /// </summary>
        public static VolumeQualityResource deleteVolumeQualityInfoResource = new VolumeQualityResource(ToUrl("/:guid/removal"));

        /// <summary>
        ///     Поиск показаний ПУ для передачи сведений в сторонние ИС (POST /search/device/volume)
        /// </summary>
        public static VolumeQualityResource findVolumeInfosForDeviceResource = new VolumeQualityResource(ToUrl("/search/device/volume"));

        /// <summary>
        ///     Актуализация информации о количестве и качестве коммунальных услуг(POST /update/period/by/previous)
        /// </summary>
        public static VolumeQualityResource fillVolumeQualityFromPrevPeriodResource = new VolumeQualityResource(ToUrl("/update/period/by/previous"));

        /// <summary>
        ///     Заполнение объекта информации о количестве и качестве коммунальных услуг данными из сторонних объектов
        ///     (POST /update/house/from/another)
        /// </summary>
        public static VolumeQualityResource fillVolumeQualityHouseFromAnotherObjectResource = new VolumeQualityResource(ToUrl("/update/house/from/another"));

        /// <summary>
        ///     Поиск существующих договоров ресурсоснабжения (POST /find/existing/agreements)
        /// </summary>
        public static VolumeQualityResource findExistingAgreementsResource = new VolumeQualityResource(ToUrl("/find/existing/agreements"));

        /// <summary>
        ///     Поиск поставляемых ресурсов и ПУ из разных ИС по объекту адресации (POST /find/device/metering)
        /// </summary>
        public static VolumeQualityResource findDeviceMeteringResource = new VolumeQualityResource(ToUrl("/find/device/metering"));

        /// <summary>
        ///     Поиск обращений, касающихся коммунальных услуг (POST /search/appeal)
        /// </summary>
        public static VolumeQualityResource searchAppealsResource = new VolumeQualityResource(ToUrl("/search/appeal;page=:page;itemsPerPage=:itemsPerPage"));

        /// <summary>
        ///     Создание или изменение обращения гражданина (POST /appeal)
        /// </summary>
        public static VolumeQualityResource saveAppealResource = new VolumeQualityResource(ToUrl("/appeal"));

        /// <summary>
        ///     Удаление обращения гражданина (POST /{guid}/appeal/removal)
        /// </summary>
        public static VolumeQualityResource deleteAppealResource = new VolumeQualityResource(ToUrl("/:guid/appeal/removal"));

        /// <summary>
        ///     Утверждение обращения гражданина (POST /{guid}/appeal/approval)
        /// </summary>
        public static VolumeQualityResource approveAppealResource = new VolumeQualityResource(ToUrl("/:guid/appeal/approval"));

        /// <summary>
        ///     Прекращение обращения гражданина (POST /appeal/termination)
        /// </summary>
        public static VolumeQualityResource terminateAppealResource = new VolumeQualityResource(ToUrl("/appeal/termination"));

        /// <summary>
        ///     Получение обращения гражданина (GET /appeal/{guid})
        /// </summary>
        public static VolumeQualityResource getAppealResource = new VolumeQualityResource(ToUrl("/appeal/:guid"));
    }
}
