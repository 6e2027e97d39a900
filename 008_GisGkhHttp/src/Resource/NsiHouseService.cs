/*
 * Declares static NsiResource descriptors for house reference lists under "/nsi/houses", built by
 * ToUrl. Most paths are fixed; two carry a query string with a :code token that stays unfilled in
 * this class.
 */
using System;

namespace GisGkhHttp.Resource
{
    internal static class NsiHouseService
    {
        /// <summary>
        /// Concatenates "/nsi/houses" with the suffix, which may include a query string;
        /// "/conditions" gives "/nsi/houses/conditions".
        /// </summary>
        private static String ToUrl(String part)
        {
            return "/nsi/houses" + part;
        }

        /**
         * Справочник типов домов
         */
        public static NsiResource HousesTypeResource =
                new NsiResource(ToUrl("/types"));

        public static NsiResource HouseConditionResource =
                new NsiResource(ToUrl("/conditions"));

        public static NsiResource ManagementTypeResource =
                new NsiResource(ToUrl("/management/types"));

        public static NsiResource EnergyEfficiencyResource =
                new NsiResource(ToUrl("/energy/efficiency"));

        /**
         * Получить справочник типов планов квартир/комнат/не жилых помещений
         */
        public static NsiResource PlanTypesResource =
                new NsiResource(ToUrl("/plan/types"));

        public static NsiResource CooperativeSupportServicesResource =
                new NsiResource(ToUrl("/cooperative/support/services"));

        public static NsiResource StructuralComponentsResource =
                new NsiResource(ToUrl("/structural/components"));

        /// <summary>
        /// Resolves to "/nsi/houses/municipal/resources", a different path from the
        /// "/nsi/devices/municipal/resources" used by NsiDeviceService.MunicipalResource.
        /// </summary>
        public static NsiResource MunicipalResources =
                new NsiResource(ToUrl("/municipal/resources"));

        /**
         * Получить справочник объектов осмотра (МКД)
         */
        public static NsiResource InspectionObjectsResource =
                new NsiResource(ToUrl("/inspection/objects"));

        /**
         * Получить справочник материалов стен
         */
        public static NsiResource WallMaterialsResource =
                new NsiResource(ToUrl("/wall/materials"));

        /**
         * Получить справочник оснований нерелевантности жилого дома
         */
        public static NsiResource HouseIrrelevanceReasonsResource =
                new NsiResource(ToUrl("/irrelevance/reasons"));

        /**
         * Получить справочник объектов несчастного случая
         */
        public static NsiResource AccidentObjectsResource =
                new NsiResource(ToUrl("/accident/objects"));

        public static NsiResource OverhaulFundFormingMethodsResource =
                new NsiResource(ToUrl("/overhaul/fund/forming/methods"));

        /// <summary>
        /// Resolves to "/nsi/houses/residential/house/types", distinct from the "/nsi/houses/types"
        /// path of HousesTypeResource.
        /// </summary>
        public static NsiResource ResidentialHouseTypesResource =
                new NsiResource(ToUrl("/residential/house/types"));

        /**
         * Получить иерархию типовых работ
         */
        public static NsiResource TypicalWorksResource =
                new NsiResource(ToUrl("/typical/works"));

        /**
         * Получить типовые виды работ и элементы
         */
        public static NsiResource TypicalViewsResource =
                new NsiResource(ToUrl("/typical/views"));

        /// <summary>
        /// Shares the typical/views path with TypicalViewsResource but appends ?code=:code, giving
        /// "/nsi/houses/typical/views?code=:code". TypicalViewsItemsResource uses the same :code
        /// token under a query parameter named typicalViewCode.
        /// </summary>
        public static NsiResource TypicalViewsCodeResource =
                new NsiResource(ToUrl("/typical/views?code=:code"));

        /**
         * Получить справочник типовых видов работ и их границ измерения
         */
        public static NsiResource TypicalViewsItemsResource =
                new NsiResource(ToUrl("/typical/view/items?typicalViewCode=:code"));

        /// <summary>
        /// Resolves to "/nsi/houses/nonresidential/premise/locations", with nonresidential written
        /// as one segment.
        /// </summary>
        public static NsiResource NonResidentialPremiseLocationResource =
                new NsiResource(ToUrl("/nonresidential/premise/locations"));

        public static NsiResource HousingServiceResource =
                new NsiResource(ToUrl("/housing/services"));

        /// <summary>
        /// Resolves to "/nsi/houses/risu/management/types", separate from the
        /// "/nsi/houses/management/types" path of ManagementTypeResource.
        /// </summary>
        public static NsiResource RisuManagementTypesResource =
                new NsiResource(ToUrl("/risu/management/types"));
    }
}
