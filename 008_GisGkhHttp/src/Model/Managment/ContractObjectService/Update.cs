/*
 * A managed house entry of an agreement contract, with a status enum carrying alias values.
 */
using FenveVik.Helpers;
using System;
using System.ComponentModel;

namespace GisGkhHttp.Model.Managment.ContractObjectService
{
    public class AgreementContractObject
    {
        /// <summary>
        /// Nullable dates stay null when not set.
        /// </summary>
        public DateTime? ContractServiceDate { get; set; }

        public DateTime? AddOnDate { get; set; }

        public string AddOnReason { get; set; }

        public string BaseDocumentGuid { get; set; }

        public string ManageHouseCode { get; set; }

        //единица измерения Гкал
        public string HeatSupplyTypeItemsMeasure { get; set; }

        /// <summary>
        /// Non-nullable, so an unset load is 0.
        /// </summary>
        public double HeatSupplyTypeItemsValueLoad { get; set; }

        public string HouseUnitCode { get; set; }
        public AdditionalStatus ObjectStatus { get; set; }
        public string HouseGuid { get; set; }

    }

    /// <summary>
    /// This AdditionalStatus lives in the ContractObjectService namespace and numbers its members
    /// differently from the AdditionalStatus in HouseManagment. Here APPROVED is 1, and the default
    /// 0 is draff with alias DRAFT.
    /// </summary>
    public enum AdditionalStatus
    {
        /// <summary>
        /// Черновик
        /// </summary>
        [Alias("DRAFT")]
        [Description("Черновик")]
        draff = 0,

        /// <summary>
        /// Утвержден
        /// </summary>
        [Alias("APPROVED")]
        [Description("Утвержден")]
        APPROVED = 1,

        /// <summary>
        /// Заявка
        /// </summary>
        [Alias("APPLICATION")]
        [Description("Заявка")]
        application = 2,

        /// <summary>
        /// Отклонена
        /// </summary>
        [Alias("DECLINED")]
        [Description("Отклонена")]
        declined = 3,

        /// <summary>
        /// Архив
        /// </summary>
        [Alias("ARCHIVED")]
        [Description("Архив")]
        archived = 4,
    }

}
