/*
 * Writes arrays of imported records into the tables of one shared DBSetExtension.DBSet, with one
 * Save overload per record type. Each overload maps a record's properties onto mostly same-named
 * columns. Payment, charge, document, reading and device records become new rows. Their child rows
 * are linked by copying the parent row's ID column. Building data (HOME, MKD, MKDTYPE,
 * ENTRANCEMKD, PREMISES) goes through GetRowOrNew, keyed on address, FIAS code, MKD_ID and number.
 * Save(Premise[]) and Save(Entrance[]) attach only to a HOME row that GetRow can already find, so
 * the homes they refer to must be written first, for example by Save(Home[]) or Save(Account[]).
 */
using GisGkhHttp.Helpers;
using GkhImport.ImportCore;
using GkhImport.OneS.OneS_Integration.Accounts;
using GkhImport.OneS.OneS_Integration.DeviceMeterics;
using GkhImport.OneS.OneS_Integration.DevicesInfo;
using GkhImport.OneS.OneS_Integration.PaymentCapCharges;
using GkhImport.OneS.OneS_Integration.PaymentCharges;
using GkhImport.OneS.OneS_Integration.PaymentDocuments;
using GkhImport.OneS.OneS_Integration.Payments;
using System;
using System.Linq;

namespace GkhImport.OneS.OneService
{
    public class OneSDatabaseWorker
    {
        /// <summary>
        /// The one set that every Save overload writes into and looks rows up through, so rows
        /// written by one call are part of the same set that later calls search with GetRow and
        /// GetRowOrNew; nothing in this class commits it.
        /// </summary>
        private DBSetExtension.DBSet set;
        /// <summary>
        /// Stores the given set without checking it; a null set fails only later, at the first set
        /// call made by a Save overload that receives a non-empty array.
        /// </summary>
        public OneSDatabaseWorker(DBSetExtension.DBSet dBSet)
        {
            this.set = dBSet;
        }

