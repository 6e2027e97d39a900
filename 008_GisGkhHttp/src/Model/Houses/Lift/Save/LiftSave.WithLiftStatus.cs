/*
 * Flat set of lift fields for saving, plus the lift status enum.
 */
using FenveVik.Helpers;

namespace GisGkhHttp.Model.Houses.Lift.Save
{
    /// <summary>
    /// Параметры подъемов, загрузочного устройства мусоропровода, мусороудаления, мусоросборника
    /// </summary>
    public class LiftSave
    {
        public string LiftGuid { get; set; }
        public string LiftCommissionDate { get; set; }
        public string LiftFactoryNum { get; set; }
        /// <summary>
        /// Non-nullable, so an unset floor count is 0.
        /// </summary>
        public int LiftFloorCount { get; set; }
        public string LiftModel { get; set; }
        public LiftParamsObjectAddCode[] LiftParamsObjectAddCode { get; set; }
        public LiftParamValue[] LiftParamvalues { get; set; }
        public LiftStatus LiftStatus { get; set; }
        public LiftUnitArea LiftUnitArea { get; set; }
        /// <summary>
        /// Reads as false when not set.
        /// </summary>
        public bool OrgIsActive { get; set; }
        public ParentUnit ParentUnit { get; set; }
    }

    /// <summary>
    /// The first member is named APPLICATION but carries the alias DRAFT, and as value 0 it is the
    /// default.
    /// </summary>
    public enum LiftStatus
    {
        /// <summary>
        ///     Новый объект
        /// </summary>
        [Alias("DRAFT")]
        [Description("Черновик")]
        APPLICATION = 0,

        /// <summary>
        ///     Исходный действующий объект
        /// </summary>
        [Alias("ORIGIN_APPROVED")]
        [Description("Действующий")]
        ORIGIN_APPROVED = 1
    }
}
