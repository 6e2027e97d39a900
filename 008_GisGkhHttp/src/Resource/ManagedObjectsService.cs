using System;

namespace GisGkhHttp.Resource
{
    /// <summary>
    /// Management objects of agreements; ":guid" in a path is the object's identifier.
    /// </summary>
    internal static class ManagedObjectsService
    {
        private static String ToUrl(String part)
        {
            return "/agreements/objects" + part;
        }

        /**
         * Создание и обновление объектов управления, включенных в договоры управления МКД
         */
        public static AgreementResource managedObjectsResource =
                new AgreementResource(ToUrl(""));

        public static AgreementResource searchResource =
                new AgreementResource(ToUrl("/search;page=:page;itemsPerPage=:itemsPerPage"));

        /**
         * Аннулирование объектов управления
         */
        public static AgreementResource managedObjectsRemovalResource =
                new AgreementResource(ToUrl("/removal"));

        /**
         * Исключение объекта управления из ДУ
         */
        public static AgreementResource managedObjectExcludeResource =
                new AgreementResource(ToUrl("/:guid/exclusion"));

        /**
         * Получение объекта управления, включенного в договор управления МКД, по ГУИД, возвращается последняя версия
         */
        public static AgreementResource getManagedObjectResource =
                new AgreementResource(ToUrl("/:guid"));

        /**
         * Удаление добавленного ошибочно дома из объекта
         */
        public static AgreementResource deleteHousesResource =
                new AgreementResource(ToUrl("/:guid/removal/houses"));

        /**
         * Обновление адресов объектов управления в договоре управления
         */
        public static AgreementResource refreshAddressesResource =
                new AgreementResource(ToUrl("/addresses/refresh"));

        /**
         * Проверка наличия предыдущих версий объекта управления
         */
        public static AgreementResource hasPreviousHouseVersionResource =
                new AgreementResource(ToUrl("/:guid/versions/has/previous"));

        /**
         * Возврат объекта управления из архива
         */
        public static AgreementResource returnFromArchiveResource =
                new AgreementResource(ToUrl("/:guid/versions/from/archive"));

        /**
         * Перемещение последней версии объекта управления в архив
         */
        public static AgreementResource archiveLastHouseVersionResource =
                new AgreementResource(ToUrl("/:guid/versions/archive"));

        /**
         * Поиск договора управления по ЗаГУИД, адресу и ЗаГУИД организации
         */
        public static AgreementResource searchByAddressAndOrganizationResource =
                new AgreementResource(ToUrl("/searchByAddressAndOrganization;page=:page;itemsPerPage=:itemsPerPage"));

        /**
         * Кол-во решений ДСО по заданным ЗаГУИД адресу и организации
         */
        public static AgreementResource countByAddressAndOrganizationResource =
                new AgreementResource(ToUrl("/searchByAddressAndOrganization/count;page=:page;itemsPerPage=:itemsPerPage"));

        /**
         * Поиск всех кодов договоров
         */
        public static AgreementResource searchAllHouseCodesResource =
                new AgreementResource(ToUrl("/search/all/house/codes"));
    }
}
