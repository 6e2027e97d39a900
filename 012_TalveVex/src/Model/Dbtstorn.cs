#region Using

using System;

#endregion Using

namespace TalveVex.Model
{
    /// <summary>
    /// Dbtstorn
    /// </summary>
    public class Dbtstorn
    {
		/// <summary>
        /// DBTSTORN_ID
        /// </summary>
        public string DBTSTORN_ID;
        /// <summary>
        /// ACCOUNT_ID
        /// </summary>
        public int? ACCOUNT_ID;
        /// <summary>
        /// ACCOUNT_NO
        /// </summary>
        public int? ACCOUNT_NO;
        /// <summary>
        /// SERVICE_ID
        /// </summary>
        public int? SERVICE_ID;
        /// <summary>
        /// CPERIOD
        /// </summary>
        public DateTime? CPERIOD;
        /// <summary>
        /// SPERIOD
        /// </summary>
        public DateTime? SPERIOD;
        /// <summary>
        /// PERIOD
        /// </summary>
        public DateTime? PERIOD;
        /// <summary>
        /// SOURCE_STORN_ITOG
        /// </summary>
        public int? SOURCE_STORN_ITOG;
        /// <summary>
        /// PR_DBT_VOL
        /// </summary>
        public double? PR_DBT_VOL;
        /// <summary>
        /// DBT_VOL
        /// </summary>
        public double? DBT_VOL;
        /// <summary>
        /// PR_DBT_TAR
        /// </summary>
        public double? PR_DBT_TAR;
        /// <summary>
        /// DBT_TAR
        /// </summary>
        public double? DBT_TAR;
        /// <summary>
        /// PR_DBT_PNDS
        /// </summary>
        public int? PR_DBT_PNDS;
        /// <summary>
        /// DBT_PNDS
        /// </summary>
        public int? DBT_PNDS;
        /// <summary>
        /// PR_DBT_DPNDST
        /// </summary>
        public int? PR_DBT_DPNDST;
        /// <summary>
        /// DBT_DPNDS
        /// </summary>
        public int? DBT_DPNDS;
        /// <summary>
        /// PR_DBT_SPNDS
        /// </summary>
        public int? PR_DBT_SPNDS;
        /// <summary>
        /// DBT_SPNDS
        /// </summary>
        public int? DBT_SPNDS;
        /// <summary>
        /// DBT_AUTOCORR_FL
        /// </summary>
        public int? DBT_AUTOCORR_FL;
    }
}
