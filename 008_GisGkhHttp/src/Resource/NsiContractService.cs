/*
 * Declares static NsiResource descriptors for contract reference lists under "/nsi/contracts", all
 * built by ToUrl and free of tokens.
 */
using System;

namespace GisGkhHttp.Resource
{
    internal static class NsiContractService
    {
        /// <summary>
        /// Concatenates "/nsi/contracts" with the suffix; "/encumbrance/types" gives
        /// "/nsi/contracts/encumbrance/types".
        /// </summary>
        private static String ToUrl(String part)
        {
            return "/nsi/contracts" + part;
        }

        /**
         * Причины заключения договора
         */
        public static NsiResource ContractConclusionReasonResource =
                new NsiResource(ToUrl("/contract/reasons"));

        /**
         * Статус договора
         */
        public static NsiResource ContractStatusResource =
                new NsiResource(ToUrl("/contract/statuses"));

        public static NsiResource EncumbranceTypeResource =
                new NsiResource(ToUrl("/encumbrance/types"));

        /// <summary>
        /// The reason, status, termination-reason and approval-status paths all sit under
        /// "/nsi/contracts/contract", giving for example
        /// "/nsi/contracts/contract/termination/reasons".
        /// </summary>
        public static NsiResource ContractTerminationReasonResource =
                new NsiResource(ToUrl("/contract/termination/reasons"));

        /// <summary>
        /// The three paid-resources fields after this one share "/nsi/contracts/paid/resources",
        /// with the municipal-service link and quality-index lists as deeper segments of it.
        /// </summary>
        public static NsiResource ContractApprovalStatusResource =
                new NsiResource(ToUrl("/contract/approval/statuses"));
        /**
         * Классификатор массовой услуги
         */
        public static NsiResource findPaidResourcesResource =
                new NsiResource(ToUrl("/paid/resources"));
        /**
         * Связка массовой услуги с муниципальной услугой и единицей измерения
         */
        public static NsiResource FindPaidResourceMunicipalServiceOkeiLinkResource =
                new NsiResource(ToUrl("/paid/resources/municipal/services/links"));
        /**
         * Показатели качества массовой услуги
         */
        public static NsiResource FindPaidResourceQualityIndexResource =
                new NsiResource(ToUrl("/paid/resources/quality/indexes"));
    }

}
