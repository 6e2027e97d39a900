namespace GisGkhHttp.Resource.ServiceResources
{
    /// <summary>
    ///     Http-клиент для Сервиса сведений о многоквартирных домах
    /// </summary>
    class HouseService : ResourceBase
    {
        /// <summary>
        /// servicePath is read only when an instance is created, which is after all static fields
        /// are set. The base class therefore gets the resource built from "/houses", while the url
        /// argument is passed through as the first value.
        /// </summary>
        public HouseService(string url) : base(url, new HomeManagementResource(servicePath).Resource) { }
        /// <summary>
        /// The empty first argument and the absolute "/ext-bus-home-management-ie-service/export/"
        /// mean this address does not get the "/houses" prefix. Because it does not use
        /// servicePath, it is safe above that field's declaration.
        /// </summary>
        public static BackendResource IntegrationExportResource = new BackendResource("", "/ext-bus-home-management-ie-service/export/");
        /// <summary>
        /// Static fields are set in textual order. Any field declared above this line that calls
        /// ToUrl sees servicePath as null, and null + part gives just part, so the "/houses" prefix
        /// is dropped without any error. Keep this declaration above every field that uses it.
        /// </summary>
        private static string servicePath = "/houses";
        /// <summary>
        /// Builds addresses of the home management service under "/houses". Parts must start with
        /// "/".
        /// </summary>
        private static string ToUrl(string part)
        {
            // For example,
            // ToUrl("/shares/:shareRootGuid/versions/history;page=:page;itemsPerPage=:itemsPerPage")
            // gives
            // "/houses/shares/:shareRootGuid/versions/history;page=:page;itemsPerPage=:itemsPerPage".
            // The HouseSaveResource field uses servicePath directly, so its address is just
            // "/houses".
            return servicePath + part;
        }

        /// <summary>
        ///     Создание нового или изменение существующего сведения о МКД
        /// </summary>
        public static HomeManagementResource HouseSaveResource = new HomeManagementResource(servicePath);
        /// <summary>
        ///     Получение сведений о ЖД(GET /houses/{houseTypeCode}/{houseguid}
        /// </summary>
        public static HomeManagementResource HouseResource = new HomeManagementResource(ToUrl("/:houseTypeCode/:houseGuid"));
        /// <summary>
        ///     Поиск сведений о МКД
        /// </summary>
        public static HomeManagementResource HousesSearchResource = new HomeManagementResource(ToUrl("/search;page=:page;itemsPerPage=:itemsPerPage"));
        /// <summary>
        ///     Поиск общего кол-ва о МКД
        /// </summary>
        public static HomeManagementResource HousesTotalCountResource = new HomeManagementResource(ToUrl("/search/total"));
        /// <summary>
        ///     Поиск помещений в указанном доме
        /// </summary>
        public static HomeManagementResource HouseApartmentsResource = new HomeManagementResource(ToUrl("/house-apartments/search;page=:page;itemsPerPage=:itemsPerPage"));
        /// <summary>
        ///     Добавляет новое или изменяет существующее помещение (POST /apartments)
        /// </summary>
        public static HomeManagementResource ApartmentResource = new HomeManagementResource(ToUrl("/apartments"));
        /// <summary>
        ///     Добавляет новое или изменяет существующее жилое помещение (POST /apartments/residential)
        /// </summary>
        public static HomeManagementResource ResidentalApartmentResource = new HomeManagementResource(ToUrl("/apartments/residential"));
        /// <summary>
        ///     Добавляет новое или изменяет существующее нежилое помещение (POST /apartments/nonresidential)
        /// </summary>
        public static HomeManagementResource NonResidentalApartmentResource = new HomeManagementResource(ToUrl("/apartments/nonresidential"));
        /// <summary>
        ///     Удаление помещения (POST /apartments/removal)
        /// </summary>
        public static HomeManagementResource ApartmentRemoveResource = new HomeManagementResource(ToUrl("/apartments/removal"));
        /// <summary>
        ///     Поиск помещения (POST /apartments/search)
        /// </summary>
        public static HomeManagementResource ApartmentSearchResource = new HomeManagementResource(ToUrl("/apartments/search;page=:page;itemsPerPage=:itemsPerPage"));
        /// <summary>
        ///     Поиск помещения (POST /device-apartments/search)
        /// </summary>
        public static HomeManagementResource DeviceApartmentsSearchResource = new HomeManagementResource(ToUrl("/device-apartments/search"));
        /// <summary>
        ///     Поиск установленных на доме коммунальных услуг (POST /services/municipal)
        /// </summary>
        public static HomeManagementResource MunicipalServicesResource = new HomeManagementResource(ToUrl("/services/municipal"));
        /// <summary>
        ///     Добавление новой или изменение существующей коммунальной услуги (POST /services/municipal/save)
        /// </summary>
        public static HomeManagementResource MunicipalServiceSaveResource = new HomeManagementResource(ToUrl("/services/municipal/save"));
        /// <summary>
        ///     Поиск установленных на доме жилищных услуг (POST /services/housing)
        /// </summary>
        public static HomeManagementResource HousingServicesResource = new HomeManagementResource(ToUrl("/services/housing"));
        /// <summary>
        ///     Добавление новой или изменение существующей жилищной услуги (POST /services/housing/save)
        /// </summary>
        public static HomeManagementResource HousingServiceSaveResource = new HomeManagementResource(ToUrl("/services/housing/save"));
        /// <summary>
        ///     Поиск подъездов МКД (POST /{houseGuid}/porches)
        /// </summary>
        public static HomeManagementResource HousePorchesResource = new HomeManagementResource(ToUrl("/:houseGuid/porches"));
        /// <summary>
        ///     Удаление подъезда (POST /porches/removal)
        /// </summary>
        public static HomeManagementResource PorchRemoveResource = new HomeManagementResource(ToUrl("/porches/removal"));
        /// <summary>
        ///     Добавление нового или изменение существующего подъезда (POST /porches/save)
        /// </summary>
        public static HomeManagementResource PorchSaveResource = new HomeManagementResource(ToUrl("/porches/save"));
        /// <summary>
        ///     Поиск подъезда по идентификатору (POST /porches/search-by-id)
        /// </summary>
        public static HomeManagementResource PorchInfoResource = new HomeManagementResource(ToUrl("/porches/search-by-id"));
        /// <summary>
        ///     Отмена удаления подъезда (POST /porches/restore)
        /// </summary>
        public static HomeManagementResource PorchRestoreResource = new HomeManagementResource(ToUrl("/porches/restore"));
        /// <summary>
        ///     Добавление нового или изменение существующего собственника помещения (POST /owners/save)
        /// </summary>
        public static HomeManagementResource OwnerSaveResource = new HomeManagementResource(ToUrl("/owners/save"));
        /// <summary>
        ///     Поиск собственника помещения по идентификатору (POST /owners/search-by-id)
        /// </summary>
        public static HomeManagementResource OwnerInfoResource = new HomeManagementResource(ToUrl("/owners/search-by-id"));
        /// <summary>
        ///     Удаление собственника помещения (POST /owners/removal)
        /// </summary>
        public static HomeManagementResource OwnerRemoveResource = new HomeManagementResource(ToUrl("/owners/removal"));
        /// <summary>
        ///     Поиск собственника помещения (POST /owners/search)
        /// </summary>
        public static HomeManagementResource OwnersSearchResource = new HomeManagementResource(ToUrl("/owners/search;page=:page;itemsPerPage=:itemsPerPage"));
        /// <summary>
        ///     Поиск комнат в представлении для выпадающего списка (POST /rooms/select/search)
        /// </summary>
        public static HomeManagementResource RoomsForSelectSearchResource = new HomeManagementResource(ToUrl("/rooms/select/search;page=:page;itemsPerPage=:itemsPerPage"));
        /// <summary>
        ///     Поиск комнаты (POST /rooms/search)
        /// </summary>
        public static HomeManagementResource RoomsSearchResource = new HomeManagementResource(ToUrl("/rooms/search;page=:page;itemsPerPage=:itemsPerPage"));
        /// <summary>
        ///     Добавление нового или изменение существующей комнаты (POST /rooms/save)
        /// </summary>
        public static HomeManagementResource RoomsSaveResource = new HomeManagementResource(ToUrl("/rooms/save"));

        /// <summary>
        ///     Поиск комнаты по идентификатору (POST /rooms/search-by-id)
        /// </summary>
        public static HomeManagementResource RoomsInfoResource = new HomeManagementResource(ToUrl("/rooms/search-by-id"));
        /// <summary>
        ///     Удаление комнаты (POST /rooms/removal)
        /// </summary>
        public static HomeManagementResource RoomRemoveResource = new HomeManagementResource(ToUrl("/rooms/removal"));

        /// <summary>
        ///     Поиск адресов домов по пользователю (POST /search-by-user)
        /// </summary>
        public static HomeManagementResource getHouseAddressesByUserResource = new HomeManagementResource(ToUrl("/search-by-user;page=:page;itemsPerPage=:itemsPerPage"));

        /// <summary>
        ///     Поиск долей дома (POST /shares/search)
        /// </summary>
        public static HomeManagementResource SharesSearchResource = new HomeManagementResource(ToUrl("/shares/search;page=:page;itemsPerPage=:itemsPerPage"));

        /// <summary>
        ///     Поиск долей дома по адресу (POST /shares/search-address)
        /// </summary>
        public static HomeManagementResource AddressSharesSearchResource = new HomeManagementResource(ToUrl("/shares/search-address;page=:page;itemsPerPage=:itemsPerPage"));

        /// <summary>
        ///     Удалить долю дома (POST /shares/removal)
        /// </summary>
        public static HomeManagementResource ShareRemoveResource = new HomeManagementResource(ToUrl("/shares/removal"));
        /// <summary>
        ///     Поиск доли по идентификатору (POST /shares/search-by-id)
        /// </summary>
        public static HomeManagementResource ShareResource = new HomeManagementResource(ToUrl("/shares/search-by-id"));
        /// <summary>
        ///     Поиск версий конкретной доли (POST /houses/shares/{shareRootGuid}/versions/history)
        /// </summary>
        public static HomeManagementResource FindShareVersionsResource = new HomeManagementResource(ToUrl("/shares/:shareRootGuid/versions/history;page=:page;itemsPerPage=:itemsPerPage"));

        /// <summary>
        ///     Ищет получателей начислений по объекту жилищного фонда (POST /shares/owners/search-by-user)
        /// </summary>
        public static HomeManagementResource FindHouseOwnerByUserResource = new HomeManagementResource(ToUrl("/shares/owners/search-by-user"));

        /// <summary>
        ///     Создание нового или изменение существующей доли в доме (POST /shares/save)
        /// </summary>
        public static HomeManagementResource ShareSaveResource = new HomeManagementResource(ToUrl("/shares/save"));
        /// <summary>
        ///     Согласование доли в доме (POST /shares/approve)
        /// </summary>
        public static HomeManagementResource ShareApproveResource = new HomeManagementResource(ToUrl("/shares/approve"));
        /// <summary>
        ///     Поиск обременения (POST /encumbrances/search)
        /// </summary>
        public static HomeManagementResource EncumbrancesSearchResource = new HomeManagementResource(ToUrl("/encumbrances/search;page=:page;itemsPerPage=:itemsPerPage"));
        /// <summary>
        ///     Поиск обременения по идентификатору (POST /encumbrances/search-by-id)
        /// </summary>
        public static HomeManagementResource EncumbranceResource = new HomeManagementResource(ToUrl("/encumbrances/search-by-id"));
        /// <summary>
        ///     Создание нового или изменение существующего обременения (POST /encumbrances/save)
        /// </summary>
        public static HomeManagementResource EncumbranceSaveResource = new HomeManagementResource(ToUrl("/encumbrances/save"));
        /// <summary>
        ///     Удаление обременения (POST /encumbrances/removal)
        /// </summary>
        public static HomeManagementResource EncumbranceRemoveResource = new HomeManagementResource(ToUrl("/encumbrances/removal"));
        /// <summary>
        ///     Согласование обременения (POST /encumbrances/approve)
        /// </summary>
        public static HomeManagementResource EncumbranceApproveResource = new HomeManagementResource(ToUrl("/encumbrances/approve"));

        /// <summary>
        ///     Отмена удаления помещения (POST /apartments/restore)
        /// </summary>
        public static HomeManagementResource ApartmentRestoreResource = new HomeManagementResource(ToUrl("/apartments/restore"));

        /// <summary>
        ///     Поиск сведений о МКД (dataType = orgdata) (GET /search-house-org)
        /// </summary>
        public static HomeManagementResource HouseOrganizationsResource = new HomeManagementResource(ToUrl("/search-house-org"));

        /// <summary>
        ///     Поиск сведений о МКД (dataType = base) (GET /search-management-base)
        /// </summary>
        public static HomeManagementResource HouseManagementBaseResource = new HomeManagementResource(ToUrl("/search-management-base"));

        /// <summary>
        ///     Поиск сведений о МКД по его коду в ГИС ЖКХ (POST /search-management-base-by-code)
        /// </summary>
        public static HomeManagementResource HouseManagementBaseByCodeResource = new HomeManagementResource(ToUrl("/search-management-base-by-code"));

        /// <summary>
        ///     Поиск адресов домов в ГЖУ (POST /search-addresses)
        /// </summary>
        public static HomeManagementResource HouseAddressesResource = new HomeManagementResource(ToUrl("/search-addresses?elementsCount=:elementsCount"));

        /// <summary>
        ///     Поиск домов по адресу (POST /search-by-address)
        /// </summary>
        public static HomeManagementResource HousesByAddressResource = new HomeManagementResource(ToUrl("/search-by-address;page=:page;itemsPerPage=:itemsPerPage"));

        /// <summary>
        ///     Поиск последней одобренной версии доли по id (POST /shares/search-latest-version-by-id)
        /// </summary>
        public static HomeManagementResource FindLatestApprovedShareVersionResource = new HomeManagementResource(ToUrl("/shares/search-latest-version-by-id"));

        /// <summary>
        ///     Отмена удаления комнаты (POST /rooms/restore)
        /// </summary>
        public static HomeManagementResource RestoreRoomResource = new HomeManagementResource(ToUrl("/rooms/restore"));

        /// <summary>
        ///     Обновление адреса объекта без необходимости обновления всего объекта ЖФ (POST /houses/update/address)
        /// </summary>
        public static HomeManagementResource UpdateAddressResource = new HomeManagementResource(ToUrl("/update/address"));

        /// <summary>
        ///     Поиск текущей версии адреса (POST /houses/last/address)
        /// </summary>
        public static HomeManagementResource FindAddressLastVersionResource = new HomeManagementResource(ToUrl("/last/address"));

        /// <summary>
        ///     Распределение помещений по порядку подъездов (POST /porches/allocate-apartments)
        /// </summary>
        public static HomeManagementResource AllocateApartmentsToPorchesResource = new HomeManagementResource(ToUrl("/porches/allocate-apartments"));

        /// <summary>
        ///     Проверка объекта жилищного фонда, который пытаются определить в Сведения о МКД, после предварительного поиска на наличие объекта в реестре ЖФ
        /// </summary>
        public static HomeManagementResource ValidateHouseToUpdateResource = new HomeManagementResource(ToUrl("/validate-to-create"));

        /// <summary>
        ///     Смена типа дома в сведениях о МКД  (POST /houses/change-house-type)
        /// </summary>
        public static HomeManagementResource ChangeHouseTypeResource = new HomeManagementResource(ToUrl("/change-house-type"));

        #region Public information search

        /// <summary>
        ///     Поиск объектов жилищного фонда по адресу (без авторизации) (POST /public/searchByAddress)
        /// </summary>
        public static HomeManagementResource PublicHousesSearchByAddressResource = new HomeManagementResource(ToUrl("/public/searchByAddress?pageIndex=:pageIndex&elementsPerPage=:elementsPerPage"));

        /// <summary>
        ///     Поиск ссылок на открытую информацию об объекте жилищного фонда по адресу (без авторизации) (POST /public/houses/searchByAddress)
        /// </summary>
        public static HomeManagementResource PublicHouseRefsSearchByAddressResource = new HomeManagementResource(ToUrl("/public/houses/searchByAddress?pageIndex=:pageIndex&elementsPerPage=:elementsPerPage"));

        /// <summary>
        ///     Поиск объектов жилищного фонда по организации (без авторизации) (POST /public/searchByOrg)
        /// </summary>
        public static HomeManagementResource PublicHousesSearchByOrganizationResource = new HomeManagementResource(ToUrl("/public/searchByOrg?pageIndex=:pageIndex&elementsPerPage=:elementsPerPage"));

        /// <summary>
        ///     Поиск объектов жилищного фонда по ОМС (без авторизации) (POST /public/searchByOms)
        /// </summary>
        public static HomeManagementResource PublicHousesSearchByOmsResource = new HomeManagementResource(ToUrl("/public/searchByOms?pageIndex=:pageIndex&elementsPerPage=:elementsPerPage"));

        /// <summary>
        ///     Получение результатов поиска объекта жилищного фонда по едентификатору (без авторизации) (GET /public/{houseTypeCode}/{houseGuid})
        /// </summary>
        public static HomeManagementResource PublicHouseResource = new HomeManagementResource(ToUrl("/public/:houseTypeCode/:houseGuid"));
        #endregion

        /// <summary>
        /// Поиск адресов несозданных домов по ЕГРП
        /// </summary>
        public static HomeManagementResource UnregisteredHousesResource = new HomeManagementResource(ToUrl("/search-unregistered-houses"));

        /// <summary>
        /// Проверка наличия у родительского ОЖФ связанных дочерних объектов в составе ЗУ
        /// </summary>
        public static HomeManagementResource HasRosreestrLinkedChildsObjectsResource = new HomeManagementResource(ToUrl("/rr/has-linked-childs"));

        /// <summary>
        /// Проверка факта загрузки ЗУ в ОЖФ для региона
        /// </summary>
        public static HomeManagementResource RosreestrDataIsUploadedResource = new HomeManagementResource(ToUrl("/rr/is-region-uploaded"));

        /// <summary>
        /// Kонтроль сведений, добавляемых в реестр ЖФ из ЗУ
        /// </summary>
        public static HomeManagementResource CheckRealtyObjectLinkResource = new HomeManagementResource(ToUrl("/rr/check-link"));

        /// <summary>
        /// Контроль состояний сущностей ЗУ и Реестра с.п.: «Государственные реквизиты»
        /// </summary>
        public static HomeManagementResource LinkRosreestrRightWithHouseRegistryShareResource = new HomeManagementResource(ToUrl("/rr/link-egrp-share"));

        /// <summary>
        /// Контроль состояний сущностей ЗУ и Реестра с.п.: «Государственные реквизиты»
        /// </summary>
        public static HomeManagementResource UnlinkRosreestrRightAndHouseRegistryShareResource = new HomeManagementResource(ToUrl("/rr/unlink-egrp-share"));

        /// <summary>
        /// Поиск одной записи для контроля состояний сущностей ЗУ и Реестра с.п. (Поиск одной записи для контроля состояний сущностей ЗУ и Реестра с.п.)
        /// </summary>
        public static HomeManagementResource CheckEgrpShareExistsResource = new HomeManagementResource(ToUrl("/rr/egrp-share/exists"));

        /// <summary>
        /// Контроль различий в версиях ЖФ и результатов поиска в ЕГРП.
        /// </summary>
        public static HomeManagementResource CheckCadastreNumberExistResource = new HomeManagementResource(ToUrl("/check/has-cadastre-number"));

        /// <summary>
        /// Экспресс-выгрузка результата поиска из ЕГРП
        /// </summary>
        public static HomeManagementResource FindEgrpPremisesResource = new HomeManagementResource(ToUrl("/egrp/premises/search;page=:page;itemsPerPage=:itemsPerPage"));

        /// <summary>
        /// Поиск характеристик ОЖФ
        /// </summary>
        public static HomeManagementResource FindEstateObjectParamsResource = new HomeManagementResource(ToUrl("/estate-object-params/search"));

        /// <summary>
        /// Поиск характеристик ОЖФ и их значений по кодам
        /// </summary>
        public static HomeManagementResource FindEstateObjectParamsByCodesResource = new HomeManagementResource(ToUrl("/estate-object-params/search-by-codes"));

        /// <summary>
        /// Обновление характеристик в зависимости от договоров и начислений
        /// </summary>
        public static HomeManagementResource UpdateEstateObjectParamsResource = new HomeManagementResource(ToUrl("/estate-object-params/save"));

        #region Контроль актуализации характеристик
        /// <summary>
        /// Поиск ОЖФ
        /// </summary>
        public static HomeManagementResource FindReformaHousesResource = new HomeManagementResource(ToUrl("/reforma/houses/search"));

        /// <summary>
        /// Поиск характеристик по ОЖФ
        /// </summary>
        public static HomeManagementResource FindReformaHouseParamsResource = new HomeManagementResource(ToUrl("/reforma/house-params/search"));

        /// <summary>
        /// Поиск характеристик ОЖФ, которые есть в ГИС ЖКХ, но отсутствуют в Реестре
        /// </summary>
        public static HomeManagementResource FindEstateObjectParamTypesResource = new HomeManagementResource(ToUrl("/reforma/estate-object-param-types/search"));
        #endregion

        /// <summary>
        /// Поиск лифтов
        /// </summary>
        public static HomeManagementResource LiftsSearchResource = new HomeManagementResource(ToUrl("/lifts/search;pageIndex=:page;elementsPerPage=:itemsPerPage"));

        /// <summary>
        /// Поиск информации о лифте по идентификатору
        /// </summary>
        public static HomeManagementResource LiftInfoResource = new HomeManagementResource(ToUrl("/lifts/search/:liftGuid"));

        /// <summary>
        /// Удаляет сведения о лифте
        /// </summary>
        public static HomeManagementResource LiftRemoveResource = new HomeManagementResource(ToUrl("/lifts/removal"));

        /// <summary>
        /// Сохранение информации о лифте
        /// </summary>
        public static HomeManagementResource LiftSaveResource = new HomeManagementResource(ToUrl("/lifts/save"));

        #region Реестр плательщиков
        /// <summary>
        /// Поиск открытых лицевых счетов
        /// </summary>
        public static HomeManagementResource FindDummySharePayersResource = new HomeManagementResource(ToUrl("/payers/search"));
        #endregion

        /// <summary>
        /// Получение роли пользователя в организации
        /// </summary>
        public static HomeManagementResource GetUserRoleResource = new HomeManagementResource(ToUrl("/security/get-user-role"));

        /// <summary>
        /// Поиск сведений о связанных объектах учета для указанного вида ресурса и объекта учета
        /// </summary>
        public static HomeManagementResource FindAccountLinkingProperties = new HomeManagementResource(ToUrl("/account-linked-properties/find"));

        /// <summary>
        /// Заполнение списка объектов учета для расчетов в карточке обслуживаемого объекта поставщиком информации
        /// </summary>
        public static HomeManagementResource UpdateAccountLinkingProperties = new HomeManagementResource(ToUrl("/account-linked-properties/update"));

        /// <summary>
        /// Поиск дочерних адресов в иерархии адресов
        /// </summary>
        public static HomeManagementResource ChildAddressSearchsResource = new HomeManagementResource(ToUrl("/child-address/search"));

        /// <summary>
        /// Получение количества утвержденных домов
        /// </summary>
        public static HomeManagementResource CountApprovedHouseObjectsResource = new HomeManagementResource(ToUrl("/approved-house-objects/count"));

        /// <summary>
        /// Аннулирование дома (POST /houses/cancel-house)
        /// </summary>
        public static HomeManagementResource CancelHouseResource = new HomeManagementResource(ToUrl("/cancel-house"));

        /// <summary>
        /// Аннулирование нежилого помещения (POST /houses/cancel-rao-object)
        /// </summary>
        public static HomeManagementResource CancelRaoObjectResource = new HomeManagementResource(ToUrl("/cancel-rao-object"));

        /// <summary>
        /// Предоставление справочника областей
        /// </summary>
        public static HomeManagementResource FiasRegionsResource = new HomeManagementResource(ToUrl("/fias/regions"));
    }

    /// <summary>
    ///     Http-клиент для Сервиса ведения реестра ОЖФ сведения из Росреестра
    /// </summary>
    static class RosreestrService
    {
        /// <summary>
        /// This class is separate from HouseService and uses its own "/realty" base with
        /// RosreestrResource, not the "/houses" prefix.
        /// </summary>
        private static string ToUrl(string part)
        {
            // ToUrl("/search/apartments/details") gives "/realty/search/apartments/details". Only
            // SearchResource carries the pageIndex and elementsPerPage paging placeholders.
            return "/realty" + part;
        }
        /// <summary>
        /// Поиск сведений ЗУ в реестре
        /// </summary>
        public static RosreestrResource SearchResource = new RosreestrResource(ToUrl("/search;pageIndex=:pageIndex;elementsPerPage=:elementsPerPage"));
        /// <summary>
        /// Поиск сведений о помещениях в ЗУ
        /// </summary>
        public static RosreestrResource SearchApartmentsResource = new RosreestrResource(ToUrl("/search/apartments"));
        /// <summary>
        /// Получение сведений об указанном помещении
        /// </summary>
        public static RosreestrResource SearchApartmentsDetailsResource = new RosreestrResource(ToUrl("/search/apartments/details"));
        /// <summary>
        /// Получение сведений об указанной комнате
        /// </summary>
        public static RosreestrResource SearchRoomsDetailsResource = new RosreestrResource(ToUrl("/search/rooms/details"));
        /// <summary>
        /// Поиск версии сведений о помещении в ЗУ по указанному коду ОКС
        /// </summary>
        public static RosreestrResource SearchApartmentsVersionsDetailsResource = new RosreestrResource(ToUrl("/search/apartments/versions/details"));
        /// <summary>
        /// Поиск версии сведений о комнате в ЗУ по указанному коду ОКС
        /// </summary>
        public static RosreestrResource SearchRoomsVersionsDetailsResource = new RosreestrResource(ToUrl("/search/rooms/versions/details"));
        /// <summary>
        /// Проверка наличия записи в реестре по кадастровому номеру.
        /// </summary>
        public static RosreestrResource ExistsResource = new RosreestrResource(ToUrl("/exists"));
    }
}
