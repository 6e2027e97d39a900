/*
 * Full lift record parsed by GetLift. LiftFloorCount is nullable, so a missing count stays null,
 * while OrgIsActive reads as false when absent.
 */
using FenveVik.Helpers;
using GisGkhHttp.Model.Houses.Lift.Save;
using System;

namespace GisGkhHttp.Model.Houses.Lift
{
    /// <summary>
    /// Результат GetLift - параметры подъемов, загрузочного устройства мусоропровода, мусороудаления, мусоросборника для ответа от сервиса
    /// </summary>
    public class LiftData
    {
        /// <summary>
        /// The lift's guid, in the same form GetLift takes as its argument.
        /// </summary>
        public string Guid { get; set; }
        public string LiftCommissionDate { get; set; }
        public string LiftFactoryNum { get; set; }
        public int? LiftFloorCount { get; set; }
        public string LiftModel { get; set; }
        public LiftParamsObjectAddCode[] LiftParamsObjectAddCode { get; set; }
        public LiftParamValue[] LiftParamvalues { get; set; }
        public LiftStatus LiftStatus { get; set; }
        public LiftUnitArea LiftUnitArea { get; set; }
        public bool OrgIsActive { get; set; }
        public ParentUnit ParentUnit { get; set; }
    }

}
