#region Using

using System;

#endregion Using

namespace TalveVex.Model
{
    /// <summary>
    /// Account
    /// </summary>
    public class Account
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
        /// ACCOUNT_NO
        /// </summary>
        public int? ACCOUNT_NO;
        /// <summary>
        /// ACCTYPE_ID
        /// </summary>
        public int? ACCTYPE_ID;
        /// <summary>
        /// ACCOUNT_FROMPERIOD
        /// </summary>
        public DateTime? ACCOUNT_FROMPERIOD;
        /// <summary>
        /// ACCOUNT_TOPERIOD
        /// </summary>
        public DateTime? ACCOUNT_TOPERIOD;
        /// <summary>
        /// ACCOUNT_OLDNO
        /// </summary>
        public string ACCOUNT_OLDNO;
        /// <summary>
        /// EMPLOYER
        /// </summary>
        public string EMPLOYER;
        /// <summary>
        /// ORG_ABBR
        /// </summary>
        public string ORG_ABBR;
        /// <summary>
        /// ORG_NAME
        /// </summary>
        public string ORG_NAME;
        /// <summary>
        /// ORG_INN
        /// </summary>
        public string ORG_INN;
        /// <summary>
        /// ORG_KPP
        /// </summary>
        public string ORG_KPP;
        /// <summary>
        /// ORG_OGRN
        /// </summary>
        public string ORG_OGRN;
        /// <summary>
        /// HTYPE_ABBR
        /// </summary>
        public string HTYPE_ABBR;
        /// <summary>
        /// GISGKH_ACCOUNT_ID
        /// </summary>
        public int? GISGKH_ACCOUNT_ID;
        /// <summary>
        /// GISGKH_FLAT_ID
        /// </summary>
        public int? GISGKH_FLAT_ID;
        /// <summary>
        /// GISGKH_FLOOR_ID
        /// </summary>
        public int? GISGKH_FLOOR_ID;
        /// <summary>
        /// GISGKH_HOUSE_ID
        /// </summary>
        public int? GISGKH_HOUSE_ID;
        /// <summary>
        /// DOCUMENT_NO
        /// </summary>
        public string DOCUMENT_NO;
        /// <summary>
        /// DOCUMENT_INDATE
        /// </summary>
        public DateTime? DOCUMENT_INDATE;
        /// <summary>
        /// RESELLER_ID
        /// </summary>
        public int? RESELLER_ID;
        /// <summary>
        /// AP_INRES
        /// </summary>
        public double? AP_INRES;
        /// <summary>
        /// PERSON_ID
        /// </summary>
        public int? PERSON_ID;
        /// <summary>
        /// SPERSON
        /// </summary>
        public string SPERSON;
        /// <summary>
        /// PERSON_LNAME
        /// </summary>
        public string PERSON_LNAME;
        /// <summary>
        /// PERSON_FNAME
        /// </summary>
        public string PERSON_FNAME;
        /// <summary>
        /// PERSON_MNAME
        /// </summary>
        public string PERSON_MNAME;
        /// <summary>
        /// PERSON_PHONE1
        /// </summary>
        public string PERSON_PHONE1;
        /// <summary>
        /// PERSON_PHONE2
        /// </summary>
        public string PERSON_PHONE2;
        /// <summary>
        /// PERSON_EMAIL
        /// </summary>
        public string PERSON_EMAIL;
        /// <summary>
        /// OKTMO
        /// </summary>
        public string OKTMO;
        /// <summary>
        /// CITY_ID
        /// </summary>
        public int? CITY_ID;
        /// <summary>
        /// CITY_NAME
        /// </summary>
        public string CITY_NAME;
        /// <summary>
        /// CITY_PFX
        /// </summary>
        public string CITY_PFX;
        /// <summary>
        /// OBLAST_PFX
        /// </summary>
        public string OBLAST_PFX;
        /// <summary>
        /// OBLAST_NAME
        /// </summary>
        public string OBLAST_NAME;
        /// <summary>
        /// REGION_PFX
        /// </summary>
        public string REGION_PFX;
        /// <summary>
        /// REGION_NAME
        /// </summary>
        public string REGION_NAME;
        /// <summary>
        /// CDIST_PFX
        /// </summary>
        public string CDIST_PFX;
        /// <summary>
        /// CDIST_NAME
        /// </summary>
        public string CDIST_NAME;
        /// <summary>
        /// STREET_PFX
        /// </summary>
        public string STREET_PFX;
        /// <summary>
        /// STREET_NAME
        /// </summary>
        public string STREET_NAME;
        /// <summary>
        /// HOUSE_ID
        /// </summary>
        public int? HOUSE_ID;
        /// <summary>
        /// HOUSE_NO
        /// </summary>
        public int? HOUSE_NO;
        /// <summary>
        /// HOUSE_BULDNO
        /// </summary>
        public int? HOUSE_BULDNO;
        /// <summary>
        /// ACCUM_ID
        /// </summary>
        public int? ACCUM_ID;
        /// <summary>
        /// HOUSE_LITER
        /// </summary>
        public string HOUSE_LITER;
        /// <summary>
        /// PREFLAT_ABBR
        /// </summary>
        public string PREFLAT_ABBR;
        /// <summary>
        /// FLAT_ID
        /// </summary>
        public int? FLAT_ID;
        /// <summary>
        /// FLAT_NO
        /// </summary>
        public int? FLAT_NO;
        /// <summary>
        /// FLAT_LITER
        /// </summary>
        public string FLAT_LITER;
        /// <summary>
        /// ACCOUNT_DESC
        /// </summary>
        public string ACCOUNT_DESC;
        /// <summary>
        /// ACCPERSCNT_FACTCOUNT
        /// </summary>
        public int? ACCPERSCNT_FACTCOUNT;
        /// <summary>
        /// ACCPERSCNT_PERSCOUNT
        /// </summary>
        public int? ACCPERSCNT_PERSCOUNT;
        /// <summary>
        /// ADESC_S0
        /// </summary>
        public double? ADESC_S0;
        /// <summary>
        /// ADESC_SL
        /// </summary>
        public double? ADESC_SL;
        /// <summary>
        /// ADESC_SH
        /// </summary>
        public double? ADESC_SH;
        /// <summary>
        /// CA_PHONE
        /// </summary>
        public string CA_PHONE;
        /// <summary>
        /// CA_ACTIVE
        /// </summary>
        public int? CA_ACTIVE;
        /// <summary>
        /// CA_EMAIL
        /// </summary>
        public string CA_EMAIL;
        /// <summary>
        /// PERSON_BIRTHDAY
        /// </summary>
        public DateTime? PERSON_BIRTHDAY;
        /// <summary>
        /// HACCSERV_FROMPERIOD
        /// </summary>
        public DateTime? HACCSERV_FROMPERIOD;
        /// <summary>
        /// HCAT_ABBR
        /// </summary>
        public string HCAT_ABBR;
        /// <summary>
        /// HBLAG_LIFT
        /// </summary>
        public string HBLAG_LIFT;
        /// <summary>
        /// HBLAG_GARB
        /// </summary>
        public string HBLAG_GARB;
        /// <summary>
        /// HBLAG_CGZS
        /// </summary>
        public string HBLAG_CGZS;
        /// <summary>
        /// HBLAG_CHVS
        /// </summary>
        public string HBLAG_CHVS;
        /// <summary>
        /// HEATYPE_ID
        /// </summary>
        public int? HEATYPE_ID;
        /// <summary>
        /// VOTYPE_ID
        /// </summary>
        public int? VOTYPE_ID;
        /// <summary>
        /// GVSTYPE_ID
        /// </summary>
        public int? GVSTYPE_ID;
        /// <summary>
        /// HOUSE_BDATE
        /// </summary>
        public DateTime? HOUSE_BDATE;
        /// <summary>
        /// HOUSE_ENTRCNT
        /// </summary>
        public int? HOUSE_ENTRCNT;
        /// <summary>
        /// FLOOR_ABBR
        /// </summary>
        public string FLOOR_ABBR;
        /// <summary>
        /// FLAT_FLOOR
        /// </summary>
        public int? FLAT_FLOOR;
        /// <summary>
        /// FTYPE_ABBR
        /// </summary>
        public string FTYPE_ABBR;
        /// <summary>
        /// FLAT_ENTRANCE
        /// </summary>
        public int? FLAT_ENTRANCE;
        /// <summary>
        /// FDESC_S0
        /// </summary>
        public double? FDESC_S0;
        /// <summary>
        /// FDESC_SL
        /// </summary>
        public double? FDESC_SL;
        /// <summary>
        /// FCAT_ABBR
        /// </summary>
        public string FCAT_ABBR;
        /// <summary>
        /// FDESC_KOR
        /// </summary>
        public string FDESC_KOR;
        /// <summary>
        /// FDESC_ROOMCNT
        /// </summary>
        public int? FDESC_ROOMCNT;
        /// <summary>
        /// ACAT_ABBR
        /// </summary>
        public string ACAT_ABBR;
        /// <summary>
        /// ADESC_PRIV
        /// </summary>
        public int? ADESC_PRIV;
        /// <summary>
        /// ADESC_TSG
        /// </summary>
        public int? ADESC_TSG;
        /// <summary>
        /// CVSTYPE_NAME
        /// </summary>
        public string CVSTYPE_NAME;
        /// <summary>
        /// GCOLTYPE_NAME
        /// </summary>
        public string GCOLTYPE_NAME;
        /// <summary>
        /// COOKERTYPE_ABBR
        /// </summary>
        public string COOKERTYPE_ABBR;
        /// <summary>
        /// WT_BLAGTYPE_CODE_ABBR
        /// </summary>
        public string WT_BLAGTYPE_CODE_ABBR;
        /// <summary>
        /// EL_BLAGTYPE_CODE_ABBR
        /// </summary>
        public string EL_BLAGTYPE_CODE_ABBR;
        /// <summary>
        /// ADESC_ROOMCNT
        /// </summary>
        public int? ADESC_ROOMCNT;
        /// <summary>
        /// ADESC_ROOMNOS
        /// </summary>
        public string ADESC_ROOMNOS;
        /// <summary>
        /// ODESC_NAME
        /// </summary>
        public string ODESC_NAME;
        /// <summary>
        /// ACCPERSCNT_TEMPCOUNT
        /// </summary>
        public int? ACCPERSCNT_TEMPCOUNT;
        /// <summary>
        /// ACCPERSCNT_OUTCOUNT
        /// </summary>
        public int? ACCPERSCNT_OUTCOUNT;
        /// <summary>
        /// NOTPERSCOUNT
        /// </summary>
        public int? NOTPERSCOUNT;
        /// <summary>
        /// ACCPERSCNT_FAMCOUNT
        /// </summary>
        public int? ACCPERSCNT_FAMCOUNT;
        /// <summary>
        /// LGHOUSEHOLD_ABBR
        /// </summary>
        public string LGHOUSEHOLD_ABBR;
        /// <summary>
        /// ACCPERSCNT_FROMPERIOD
        /// </summary>
        public DateTime? ACCPERSCNT_FROMPERIOD;
        /// <summary>
        /// ACCPERSCNT_TOPERIOD
        /// </summary>
        public DateTime? ACCPERSCNT_TOPERIOD;
        /// <summary>
        /// ACCPERSCNT_REGDATE
        /// </summary>
        public DateTime? ACCPERSCNT_REGDATE;
        /// <summary>
        /// ACCPERSCNT_DESK
        /// </summary>
        public string ACCPERSCNT_DESK;
        /// <summary>
        /// CALCQ_OUTDT
        /// </summary>
        public DateTime? CALCQ_OUTDT;
        /// <summary>
        /// EXTID_HOUSE_FIAS
        /// </summary>
        public string EXTID_HOUSE_FIAS;
        /// <summary>
        /// EXTID_HOUSE_GIS
        /// </summary>
        public string EXTID_HOUSE_GIS;
        /// <summary>
        /// EXTID_HOUSE_GIS_ABLE
        /// </summary>
        public string EXTID_HOUSE_GIS_ABLE;
        /// <summary>
        /// EXTID_FLAT_GIS
        /// </summary>
        public string EXTID_FLAT_GIS;
        /// <summary>
        /// EXTID_FLAT_GIS_ABLE
        /// </summary>
        public string EXTID_FLAT_GIS_ABLE;
        /// <summary>
        /// EXTID_ACCOUNT_GIS
        /// </summary>
        public string EXTID_ACCOUNT_GIS;
        /// <summary>
        /// EXTID_ACCOUNT_GIS_ABLE
        /// </summary>
        public string EXTID_ACCOUNT_GIS_ABLE;
    }
}
