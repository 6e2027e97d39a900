/*
 * Declares static NsiResource descriptors for premise reference lists, each built by ToUrl under
 * "/nsi/apartments"; none of the paths carries a token.
 */
using System;

namespace GisGkhHttp.Resource
{
    internal static class NsiApartmentService
    {
        /// <summary>
        /// Concatenates "/nsi/apartments" with the suffix; for example, "/categories" gives
        /// "/nsi/apartments/categories".
        /// </summary>
        private static String ToUrl(String part)
        {
            return "/nsi/apartments" + part;
        }

        /**
         * Категории помещений
         */
        public static NsiResource CategoriesResource =
                new NsiResource(ToUrl("/categories"));

        /**
         * Типы помещений
         */
        public static NsiResource ResidentPermiseTypeResource =
                new NsiResource(ToUrl("/resident/premise/types"));

        /**
         * Типы собственности
         */
        public static NsiResource PropertyTypes =
                new NsiResource(ToUrl("/property/types"));

        /**
         * Получить назначения помещений в коммунальной квартире
         */
        public static NsiResource CooperativePremisePurposeResource =
                new NsiResource(ToUrl("/cooperative/premise/purposes"));


        public static NsiResource NumberOfRoomsResource =
                new NsiResource(ToUrl("/number/of/rooms"));

        /// <summary>
        /// Uses the singular "type" segment, giving "/nsi/apartments/living/person/type", while the
        /// other paths here end in plural words.
        /// </summary>
        public static NsiResource LivingPersonTypeResource =
                new NsiResource(ToUrl("/living/person/type"));
    }
}
