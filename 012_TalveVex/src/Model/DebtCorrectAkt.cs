#region Using

using System;

#endregion Using

namespace TalveVex.Model
{
    /// <summary>
    /// DebtCorrectAkt
    /// </summary>
    public class DebtCorrectAkt
    {
		/// <summary>
        /// DOCUMENT_ID
        /// </summary>
        public int? DOCUMENT_ID;
        /// <summary>
        /// ACCOUNT_NO
        /// </summary>
        public int? ACCOUNT_NO;
        /// <summary>
        /// DOCUMENT_NO
        /// </summary>
        public string DOCUMENT_NO;
        /// <summary>
        /// ACCSERV_ID
        /// </summary>
        public int? ACCSERV_ID;
        /// <summary>
        /// SERVICE_ID
        /// </summary>
        public int? SERVICE_ID;
        /// <summary>
        /// SERVICE_ABBR
        /// </summary>
        public string SERVICE_ABBR;
        /// <summary>
        /// RESELLER_ID
        /// </summary>
        public int? RESELLER_ID;
        /// <summary>
        /// RESELLER_ABBR
        /// </summary>
        public string RESELLER_ABBR;
        /// <summary>
        /// PROVIDER_ID
        /// </summary>
        public int? PROVIDER_ID;
        /// <summary>
        /// PROVIDER_ABBR
        /// </summary>
        public string PROVIDER_ABBR;
        /// <summary>
        /// DOCACCSERV_SUM
        /// </summary>
        public int? DOCACCSERV_SUM;
        /// <summary>
        /// DOCACCSERV_VOL
        /// </summary>
        public double? DOCACCSERV_VOL;
        /// <summary>
        /// DOCACCSERV_TAR
        /// </summary>
        public double? DOCACCSERV_TAR;
        /// <summary>
        /// DOCACCSERV_SPERIOD
        /// </summary>
        public DateTime? DOCACCSERV_SPERIOD;
    }
}
