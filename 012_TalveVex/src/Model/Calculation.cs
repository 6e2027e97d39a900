#region Using

using System;

#endregion Using

namespace TalveVex.Model
{
    /// <summary>
    /// Calculation
    /// </summary>
    public class Calculation
    {
		/// <summary>
        /// ACCDBT_ID
        /// </summary>
        public int? ACCDBT_ID;
        /// <summary>
        /// SERVICE_ID
        /// </summary>
        public int? SERVICE_ID;
        /// <summary>
        /// ACCOUNT_ID
        /// </summary>
        public int? ACCOUNT_ID;
        /// <summary>
        /// ACCOUNT_NO
        /// </summary>
        public int? ACCOUNT_NO;
        /// <summary>
        /// PERIOD
        /// </summary>
        public DateTime? PERIOD;
        /// <summary>
        /// RESELLER_ABBR
        /// </summary>
        public string RESELLER_ABBR;
        /// <summary>
        /// PROVIDER_ABBR
        /// </summary>
        public string PROVIDER_ABBR;
        /// <summary>
        /// S_INRES
        /// </summary>
        public double? S_INRES;
        /// <summary>
        /// S_OUTRES
        /// </summary>
        public double? S_OUTRES;
        /// <summary>
        /// S_PBASE
        /// </summary>
        public double? S_PBASE;
        /// <summary>
        /// S_DPPRT
        /// </summary>
        public double? S_DPPRT;
        /// <summary>
        /// S_DPVRCL
        /// </summary>
        public double? S_DPVRCL;
        /// <summary>
        /// S_DPPRCL
        /// </summary>
        public double? S_DPPRCL;
        /// <summary>
        /// S_DPKPU
        /// </summary>
        public double? S_DPKPU;
        /// <summary>
        /// S_DPGPU
        /// </summary>
        public double? S_DPGPU;
        /// <summary>
        /// S_DPMF
        /// </summary>
        public double? S_DPMF;
        /// <summary>
        /// DBT_DPMI
        /// </summary>
        public double? DBT_DPMI;
        /// <summary>
        /// S_NLGOT
        /// </summary>
        public double? S_NLGOT;
        /// <summary>
        /// S_DPNDS
        /// </summary>
        public double? S_DPNDS;
        /// <summary>
        /// S_PNDS
        /// </summary>
        public double? S_PNDS;
        /// <summary>
        /// S_ITOG
        /// </summary>
        public double? S_ITOG;
        /// <summary>
        /// S_ASTORN
        /// </summary>
        public double? S_ASTORN;
        /// <summary>
        /// S_STORN
        /// </summary>
        public double? S_STORN;
        /// <summary>
        /// S_RESTORN
        /// </summary>
        public double? S_RESTORN;
        /// <summary>
        /// S_MITOG
        /// </summary>
        public double? S_MITOG;
        /// <summary>
        /// S_DBT_VOL
        /// </summary>
        public double? S_DBT_VOL;
        /// <summary>
        /// S_LAMBDA
        /// </summary>
        public double? S_LAMBDA;
        /// <summary>
        /// S_ELAMBDA
        /// </summary>
        public double? S_ELAMBDA;
        /// <summary>
        /// S_DELTA
        /// </summary>
        public double? S_DELTA;
        /// <summary>
        /// S_STORNOKRD
        /// </summary>
        public double? S_STORNOKRD;
        /// <summary>
        /// ACCUM_ID
        /// </summary>
        public int? ACCUM_ID;
        /// <summary>
        /// DBT_NVAL
        /// </summary>
        public double? DBT_NVAL;
        /// <summary>
        /// NPHISVAL_NAME
        /// </summary>
        public string NPHISVAL_NAME;
        /// <summary>
        /// VOLSTATUS_NORM
        /// </summary>
        public int? VOLSTATUS_NORM;
        /// <summary>
        /// VOLSTATUS_ABBR
        /// </summary>
        public string VOLSTATUS_ABBR;
        /// <summary>
        /// DBT_TAR
        /// </summary>
        public double? DBT_TAR;
        /// <summary>
        /// TPHISVAL_NAME
        /// </summary>
        public string TPHISVAL_NAME;
        /// <summary>
        /// TARTYPE
        /// </summary>
        public string TARTYPE;
        /// <summary>
        /// TAC
        /// </summary>
        public int? TAC;
        /// <summary>
        /// PCNT
        /// </summary>
        public int? PCNT;
        /// <summary>
        /// HACCSERV_PCNT
        /// </summary>
        public int? HACCSERV_PCNT;
        /// <summary>
        /// HACCSERV_PART
        /// </summary>
        public double? HACCSERV_PART;
        /// <summary>
        /// HACCSERV_FROMPERIOD
        /// </summary>
        public DateTime? HACCSERV_FROMPERIOD;
        /// <summary>
        /// HACCSERV_TOPERIOD
        /// </summary>
        public DateTime? HACCSERV_TOPERIOD;
        /// <summary>
        /// EXTID_RESELLER_ACCTYPE_GIS
        /// </summary>
        public string EXTID_RESELLER_ACCTYPE_GIS;
        /// <summary>
        /// EXTID_PROVIDER_GIS
        /// </summary>
        public string EXTID_PROVIDER_GIS;
        /// <summary>
        /// EXTID_PROVIDER_GIS_ABLE
        /// </summary>
        public string EXTID_PROVIDER_GIS_ABLE;
    }
}
