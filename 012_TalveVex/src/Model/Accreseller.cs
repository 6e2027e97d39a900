#region Using

using System;

#endregion Using

namespace TalveVex.Model
{
    /// <summary>
    /// Accreseller
    /// </summary>
    public class Accreseller
    {
		/// <summary>
        /// AGENT_ID
        /// </summary>
        public int? AGENT_ID;
        /// <summary>
        /// ACCOUNT_ID
        /// </summary>
        public int? ACCOUNT_ID;
        /// <summary>
        /// RESELLER_ID
        /// </summary>
        public int? RESELLER_ID;
        /// <summary>
        /// RESELLER_ABBR
        /// </summary>
        public string RESELLER_ABBR;
        /// <summary>
        /// AP_PERIOD
        /// </summary>
        public DateTime? AP_PERIOD;
        /// <summary>
        /// AP_IS_PRE
        /// </summary>
        public int? AP_IS_PRE;
        /// <summary>
        /// AP_IS_CUR
        /// </summary>
        public int? AP_IS_CUR;
        /// <summary>
        /// AP_INRES
        /// </summary>
        public double? AP_INRES;
        /// <summary>
        /// AP_ABRESID
        /// </summary>
        public double? AP_ABRESID;
        /// <summary>
        /// AP_INC
        /// </summary>
        public double? AP_INC;
        /// <summary>
        /// AP_STORNOKRD
        /// </summary>
        public double? AP_STORNOKRD;
        /// <summary>
        /// AP_INC_WOUTPENI
        /// </summary>
        public double? AP_INC_WOUTPENI;
        /// <summary>
        /// AP_INC_ONLYPENI
        /// </summary>
        public double? AP_INC_ONLYPENI;
        /// <summary>
        /// AP_STORN
        /// </summary>
        public double? AP_STORN;
        /// <summary>
        /// AP_ITOG
        /// </summary>
        public double? AP_ITOG;
        /// <summary>
        /// AP_AERESID
        /// </summary>
        public double? AP_AERESID;
        /// <summary>
        /// AP_OUTRES
        /// </summary>
        public double? AP_OUTRES;
        /// <summary>
        /// AP_FSHOW
        /// </summary>
        public int? AP_FSHOW;
    }
}