        /// <summary>
        /// For each record writes one ACCOUNTDATA row, one PAYER row, one ACCOUNTTOPAYER row
        /// joining them, and one ACCOUNTDATAHOME row per entry in ACCOUNTDATAHOME; unlike
        /// Save(Account[]) it writes no building, entrance or premise data. A null array returns at
        /// once.
        /// </summary>
        public void Save(AccountData[] accounts)
        {
            if(accounts == null)
                return;
            foreach(var item in accounts)
            {
                // The account row is created before its children because its ACCOUNTDATA_ID is
                // read further down and copied into each ACCOUNTDATAHOME row and into the
                // ACCOUNTTOPAYER link.
                var accdata = set.NewRow("ACCOUNTDATA", true);
                accdata["ACCOUNTDATA_NUMBER", DBSetExtension.DBRowFieldMode.Insert] = item.ACCOUNTDATA_NUMBER;
                // NewRow is called once per item with no lookup of an existing payer by SNILS or
                // name, so each account record gets its own PAYER row.
                var payer = set.NewRow("PAYER", true);
                payer["PAYER_ISRENTOR", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_ISRENTOR;
                payer["PAYER_LASTNAME", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_LASTNAME;
                payer["PAYER_FIRSTNAME", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_FIRSTNAME;
                payer["PAYER_SECONDNAME", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_SECONDNAME;
                payer["PAYER_SEX", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_SEX;
                payer["PAYER_SNILS", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_SNILS;
                payer["PAYER_PLACEBORN", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_PLACEBORN;
                payer["PAYER_DATEBORN", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_DATEBORN;

                // The identity document type is not stored as given: the item's value is first
                // looked up in g.rel under "IDENTITYDOCTYPE", and that result is passed to
                // set.GetValue with the IDENTITYDOCTYPE table and its IDENTITYDOCTYPE_ID and
                // IDENTITYDOCTYPE_NAME columns. The column receives whatever GetValue returns.
                payer["PAYER_IDENTITYDOCTYPE", DBSetExtension.DBRowFieldMode.Insert] = set.GetValue("IDENTITYDOCTYPE", "IDENTITYDOCTYPE_ID", "IDENTITYDOCTYPE_NAME", g.rel["IDENTITYDOCTYPE", item.PAYER_IDENTITYDOCTYPE]);
                payer["PAYER_IDENTITYDOCDATE", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_IDENTITYDOCDATE;
                payer["PAYER_IDENTITYDOCNUM", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_IDENTITYDOCNUM;
                payer["PAYER_IDENTITYDOCSER", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_IDENTITYDOCSER;
                payer["PAYER_OGRN", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_OGRN;
                accdata["ACCOUNTDATA_FIAS", DBSetExtension.DBRowFieldMode.Insert] = item.ACCOUNTDATA_FIAS;
                accdata["ACCOUNTDATA_ADDRESS", DBSetExtension.DBRowFieldMode.Insert] = item.ACCOUNTDATA_ADDRESS;
                accdata["ACCOUNTDATA_TOTALSQUARE", DBSetExtension.DBRowFieldMode.Insert] = item.ACCOUNTDATA_TOTALSQUARE;
                accdata["ACCOUNTDATA_LIVESQUARE", DBSetExtension.DBRowFieldMode.Insert] = item.ACCOUNTDATA_LIVESQUARE;
                accdata["ACCOUNTDATA_HEATQUARE", DBSetExtension.DBRowFieldMode.Insert] = item.ACCOUNTDATA_HEATQUARE;
                accdata["ACCOUNTDATA_LIVECNT", DBSetExtension.DBRowFieldMode.Insert] = item.ACCOUNTDATA_LIVECNT;
                accdata["ACCOUNTDATA_SHARE", DBSetExtension.DBRowFieldMode.Insert] = item.ACCOUNTDATA_SHARE;

                // A null ACCOUNTDATAHOME list is skipped, so an account can end up with no
                // ACCOUNTDATAHOME rows at all.
                if (item.ACCOUNTDATAHOME != null)
                {
                    foreach(var home in item.ACCOUNTDATAHOME)
                    {
                        var homedata = set.NewRow("ACCOUNTDATAHOME", true);
                        homedata["ACCOUNTDATAHOME_PREMISENUM", DBSetExtension.DBRowFieldMode.Insert] = home.ACCOUNTDATAHOME_PREMISENUM;
                        homedata["ACCOUNTDATAHOME_ROOMNUM", DBSetExtension.DBRowFieldMode.Insert] = home.ACCOUNTDATAHOME_ROOMNUM;
                        homedata["ACCOUNTDATAHOME_SHARE", DBSetExtension.DBRowFieldMode.Insert] = home.ACCOUNTDATAHOME_SHARE;
                        // Links this share row to its account by copying the account row's
                        // ACCOUNTDATA_ID, read through the same Insert-mode indexer used for
                        // writing.
                        homedata["ACCOUNTDATA_ID", DBSetExtension.DBRowFieldMode.Insert] = accdata["ACCOUNTDATA_ID", DBSetExtension.DBRowFieldMode.Insert];
                    }
                }

                // ACCOUNTTOPAYER is the only row that ties the account to the payer; neither
                // ACCOUNTDATA nor PAYER is given a column pointing at the other.
                var dataPayer = set.NewRow("ACCOUNTTOPAYER", true);
                dataPayer["ACCOUNTDATA_ID", DBSetExtension.DBRowFieldMode.Insert] = accdata["ACCOUNTDATA_ID", DBSetExtension.DBRowFieldMode.Insert];
                dataPayer["PAYER_ID", DBSetExtension.DBRowFieldMode.Insert] = payer["PAYER_ID", DBSetExtension.DBRowFieldMode.Insert];
            }
        }
        /// <summary>
        /// Writes one PAYMENTCAP row per record with the document number and the period,
        /// contribution, recalculation, discount and total amounts. PAYMENTDOC_NUMBER is stored as
        /// a plain value rather than as an ID link to a PAYMENTDOC row, and no child rows are
        /// written.
        /// </summary>
        public void Save(PaymentCapCharge[] paymentCapCharges)
        {
            if (paymentCapCharges == null)
                return;
            foreach(var item in paymentCapCharges)
            {
                var cap = set.NewRow("PAYMENTCAP", true);
                cap["PAYMENTDOC_NUMBER", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_NUMBER;
                cap["PAYMENTCAP_PERIODTOTAL", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTCAP_PERIODTOTAL;
                cap["PAYMENTCAP_CONTRIBUTION", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTCAP_CONTRIBUTION;
                cap["PAYMENTCAP_RECALCULATIONS", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTCAP_RECALCULATIONS;
                cap["PAYMENTCAP_DISCOUNT", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTCAP_DISCOUNT;
                cap["PAYMENTCAP_TOTALPAY", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTCAP_TOTALPAY;
                cap["PAYMENTCAP_ORGID", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTCAP_ORGID;
            }
        }
        /// <summary>
        /// Does what Save(AccountData[]) does for the account, payer, their link and the
        /// ACCOUNTDATAHOME rows. It then also writes the building the account belongs to: HOME and
        /// MKD rows from item.HOME, plus an ENTRANCEMKD and a PREMISES row under that MKD from
        /// item.ENTRANCE and item.PREMISE.
        /// </summary>
        public void Save(Account[] accounts)
        {
            if (accounts == null)
                return;
            foreach (var item in accounts)
            {
                // This account and payer mapping repeats the one in Save(AccountData[]) column for
                // column; a change to either copy is not picked up by the other.
                var accdata = set.NewRow("ACCOUNTDATA", true);
                accdata["ACCOUNTDATA_NUMBER", DBSetExtension.DBRowFieldMode.Insert] = item.ACCOUNTDATA_NUMBER;
                var payer = set.NewRow("PAYER", true);
                payer["PAYER_ISRENTOR", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_ISRENTOR;
                payer["PAYER_LASTNAME", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_LASTNAME;
                payer["PAYER_FIRSTNAME", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_FIRSTNAME;
                payer["PAYER_SECONDNAME", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_SECONDNAME;
                payer["PAYER_SEX", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_SEX;
                payer["PAYER_SNILS", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_SNILS;
                payer["PAYER_PLACEBORN", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_PLACEBORN;
                payer["PAYER_DATEBORN", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_DATEBORN;

                payer["PAYER_IDENTITYDOCTYPE", DBSetExtension.DBRowFieldMode.Insert] = set.GetValue("IDENTITYDOCTYPE", "IDENTITYDOCTYPE_ID", "IDENTITYDOCTYPE_NAME", g.rel["IDENTITYDOCTYPE", item.PAYER_IDENTITYDOCTYPE]);
                payer["PAYER_IDENTITYDOCDATE", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_IDENTITYDOCDATE;
                payer["PAYER_IDENTITYDOCNUM", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_IDENTITYDOCNUM;
                payer["PAYER_IDENTITYDOCSER", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_IDENTITYDOCSER;
                payer["PAYER_OGRN", DBSetExtension.DBRowFieldMode.Insert] = item.PAYER_OGRN;
                accdata["ACCOUNTDATA_FIAS", DBSetExtension.DBRowFieldMode.Insert] = item.ACCOUNTDATA_FIAS;
                accdata["ACCOUNTDATA_ADDRESS", DBSetExtension.DBRowFieldMode.Insert] = item.ACCOUNTDATA_ADDRESS;
                accdata["ACCOUNTDATA_TOTALSQUARE", DBSetExtension.DBRowFieldMode.Insert] = item.ACCOUNTDATA_TOTALSQUARE;
                accdata["ACCOUNTDATA_LIVESQUARE", DBSetExtension.DBRowFieldMode.Insert] = item.ACCOUNTDATA_LIVESQUARE;
                accdata["ACCOUNTDATA_HEATQUARE", DBSetExtension.DBRowFieldMode.Insert] = item.ACCOUNTDATA_HEATQUARE;
                accdata["ACCOUNTDATA_LIVECNT", DBSetExtension.DBRowFieldMode.Insert] = item.ACCOUNTDATA_LIVECNT;
                accdata["ACCOUNTDATA_SHARE", DBSetExtension.DBRowFieldMode.Insert] = item.ACCOUNTDATA_SHARE;

                if (item.ACCOUNTDATAHOME != null)
                {
                    foreach (var home in item.ACCOUNTDATAHOME)
                    {
                        var homedata = set.NewRow("ACCOUNTDATAHOME", true);
                        homedata["ACCOUNTDATAHOME_PREMISENUM", DBSetExtension.DBRowFieldMode.Insert] = home.ACCOUNTDATAHOME_PREMISENUM;
                        homedata["ACCOUNTDATAHOME_ROOMNUM", DBSetExtension.DBRowFieldMode.Insert] = home.ACCOUNTDATAHOME_ROOMNUM;
                        homedata["ACCOUNTDATAHOME_SHARE", DBSetExtension.DBRowFieldMode.Insert] = home.ACCOUNTDATAHOME_SHARE;
                        homedata["ACCOUNTDATA_ID", DBSetExtension.DBRowFieldMode.Insert] = accdata["ACCOUNTDATA_ID", DBSetExtension.DBRowFieldMode.Insert];
                    }
                }

                var dataPayer = set.NewRow("ACCOUNTTOPAYER", true);
                dataPayer["ACCOUNTDATA_ID", DBSetExtension.DBRowFieldMode.Insert] = accdata["ACCOUNTDATA_ID", DBSetExtension.DBRowFieldMode.Insert];
                dataPayer["PAYER_ID", DBSetExtension.DBRowFieldMode.Insert] = payer["PAYER_ID", DBSetExtension.DBRowFieldMode.Insert];
                // radr and rmkd stay null unless item.HOME supplies an address or a FIAS code; the
                // entrance and premise blocks below test rmkd and are skipped in that case.
                DBSetExtension.DBRow radr = null;
                DBSetExtension.DBRow rmkd = null;
                // The outer test guarantees at least one of HOME_ADDRESS and HOME_FIAS is
                // non-empty, so exactly one branch below runs and radr is never null when its
                // HOME_ID is read.
                if (item.HOME != null && (!string.IsNullOrEmpty(item.HOME.HOME_ADDRESS) || !string.IsNullOrEmpty(item.HOME.HOME_FIAS)))
                {
                    // The HOME key uses both values when both are present and otherwise the one
                    // that is. For example, address "A" with FIAS "F" is keyed on both columns,
                    // while address "A" with an empty FIAS is keyed on HOME_ADDRESS alone.
                    if(!string.IsNullOrEmpty(item.HOME.HOME_ADDRESS) && !string.IsNullOrEmpty(item.HOME.HOME_FIAS))
                        radr = set.GetRowOrNew("HOME", "HOME_ADDRESS", item.HOME.HOME_ADDRESS, "HOME_FIAS", item.HOME.HOME_FIAS);
                    else if(!string.IsNullOrEmpty(item.HOME.HOME_ADDRESS))
                        radr = set.GetRowOrNew("HOME", "HOME_ADDRESS", item.HOME.HOME_ADDRESS);
                    else if(!string.IsNullOrEmpty(item.HOME.HOME_FIAS))
                        radr = set.GetRowOrNew("HOME", "HOME_FIAS", item.HOME.HOME_FIAS);

                    // The MKD row is keyed on the HOME row's HOME_ID, so it has to be obtained
                    // before any MKD column is set. HOME_OKTMO is then written onto the HOME row
                    // whichever branch produced it.
                    rmkd = set.GetRowOrNew("MKD", "HOME_ID", radr["HOME_ID", DBSetExtension.DBRowFieldMode.Insert]);
                    radr["HOME_OKTMO", DBSetExtension.DBRowFieldMode.Insert] = item.HOME.HOME_OKTMO;

                    var MKDTYPE_NAME = item.HOME.MKDTYPE_NAME;

                    // MKDTYPE_ID is set only when DBData.IsEmpty reports the type name as not
                    // empty. The name is turned into an ID through an MKDTYPE row keyed on
                    // MKDTYPE_NAME; with an empty name, MKDTYPE_ID is not assigned here.
                    if (!DBData.IsEmpty(MKDTYPE_NAME))
                        rmkd["MKDTYPE_ID", DBSetExtension.DBRowFieldMode.Insert] = set.GetRowOrNew("MKDTYPE", "MKDTYPE_NAME", MKDTYPE_NAME)["MKDTYPE_ID", DBSetExtension.DBRowFieldMode.Insert];

                    // These MKD columns are assigned whether or not the corresponding values in
                    // item.HOME are null.
                    rmkd["MKD_YEARCOMMIS", DBSetExtension.DBRowFieldMode.Insert] = item.HOME.MKD_YEARCOMMIS;
                    rmkd["MKD_NUMFLOORMX", DBSetExtension.DBRowFieldMode.Insert] = item.HOME.MKD_NUMFLOORMX;
                    rmkd["MKD_SHOME", DBSetExtension.DBRowFieldMode.Insert] = item.HOME.MKD_SHOME;
                    rmkd["MKD_AREANUMKADGIS", DBSetExtension.DBRowFieldMode.Insert] = item.HOME.MKD_AREANUMKADGIS;
                    rmkd["MKD_CULTURALHERITAGE", DBSetExtension.DBRowFieldMode.Insert] = item.HOME.MKD_CULTURALHERITAGE;
                    rmkd["MKD_STATE", DBSetExtension.DBRowFieldMode.Insert] = item.HOME.MKD_STATE;
                    rmkd["MKD_BLOCKHOUSE", DBSetExtension.DBRowFieldMode.Insert] = item.HOME.MKD_BLOCKHOUSE;
                }

                // An entrance is written only when the record carries one with a non-null number
                // and the HOME block above produced an MKD row; with no building the entrance is
                // dropped without error.
                if (item.ENTRANCE != null 
                    && item.ENTRANCE.ENTRANCEMKD_NUM != null
                    && rmkd != null)
                {
                    // The entrance is keyed on the pair MKD_ID and ENTRANCEMKD_NUM, so the same
                    // entrance number under two buildings gives two distinct keys.
                    var rowEntrance = set.GetRowOrNew("ENTRANCEMKD", "MKD_ID", rmkd["MKD_ID", DBSetExtension.DBRowFieldMode.Insert], "ENTRANCEMKD_NUM", item.ENTRANCE.ENTRANCEMKD_NUM);
                    rowEntrance["ENTRANCEMKD_STOREYCOUNT", DBSetExtension.DBRowFieldMode.Insert] = item.ENTRANCE.ENTRANCEMKD_STOREYCOUNT;

                    // The creation date arrives as a year number and is stored as 1 January of
                    // that year, so 1985 becomes 1985-01-01, while null or 0 store null. A year
                    // outside 1..9999, including a negative one, makes the DateTime constructor
                    // throw ArgumentOutOfRangeException.
                    int? date = item.ENTRANCE.ENTRANCEMKD_CREATIONDATE;
                    DateTime? dd = (date == null || date == 0) ? null : (DateTime?)new DateTime((int)date, 1, 1);
                    rowEntrance["ENTRANCEMKD_CREATIONDATE", DBSetExtension.DBRowFieldMode.Insert] = dd;
                }

                // A premise is written only when it has a non-null number and an MKD row exists
                // from the HOME block; it is keyed on MKD_ID together with PREMISES_PREMISESNUM.
                if (item.PREMISE != null
                    && item.PREMISE.PREMISES_PREMISESNUM != null
                    && rmkd != null)
                {
                    var rowPremise = set.GetRowOrNew("PREMISES",
                        "MKD_ID", rmkd["MKD_ID", DBSetExtension.DBRowFieldMode.Insert],
                        "PREMISES_PREMISESNUM", item.PREMISE.PREMISES_PREMISESNUM);
                    rowPremise["PREMISES_CADASTRALNUM", DBSetExtension.DBRowFieldMode.Insert] = item.PREMISE.PREMISES_CADASTRALNUM;
                    rowPremise["PREMISES_TOTALAREA", DBSetExtension.DBRowFieldMode.Insert] = item.PREMISE.PREMISES_TOTALAREA;
                    rowPremise["PREMISES_ENTRANCENUM", DBSetExtension.DBRowFieldMode.Insert] = item.PREMISE.PREMISES_ENTRANCENUM;
                    rowPremise["PREMISES_CHARACTERISTIC", DBSetExtension.DBRowFieldMode.Insert] = item.PREMISE.PREMISES_CHARACTERISTIC;
                    rowPremise["PREMISES_GROSSAREA", DBSetExtension.DBRowFieldMode.Insert] = item.PREMISE.PREMISES_GROSSAREA;
                    rowPremise["PREMISES_ISCOMMONPROPERTY", DBSetExtension.DBRowFieldMode.Insert] = item.PREMISE.PREMISES_ISCOMMONPROPERTY;
                    // Type names map to fixed IDs: "жилое" gives 1 and "нежилое" gives 2, compared
                    // ignoring case under the current culture. Any other name, or null, leaves
                    // PREMISESTYPE_ID unassigned.
                    if (String.Equals(item.PREMISE.PREMISESTYPE_NAME, "жилое", StringComparison.CurrentCultureIgnoreCase))
                        rowPremise["PREMISESTYPE_ID", DBSetExtension.DBRowFieldMode.Insert] = 1;
                    else if (String.Equals(item.PREMISE.PREMISESTYPE_NAME, "нежилое", StringComparison.CurrentCultureIgnoreCase))
                        rowPremise["PREMISESTYPE_ID", DBSetExtension.DBRowFieldMode.Insert] = 2;
                }
            }
        }
        /// <summary>
        /// Writes building data only. Each home with an address or FIAS code gets a HOME row and
        /// its MKD row, keyed as in Save(Account[]), with OKTMO, an optional MKD type and the MKD
        /// columns. Homes with neither value are skipped without error.
        /// </summary>
        public void Save(Home[] homes)
        {
            if (homes == null)
                return;
            foreach (var item in homes)
            {
                if (!string.IsNullOrEmpty(item.HOME_ADDRESS) || !string.IsNullOrEmpty(item.HOME_FIAS))
                {
                    DBSetExtension.DBRow radr = null;
                    DBSetExtension.DBRow rmkd = null;

                    // Same both-or-either key choice as in Save(Account[]); the enclosing test
                    // ensures one branch runs, so radr is set before its HOME_ID is read.
                    if (!string.IsNullOrEmpty(item.HOME_ADDRESS) && !string.IsNullOrEmpty(item.HOME_FIAS))
                        radr = set.GetRowOrNew("HOME", "HOME_ADDRESS", item.HOME_ADDRESS, "HOME_FIAS", item.HOME_FIAS);
                    else if (!string.IsNullOrEmpty(item.HOME_ADDRESS))
                        radr = set.GetRowOrNew("HOME", "HOME_ADDRESS", item.HOME_ADDRESS);
                    else if (!string.IsNullOrEmpty(item.HOME_FIAS))
                        radr = set.GetRowOrNew("HOME", "HOME_FIAS", item.HOME_FIAS);

                    // MKD is keyed on HOME_ID, and the MKD columns below are assigned regardless
                    // of null values, as in Save(Account[]).
                    rmkd = set.GetRowOrNew("MKD", "HOME_ID", radr["HOME_ID", DBSetExtension.DBRowFieldMode.Insert]);
                    radr["HOME_OKTMO", DBSetExtension.DBRowFieldMode.Insert] = item.HOME_OKTMO;

                    var MKDTYPE_NAME = item.MKDTYPE_NAME;

                    // Same MKDTYPE rule as in Save(Account[]): an empty name as judged by
                    // DBData.IsEmpty leaves MKDTYPE_ID unassigned.
                    if (!DBData.IsEmpty(MKDTYPE_NAME))
                        rmkd["MKDTYPE_ID", DBSetExtension.DBRowFieldMode.Insert] = set.GetRowOrNew("MKDTYPE", "MKDTYPE_NAME", MKDTYPE_NAME)["MKDTYPE_ID", DBSetExtension.DBRowFieldMode.Insert];

                    rmkd["MKD_YEARCOMMIS", DBSetExtension.DBRowFieldMode.Insert] = item.MKD_YEARCOMMIS;
                    rmkd["MKD_NUMFLOORMX", DBSetExtension.DBRowFieldMode.Insert] = item.MKD_NUMFLOORMX;
                    rmkd["MKD_SHOME", DBSetExtension.DBRowFieldMode.Insert] = item.MKD_SHOME;
                    rmkd["MKD_AREANUMKADGIS", DBSetExtension.DBRowFieldMode.Insert] = item.MKD_AREANUMKADGIS;
                    rmkd["MKD_CULTURALHERITAGE", DBSetExtension.DBRowFieldMode.Insert] = item.MKD_CULTURALHERITAGE;
                    rmkd["MKD_STATE", DBSetExtension.DBRowFieldMode.Insert] = item.MKD_STATE;
                    rmkd["MKD_BLOCKHOUSE", DBSetExtension.DBRowFieldMode.Insert] = item.MKD_BLOCKHOUSE;
                }
            }
        }
        /// <summary>
        /// Attaches premises only to buildings that can already be found. The HOME row comes from
        /// GetRow rather than GetRowOrNew, and a premise whose address and FIAS code find no HOME
        /// row, or that has neither, is skipped without error. Each kept premise gets a PREMISES
        /// row keyed on MKD_ID and number.
        /// </summary>
        public void Save(Premise[] premises)
        {
            if (premises == null)
                return;
            foreach (var item in premises)
            {
                DBSetExtension.DBRow radr = null;
                DBSetExtension.DBRow rmkd = null;

                // The premise's own address and FIAS code are matched against HOME_ADDRESS and
                // HOME_FIAS using the same both-or-either rule that is used when homes are
                // written.
                if (!string.IsNullOrEmpty(item.PREMISES_ADDRESS) && !string.IsNullOrEmpty(item.PREMISES_FIAS))
                    radr = set.GetRow("HOME", "HOME_ADDRESS", item.PREMISES_ADDRESS, "HOME_FIAS", item.PREMISES_FIAS);
                else if (!string.IsNullOrEmpty(item.PREMISES_ADDRESS))
                    radr = set.GetRow("HOME", "HOME_ADDRESS", item.PREMISES_ADDRESS);
                else if (!string.IsNullOrEmpty(item.PREMISES_FIAS))
                    radr = set.GetRow("HOME", "HOME_FIAS", item.PREMISES_FIAS);

                // When both strings are empty no branch above runs and radr is still null, so this
                // check covers both a failed lookup and missing address data.
                if (radr == null)
                    continue;

                // The MKD row comes from GetRowOrNew and is used without a null check, so a HOME
                // that is found never causes a skip at this step.
                rmkd = set.GetRowOrNew("MKD", "HOME_ID", radr["HOME_ID", DBSetExtension.DBRowFieldMode.Insert]);
                
                // Unlike the premise branch in Save(Account[]), PREMISES_PREMISESNUM is not tested
                // for null here; a null number is passed into the key as it is.
                var rowPremise = set.GetRowOrNew("PREMISES",
                    "MKD_ID", rmkd["MKD_ID", DBSetExtension.DBRowFieldMode.Insert],
                    "PREMISES_PREMISESNUM", item.PREMISES_PREMISESNUM);
                rowPremise["PREMISES_CADASTRALNUM", DBSetExtension.DBRowFieldMode.Insert] = item.PREMISES_CADASTRALNUM;
                rowPremise["PREMISES_TOTALAREA", DBSetExtension.DBRowFieldMode.Insert] = item.PREMISES_TOTALAREA;
                rowPremise["PREMISES_ENTRANCENUM", DBSetExtension.DBRowFieldMode.Insert] = item.PREMISES_ENTRANCENUM;
                rowPremise["PREMISES_CHARACTERISTIC", DBSetExtension.DBRowFieldMode.Insert] = item.PREMISES_CHARACTERISTIC;
                rowPremise["PREMISES_GROSSAREA", DBSetExtension.DBRowFieldMode.Insert] = item.PREMISES_GROSSAREA;
                rowPremise["PREMISES_ISCOMMONPROPERTY", DBSetExtension.DBRowFieldMode.Insert] = item.PREMISES_ISCOMMONPROPERTY;
                // Same fixed mapping as in Save(Account[]): "жилое" gives 1, "нежилое" gives 2,
                // and anything else leaves PREMISESTYPE_ID unassigned.
                if (String.Equals(item.PREMISESTYPE_NAME, "жилое", StringComparison.CurrentCultureIgnoreCase))
                    rowPremise["PREMISESTYPE_ID", DBSetExtension.DBRowFieldMode.Insert] = 1;
                else if (String.Equals(item.PREMISESTYPE_NAME, "нежилое", StringComparison.CurrentCultureIgnoreCase))
                    rowPremise["PREMISESTYPE_ID", DBSetExtension.DBRowFieldMode.Insert] = 2;
            }
        }



        /// <summary>
        /// Entrance counterpart of Save(Premise[]). It finds the HOME row with GetRow, skips
        /// records whose address and FIAS find nothing, and gets the MKD row through GetRowOrNew.
        /// It then writes the entrance, keyed on MKD_ID and ENTRANCEMKD_NUM, with its storey count
        /// and a creation date derived from a year.
        /// </summary>
        public void Save(Entrance[] entrances)
        {
            if (entrances == null)
                return;
            foreach (var item in entrances)
            {
                DBSetExtension.DBRow radr = null;
                DBSetExtension.DBRow rmkd = null;

                if (!string.IsNullOrEmpty(item.ENTRANCEMKD_ADDRESS) && !string.IsNullOrEmpty(item.ENTRANCEMKD_FIAS))
                    radr = set.GetRow("HOME", "HOME_ADDRESS", item.ENTRANCEMKD_ADDRESS, "HOME_FIAS", item.ENTRANCEMKD_FIAS);
                else if (!string.IsNullOrEmpty(item.ENTRANCEMKD_ADDRESS))
                    radr = set.GetRow("HOME", "HOME_ADDRESS", item.ENTRANCEMKD_ADDRESS);
                else if (!string.IsNullOrEmpty(item.ENTRANCEMKD_FIAS))
                    radr = set.GetRow("HOME", "HOME_FIAS", item.ENTRANCEMKD_FIAS);

                if (radr == null)
                    continue;

                rmkd = set.GetRowOrNew("MKD", "HOME_ID", radr["HOME_ID", DBSetExtension.DBRowFieldMode.Insert]);
                
                // ENTRANCEMKD_NUM is not tested for null here, unlike the entrance branch in
                // Save(Account[]); a null number becomes part of the key.
                var rowEntrance = set.GetRowOrNew("ENTRANCEMKD", "MKD_ID", rmkd["MKD_ID", DBSetExtension.DBRowFieldMode.Insert], "ENTRANCEMKD_NUM", item.ENTRANCEMKD_NUM);
                rowEntrance["ENTRANCEMKD_STOREYCOUNT", DBSetExtension.DBRowFieldMode.Insert] = item.ENTRANCEMKD_STOREYCOUNT;

                // Same year-to-date conversion as in Save(Account[]): null or 0 give null, 2001
                // gives 2001-01-01, and a year outside 1..9999 throws.
                int? date = item.ENTRANCEMKD_CREATIONDATE;
                DateTime? dd = (date == null || date == 0) ? null : (DateTime?)new DateTime((int)date, 1, 1);
                rowEntrance["ENTRANCEMKD_CREATIONDATE", DBSetExtension.DBRowFieldMode.Insert] = dd;            
            }
        }

        /// <summary>
        /// Writes one DEVICEMETERING row per reading record, one DEVICEMETERINGRM row per room
        /// number, and up to three DEVICEMETERINGRES rows from the numbered RES and T slots. Each
        /// child row carries the reading's DEVICEMETERING_ID.
        /// </summary>
        public void Save(DeviceMeteric[] deviceMeterics)
        {
            if(deviceMeterics == null)
                return;
            foreach(var item in deviceMeterics)
            {
                // Created before its children so that its DEVICEMETERING_ID can be copied into
                // every child row below.
                var rowDEVICEMETERING = set.NewRow("DEVICEMETERING", true);
                rowDEVICEMETERING["DEVICE_TYPE", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_TYPE;
                rowDEVICEMETERING["DEVICE_SERIALNUMBER", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_SERIALNUMBER;
                rowDEVICEMETERING["DEVICE_FIAS", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_FIAS;
                rowDEVICEMETERING["DEVICE_ADDRESS", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_ADDRESS;
                rowDEVICEMETERING["DEVICE_HOUSETYPE", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_HOUSETYPE;
                rowDEVICEMETERING["DEVICE_APARTMENT", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_APARTMENT;
                rowDEVICEMETERING["DEVICEMETERING_TYPE", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICEMETERING_TYPE;
                rowDEVICEMETERING["DEVICEMETERING_DATE", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICEMETERING_DATE;

                // Each room number becomes its own DEVICEMETERINGRM row through the NewRow
                // overload that takes column and value pairs; a null or empty list writes none.
                // The parent ID is read inside the lambda, once per number.
                if (item.DEVICEMETERINGRM_NUMBER != null && item.DEVICEMETERINGRM_NUMBER.Count() > 0)
                    item.DEVICEMETERINGRM_NUMBER.ForEach(p => set.NewRow("DEVICEMETERINGRM", "DEVICEMETERING_ID", rowDEVICEMETERING["DEVICEMETERING_ID", DBSetExtension.DBRowFieldMode.Insert], "DEVICEMETERINGRM_NUMBER", p));

                // Slot 1 is written only when both DEVICEMETERING_RES_1 and DEVICEMETERING_T1_1
                // are non-null, and it is the only slot that also copies T2 and T3. For example,
                // RES_1 and T1_1 set with T1_2 null gives one DEVICEMETERINGRES row, not two.
                if (item.DEVICEMETERING_RES_1 != null && item.DEVICEMETERING_T1_1 != null)
                {
                    // The RES row is created already linked to the reading through the column and
                    // value pair, and its remaining columns are filled after creation.
                    var rowDEVICEMETERINGRES = set.NewRow("DEVICEMETERINGRES", "DEVICEMETERING_ID", rowDEVICEMETERING["DEVICEMETERING_ID", DBSetExtension.DBRowFieldMode.Insert]);
                    rowDEVICEMETERINGRES["DEVICEMETERINGRES_RES", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICEMETERING_RES_1;
                    rowDEVICEMETERINGRES["DEVICEMETERINGRES_T1", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICEMETERING_T1_1;
                    rowDEVICEMETERINGRES["DEVICEMETERINGRES_T2", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICEMETERING_T2_1;
                    rowDEVICEMETERINGRES["DEVICEMETERINGRES_T3", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICEMETERING_T3_1;
                }
                // Slots 2 and 3 follow the same both-non-null rule but store only RES and T1.
                if (item.DEVICEMETERING_RES_2 != null && item.DEVICEMETERING_T1_2 != null)
                {
                    var rowDEVICEMETERINGRES = set.NewRow("DEVICEMETERINGRES", "DEVICEMETERING_ID", rowDEVICEMETERING["DEVICEMETERING_ID", DBSetExtension.DBRowFieldMode.Insert]);
                    rowDEVICEMETERINGRES["DEVICEMETERINGRES_RES", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICEMETERING_RES_2;
                    rowDEVICEMETERINGRES["DEVICEMETERINGRES_T1", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICEMETERING_T1_2;
                }
                if (item.DEVICEMETERING_RES_3 != null && item.DEVICEMETERING_T1_3 != null)
                {
                    var rowDEVICEMETERINGRES = set.NewRow("DEVICEMETERINGRES", "DEVICEMETERING_ID", rowDEVICEMETERING["DEVICEMETERING_ID", DBSetExtension.DBRowFieldMode.Insert]);
                    rowDEVICEMETERINGRES["DEVICEMETERINGRES_RES", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICEMETERING_RES_3;
                    rowDEVICEMETERINGRES["DEVICEMETERINGRES_T1", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICEMETERING_T1_3;
                }
            }
        }
        /// <summary>
        /// Writes one DEVICE row per device record, with its descriptive, date, pressure,
        /// temperature and tariff columns and a computed planned check date. It also writes child
        /// DEVICERES, DEVICEROOM and DEVICEACCOUNT rows linked by DEVICE_ID.
        /// </summary>
        public void Save(DeviceInfo[] deviceInfos)
        {
            if (deviceInfos == null)
                return;
            foreach(var item in deviceInfos)
            {
                // Created first so that its DEVICE_ID can be copied into the child rows written
                // further down.
                var rowDEVICE = set.NewRow("DEVICE", true);
                rowDEVICE["DEVICE_TYPE", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_TYPE;
                rowDEVICE["DEVICE_SERIALNUMBER", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_SERIALNUMBER;
                rowDEVICE["DEVICE_MARK", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_MARK;
                rowDEVICE["DEVICE_MODEL", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_MODEL;
                rowDEVICE["DEVICE_STATUS", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_STATUS;
                rowDEVICE["DEVICE_ADDRESS", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_ADDRESS;
                rowDEVICE["DEVICE_ANNULMENTREASON", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_ANNULMENTREASON;
                rowDEVICE["DEVICE_FIAS", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_FIAS;
                rowDEVICE["DEVICE_HOUSETYPE", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_HOUSETYPE;
                rowDEVICE["DEVICE_APARTMENT", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_APARTMENT;
                rowDEVICE["DEVICE_DATESEAL", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_DATESEAL;
                rowDEVICE["DEVICE_DATEINSTALL", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_DATEINSTALL;
                rowDEVICE["DEVICE_DATESTART", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_DATESTART;
                rowDEVICE["DEVICE_DATELASTCHECK", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_DATELASTCHECK;
                rowDEVICE["DEVICE_CHECKINTERVAL", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_CHECKINTERVAL;
                // The planned check date is the last check date plus the check interval in years,
                // set only when both are present. For example, a last check on 2018-03-15 with an
                // interval of 6 gives 2024-03-15, and 29 February moved into a non-leap year lands
                // on 28 February. AddYears throws ArgumentOutOfRangeException if the result leaves
                // the DateTime range.
                if (item.DEVICE_DATELASTCHECK.HasValue && item.DEVICE_CHECKINTERVAL.HasValue)
                    rowDEVICE["DEVICE_DATEPLANCHECK", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_DATELASTCHECK.Value.AddYears((int)item.DEVICE_CHECKINTERVAL);
                rowDEVICE["DEVICE_PRESS", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_PRESS;
                rowDEVICE["DEVICE_TEMP", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_TEMP;
                rowDEVICE["DEVICE_REMOTE", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_REMOTE;
                rowDEVICE["DEVICE_MULTIRES", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_MULTIRES;
                rowDEVICE["DEVICE_MULTIRESPLACE", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_MULTIRESPLACE;
                // Each DEVICERES entry becomes one DEVICERES row with its RES and T1 to T3 values
                // and DEVICERES_TYPE fixed to "BASE"; a null or empty list writes none.
                if (item.DEVICERES != null && item.DEVICERES.Count() > 0)
                    item.DEVICERES.ForEach(
                        p =>
                        set.NewRow("DEVICERES", 
                        "DEVICE_ID", rowDEVICE["DEVICE_ID", DBSetExtension.DBRowFieldMode.Insert],
                        "DEVICERES_RES", p.DEVICERES_RES_,
                        "DEVICERES_T1", p.DEVICERES_T1_,
                        "DEVICERES_T2", p.DEVICERES_T2_,
                        "DEVICERES_T3", p.DEVICERES_T3_,
                        "DEVICERES_TYPE", "BASE"));
                // DEVICE_COEF and DEVICE_TARIFFTYPE are set after the DEVICERES children are
                // created; the order does not matter for those children, which take only DEVICE_ID
                // from this row.
                rowDEVICE["DEVICE_COEF", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_COEF;
                rowDEVICE["DEVICE_TARIFFTYPE", DBSetExtension.DBRowFieldMode.Insert] = item.DEVICE_TARIFFTYPE;
                // Room numbers and account numbers each become one child row per value, keyed by
                // this device's DEVICE_ID. The values are not deduplicated, so a repeated number
                // leads to a repeated NewRow call.
                if (item.DEVICEROOM_NUMBER != null && item.DEVICEROOM_NUMBER.Count() > 0)
                    item.DEVICEROOM_NUMBER.ForEach(p => set.NewRow("DEVICEROOM", "DEVICE_ID", rowDEVICE["DEVICE_ID", DBSetExtension.DBRowFieldMode.Insert], "DEVICEROOM_NUMBER", p));
                if(item.DEVICEACCOUNT_NUMBER != null && item.DEVICEACCOUNT_NUMBER.Count() > 0)
                    item.DEVICEACCOUNT_NUMBER.ForEach(p => set.NewRow("DEVICEACCOUNT", "DEVICE_ID", rowDEVICE["DEVICE_ID", DBSetExtension.DBRowFieldMode.Insert], "DEVICEACCOUNT_NUMBER", p));
            }
        }
        /// <summary>
        /// Writes one PAYMENTDOCSERVICES row per charge line, copying every amount, volume, norm
        /// and period column. The row is tied to a payment document only through the
        /// PAYMENTDOC_NUMBER value, not an ID.
        /// </summary>
        public void Save(PaymentCharge[] paymentCharges)
        {
            if (paymentCharges == null)
                return;
            foreach(var item in paymentCharges)
            {
                var rowPAYMENTDOCSERVICES = set.NewRow("PAYMENTDOCSERVICES", true);
                rowPAYMENTDOCSERVICES["PAYMENTDOC_NUMBER", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_NUMBER;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_RECALBASE", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_RECALBASE;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_CALCEXPLANATION", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_CALCEXPLANATION;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_SERVICENAME", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_SERVICENAME;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_INDSUMMVOL", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_INDSUMMVOL;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_MUNSUMMVOL", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_MUNSUMMVOL;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_RATE", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_RATE;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_BOARDSIZEIND", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_BOARDSIZEIND;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_BOARDSIZEGEN", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_BOARDSIZEGEN;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_ACCOUNTTOTAL", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_ACCOUNTTOTAL;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_RECALCULATION", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_RECALCULATION;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_DISCOUNT", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_DISCOUNT;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_TOTALPAY", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_TOTALPAY;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_INDPAYSUM", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_INDPAYSUM;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_COMPAYSUM", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_COMPAYSUM;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_PICPAYSUM", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_PICPAYSUM;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_PASTPICPAY", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_PASTPICPAY;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_PERPICRUB", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_PERPICRUB;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_PERPIC", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_PERPIC;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_SUMMINST", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_SUMMINST;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_INDNORM", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_INDNORM;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_MUNNORM", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_MUNNORM;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_INDCURVALUE", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_INDCURVALUE;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_MUNCURVALUE", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_MUNCURVALUE;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_TOTALSERVIND", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_TOTALSERVIND;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_TOTALSERVGEN", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_TOTALSERVGEN;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_VOLUME", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_VOLUME;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_MONTH", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_MONTH;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_YEAR", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_YEAR;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_INDCONSTYPE", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_INDCONSTYPE;
                rowPAYMENTDOCSERVICES["PAYMENTDOC_MUNCONSTYPE", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_MUNCONSTYPE;
                // PAYMENTDOC_TYPE is written as the constant 0 for every row from this overload
                // rather than taken from the item.
                rowPAYMENTDOCSERVICES["PAYMENTDOC_TYPE", DBSetExtension.DBRowFieldMode.Insert] = 0;
            }
        }
        /// <summary>
        /// Writes one PAYMENTDOC row per document, holding receiver bank data, the account number,
        /// the period, areas, resident count, debt and payment totals. No child rows are created;
        /// rows from Save(PaymentCharge[]) and Save(PaymentCapCharge[]) share only the
        /// PAYMENTDOC_NUMBER column with it.
        /// </summary>
        public void Save(PaymentDocument[] paymentDocuments)
        {
            if (paymentDocuments == null)
                return;
            foreach(var item in paymentDocuments)
            {
                var rowPAYMENTDOC = set.NewRow("PAYMENTDOC", true);
                rowPAYMENTDOC["PAYMENTRECEIVER_BIK", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTRECEIVER_BIK;
                rowPAYMENTDOC["ACCOUNTDATA_TYPE", DBSetExtension.DBRowFieldMode.Insert] = item.ACCOUNTDATA_TYPE;
                rowPAYMENTDOC["PAYMENTRECEIVER_ACCOUNT", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTRECEIVER_ACCOUNT;
                rowPAYMENTDOC["PAYMENTDOC_NUMBER", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_NUMBER;
                rowPAYMENTDOC["ACCOUNTDATA_NUMBER", DBSetExtension.DBRowFieldMode.Insert] = item.ACCOUNTDATA_NUMBER;
                rowPAYMENTDOC["PAYMENTDOC_MONTH", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_MONTH;
                rowPAYMENTDOC["PAYMENTDOC_YEAR", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_YEAR;
                rowPAYMENTDOC["PAYMENTDOC_TOTALSQUARE", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_TOTALSQUARE;
                rowPAYMENTDOC["PAYMENTDOC_RESIDENTALSQUARE", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_RESIDENTALSQUARE;
                rowPAYMENTDOC["PAYMENTDOC_HEATEDSQUARE", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_HEATEDSQUARE;
                rowPAYMENTDOC["PAYMENTDOC_LIVINGCOUNT", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_LIVINGCOUNT;
                rowPAYMENTDOC["PAYMENTDOC_DEBTPREVIOUSPERIOD", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_DEBTPREVIOUSPERIOD;
                rowPAYMENTDOC["PAYMENTDOC_ADVANCE", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_ADVANCE;
                rowPAYMENTDOC["PAYMENTDOC_PAYTYPE", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_PAYTYPE;
                rowPAYMENTDOC["PAYMENTDOC_ALREADYPAYED", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_ALREADYPAYED;
                rowPAYMENTDOC["PAYMENTDOC_PERIODPAYREG", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_PERIODPAYREG;
                rowPAYMENTDOC["PAYMENTDOC_LASTPAYDATE", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_LASTPAYDATE;
            }
        }
        /// <summary>
        /// Writes one PAYMENTNOTIFICATIONS row per payment and one ACKNOWLEDGMENT row per
        /// acknowledgment entry. Each entry carries the notification's PAYMENTNOTIFICATION_ID along
        /// with its sum and service name.
        /// </summary>
        public void Save(Payment[] payments)
        {
            if (payments == null)
                return;
            foreach(var item in payments)
            {
                // Created first so that its PAYMENTNOTIFICATION_ID exists when the acknowledgment
                // rows below copy it; PAYMENTDOC_NUMBER is stored as a value with no lookup of the
                // document.
                var rowPAYMENTNOTIFICATION = set.NewRow("PAYMENTNOTIFICATIONS", true);
                rowPAYMENTNOTIFICATION["PAYMENTNOTIFICATION_DATE", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTNOTIFICATION_DATE;
                rowPAYMENTNOTIFICATION["PAYMENTNOTIFICATION_MONTH", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTNOTIFICATION_MONTH;
                rowPAYMENTNOTIFICATION["PAYMENTNOTIFICATION_YEAR", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTNOTIFICATION_YEAR;
                rowPAYMENTNOTIFICATION["PAYMENTDOC_NUMBER", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTDOC_NUMBER;
                rowPAYMENTNOTIFICATION["PAYMENTNOTIFICATION_SUMM", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTNOTIFICATION_SUMM;
                rowPAYMENTNOTIFICATION["PAYMENTNOTIFICA_NOTIFORDUNIQID", DBSetExtension.DBRowFieldMode.Insert] = item.PAYMENTNOTIFICA_NOTIFORDUNIQID;
                // A null ACKNOWLEDGMENT list writes no child rows. The parent ID is read inside
                // the lambda once per acknowledgment, and the sum and service name are passed as
                // column and value pairs to NewRow.
                if (item.ACKNOWLEDGMENT != null)
                    item.ACKNOWLEDGMENT.ForEach(prop => set.NewRow("ACKNOWLEDGMENT", 
                        "PAYMENTNOTIFICATION_ID", rowPAYMENTNOTIFICATION["PAYMENTNOTIFICATION_ID", DBSetExtension.DBRowFieldMode.Insert],
                        "ACKNOWLEDGMENT_SUMM", prop.ACKNOWLEDGMENT_SUMM,
                        "ACKNOWLEDGMENT_SERVICENAME", prop.ACKNOWLEDGMENT_SERVICENAME
                        ));
            }
        }
    }
}
