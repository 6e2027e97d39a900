/*
 * Plain data classes for personal accounts. GetFields in OneS_TableMethodGenerator reads their
 * public field names as column names and their field types to pick column types. For the 8.3
 * generator, nullable numeric fields become number columns, DateTime? fields become date columns,
 * and strings become string columns. Account nests one array and three class-typed fields, which
 * GetFields flattens into one wide row.
 */
namespace GkhImport.OneS.OneS_Integration.Accounts
{
    public class Account {
        public string ACCOUNTDATA_NUMBER;
        public string PAYER_ISRENTOR;
        public string PAYER_LASTNAME;
        public string PAYER_FIRSTNAME;
        public string PAYER_SECONDNAME;
        public string PAYER_SEX;
        public long? PAYER_SNILS;
        public string PAYER_PLACEBORN;
        public System.DateTime? PAYER_DATEBORN;
        public string PAYER_IDENTITYDOCTYPE;
        public System.DateTime? PAYER_IDENTITYDOCDATE;
        public string PAYER_IDENTITYDOCNUM;
        public string PAYER_IDENTITYDOCSER;
        public string PAYER_OGRN;
        public string ACCOUNTDATA_FIAS;
        public string ACCOUNTDATA_ADDRESS;
        public double? ACCOUNTDATA_TOTALSQUARE;
        public double? ACCOUNTDATA_LIVESQUARE;
        public double? ACCOUNTDATA_HEATQUARE;
        public short? ACCOUNTDATA_LIVECNT;
        public double? ACCOUNTDATA_SHARE;

        /// <summary>
        /// IntegrationOneToMany(10) lets GetFields produce ten numbered column groups. The outer
        /// loop is the index, so the order is ACCOUNTDATAHOME_PREMISENUM1,
        /// ACCOUNTDATAHOME_ROOMNUM1, ACCOUNTDATAHOME_SHARE1, then ACCOUNTDATAHOME_PREMISENUM2, and
        /// so on up to ACCOUNTDATAHOME_SHARE10: thirty columns.
        /// </summary>
        [IntegrationOneToMany(10)]
        public Apartment[] ACCOUNTDATAHOME;

        /// <summary>
        /// If IsSimple is false for these class types, GetFields adds their fields under their own
        /// names with no prefix or index. For example, HOME adds HOME_ADDRESS and HOME_FIAS.
        /// </summary>
        public Entrance ENTRANCE;
        public Home HOME;
        public Premise PREMISE;

    }
    /// <summary>
    /// Same fields as Account without ENTRANCE, HOME and PREMISE, so its flattened columns are a
    /// prefix of Account's.
    /// </summary>
    public class AccountData
    {
        public string ACCOUNTDATA_NUMBER;
        public string PAYER_ISRENTOR;
        public string PAYER_LASTNAME;
        public string PAYER_FIRSTNAME;
        public string PAYER_SECONDNAME;
        public string PAYER_SEX;
        public long? PAYER_SNILS;
        public string PAYER_PLACEBORN;
        public System.DateTime? PAYER_DATEBORN;
        public string PAYER_IDENTITYDOCTYPE;
        public System.DateTime? PAYER_IDENTITYDOCDATE;
        public string PAYER_IDENTITYDOCNUM;
        public string PAYER_IDENTITYDOCSER;
        public string PAYER_OGRN;
        public string ACCOUNTDATA_FIAS;
        public string ACCOUNTDATA_ADDRESS;
        public double? ACCOUNTDATA_TOTALSQUARE;
        public double? ACCOUNTDATA_LIVESQUARE;
        public double? ACCOUNTDATA_HEATQUARE;
        public short? ACCOUNTDATA_LIVECNT;
        public double? ACCOUNTDATA_SHARE;

        [IntegrationOneToMany(10)]
        public Apartment[] ACCOUNTDATAHOME;
    }

    /// <summary>
    /// Element type of ACCOUNTDATAHOME. Each of its fields is repeated once per index with the
    /// index appended to the name.
    /// </summary>
    public class Apartment {
        public string ACCOUNTDATAHOME_PREMISENUM;
        public string ACCOUNTDATAHOME_ROOMNUM;
        public double? ACCOUNTDATAHOME_SHARE;
    }

    public class Entrance{
        public string ENTRANCEMKD_FIAS;
        public string ENTRANCEMKD_ADDRESS;
        public string ENTRANCEMKD_NUM;
        public long? ENTRANCEMKD_STOREYCOUNT;
        /// <summary>
        /// Stored as int?, so the 8.3 generator gives it a number column rather than a date column.
        /// </summary>
        public int? ENTRANCEMKD_CREATIONDATE;
    }

    /// <summary>
    /// Its fields appear unindexed in a flattened Account row next to the account's own fields.
    /// </summary>
    public class Home {
        public string HOME_ADDRESS;
        public string HOME_FIAS;
        public string HOME_OKTMO;
        public string MKDTYPE_NAME;
        public string MKD_AREANUMKADGIS;
        public long? MKD_YEARCOMMIS;
        public long? MKD_NUMFLOORMX;
        public long? MKD_UNDERGROUNDFLOORCOUNT;
        public double? MKD_SHOME;
        public string MKD_CULTURALHERITAGE;
        public string MKD_STATE;
        public string MKD_BLOCKHOUSE;
    }

    /// <summary>
    /// Like Home, inlined by GetFields. Its nullable doubles become number columns and the rest
    /// become string columns.
    /// </summary>
    public class Premise {
        public string PREMISES_FIAS;
        public string PREMISES_ADDRESS;
        public string PREMISESTYPE_NAME;
        public string PREMISES_PREMISESNUM;
        public string PREMISES_CADASTRALNUM;
        public double? PREMISES_TOTALAREA;
        public string PREMISES_ENTRANCENUM;
        public string PREMISES_CHARACTERISTIC;
        public double? PREMISES_GROSSAREA;
        public string PREMISES_ISCOMMONPROPERTY;
    }
}
