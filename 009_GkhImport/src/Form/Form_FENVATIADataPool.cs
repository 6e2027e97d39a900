/*
 * Downloads one agent's billing data for a chosen month from an encrypted REST service into local
 * export tables, then rebuilds the GIS upload tables from those export tables. The GIS tables
 * cover houses, premises, accounts, payment documents, payment notices, meters and readings.
 * FillDataBase drives both stages: it checks the settings and builds the PGPWorker and Controller.
 * Then, according to the ExportAPI and ExportGIS flags, it runs GetAllData and ReworkModels, each
 * after emptying the tables it writes. GetAllData calls GetDataAndSave once per record kind, which
 * opens a server cursor through GetCursorId, polls its status and pages rows into the shared data
 * set, while ReworkModels reads the export tables back with SQL and maps each row onto model
 * objects by column name. The settings and controller fields are assigned only in FillDataBase, so
 * the download and rebuild members work only after it has set them.
 */
using TalveVex.Model;
using GkhImport.FormSetting;
using FenveVik.Helpers;
using TalveVex;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using GisGkhHttp.Helpers;

namespace GkhImport.Form
{
        /// <summary>
        /// Import form that takes its options from importSetting and writes into the inherited set;
        /// all of its work happens inside FillDataBase.
        /// </summary>
        public class Form_FENVATIADataPool : ImportBase
        {
            /// <summary>
            /// Record kinds the service can export; GetDataAndSave(Model) maps each member to a
            /// model class, and GetAllData decides which ones are requested. Agent has no entry in
            /// entities, so ClearExportData never empties a table for it.
            /// </summary>
            public enum Model
            {
                [Description("Агенты")]
                Agent,
                [Description("Лицевые счета")]
                Account,
                [Description("Услуги")]
                Service,
                [Description("Начисления")]
                Calculation,
                [Description("Оплаты")]
                Payment,
                [Description("Шкала ИПУ")]
                Ipucplug,
                [Description("Шкала КПУ")]
                Kpucplug,
                [Description("ГПУ-гр.помещений-шкалы")]
                Gpufgrpcplug,
                [Description("ГПУ-дома-шкалы")]
                Gpuhousecplug,
                [Description("ГПУ-гр.домОВ-шкалы")]
                Gpuhgrpcplug,
                [Description("ИПУ-поверки")]
                Ipucpcheck,
                [Description("КПУ-поверки")]
                Kpucpcheck,
                [Description("ГПУ-гр.помещений-поверки")]
                Gpufgrpcpcheck,
                [Description("ГПУ-домов-поверки")]
                Gpuhousecpcheck,
                [Description("ГПУ-гр.домов-поверки")]
                Gpuhgrpcpcheck,
                [Description("ИПУ-показания")]
                Ipucval,
                [Description("КПУ-показания")]
                Kpucval,
                [Description("ГПУ-гр.помещений-показания")]
                Gpufgrpcval,
                [Description("ГПУ-дома-показания")]
                Gpuhousecval,
                [Description("ГПУ-гр.домов-показания")]
                Gpuhgrpcval,
                [Description("Информация о состоянии ЛС по принципалу")]
                Accreseller,
                [Description("Информация о перерасчетах")]
                Dbtstorn,
                [Description("Информация о сторно платежей")]
                Paymentstorn,
                [Description("Информация о жильцах")]
                Person,
                [Description("Информация о состоянии лицевого счета")]
                Recalc,
                [Description("Информация по справочнику принципалов")]
                Reseller
            }
            /// <summary>
            /// List of three-element tuples whose extra Add overload lets a collection initializer
            /// write each entry as { a, b, c } instead of constructing each Tuple by hand.
            /// </summary>
            public class TupleList<T1, T2, T3> : List<Tuple<T1, T2, T3>>
            {
                public void Add(T1 item, T2 item2, T3 item3)
                {
                    Add(new Tuple<T1, T2, T3>(item, item2, item3));
                }
            }
            /// <summary>
            /// Pairs each export table name with its model class and Model member. ClearExportData
            /// empties every table named in the first element, and the obsolete tuple overload of
            /// GetDataAndSave uses the other two. A new record kind needs a row here as well as a
            /// case in GetDataAndSave(Model) and in GetCursorId.
            /// </summary>
            public static readonly TupleList<string, Type, Model> entities = new TupleList<string, Type, Model>{
            { "EXPORTRCODPACCOUNT", typeof(Account), Model.Account},
            { "EXPORTRCODPSERVICE", typeof(Service), Model.Service},
            { "EXPORTRCODPCALCULATION", typeof(Calculation), Model.Calculation},
            { "EXPORTRCODPPAYMENT", typeof(Payment), Model.Payment},
            { "EXPORTRCODPIPUCPLUG", typeof(Ipucplug), Model.Ipucplug},
            { "EXPORTRCODPKPUCPLUG", typeof(Kpucplug), Model.Kpucplug},
            { "EXPORTRCODPGPUFGRPCPLUG", typeof(Gpufgrpcplug) , Model.Gpufgrpcplug},
            { "EXPORTRCODPGPUHOUSECPLUG", typeof(Gpuhousecplug), Model.Gpuhousecplug},
            { "EXPORTRCODPGPUHGRPCPLUG", typeof(Gpuhgrpcplug), Model.Gpuhgrpcplug},
            { "EXRCODPIPUCPCHECK", typeof(Ipucpcheck), Model.Ipucpcheck},
            { "EXRCODPKPUCPCHECK", typeof(Kpucpcheck), Model.Kpucpcheck},
            { "EXRCODPGPUFGRPCPCHECK", typeof(Gpufgrpcpcheck), Model.Gpufgrpcpcheck},
            { "EXRCODPGPUHOUSECPCHECK", typeof(Gpuhousecpcheck), Model.Gpuhousecpcheck},
            { "EXRCODPGPUHGRPCPCHECK", typeof(Gpuhgrpcpcheck), Model.Gpuhgrpcpcheck},
            { "EXRCODPIPUCVAL", typeof(Ipucval), Model.Ipucval},
            { "EXRCODPKPUCVAL", typeof(Kpucval), Model.Kpucval},
            { "EXRCODPGPUFGRPCVAL", typeof(Gpufgrpcval), Model.Gpufgrpcval},
            { "EXRCODPGPUHOUSECVAL", typeof(Gpuhousecval), Model.Gpuhousecval},
            { "EXRCODPGPUHGRPCVAL", typeof(Gpuhgrpcval), Model.Gpuhgrpcval},
            { "EXPORTRCODPACCRESELLERS", typeof(Accreseller), Model.Accreseller },
            { "EXPORTRCODPDBTSTORN", typeof(Dbtstorn), Model.Dbtstorn},
            { "EXPORTRCODPPAYMENTSTORN", typeof(Paymentstorn), Model.Paymentstorn },
            { "EXPORTRCODPPERSONS", typeof(Person), Model.Person },
            { "EXPORTRCODPRECALCS", typeof(Recalc), Model.Recalc},
            { "EXPORTRCODPRESELLERS", typeof(Reseller), Model.Reseller }
            };
            /// <summary>
            /// Built in FillDataBase from the key paths and pass phrase, then handed to the
            /// controller; nothing else here uses it directly.
            /// </summary>
            private PGPWorker pGPWorker;
            /// <summary>
            /// Client for the service at the configured Url: GetCursorId starts exports through it,
            /// and GetDataAndSave polls and fetches cursors through it. Null until FillDataBase
            /// assigns it.
            /// </summary>
            private Controller controller;
            /// <summary>
            /// Typed view of importSetting, set at the start of FillDataBase; validation, download
            /// and rebuild all read their options from it.
            /// </summary>
            private Setting_FENVATIADataPool setting_FENVATIADataPool;

            /// <summary>
            /// Uses an empty form structure; everything this form needs comes from its settings
            /// object.
            /// </summary>
            public Form_FENVATIADataPool()
            {
                importFormStructure = new FormStructure.Structure_empty();
            }

            /// <summary>
            /// Entry point for a run, and its order matters. Settings are cast and validated before
            /// the PGPWorker is built from the key files, and the controller needs the PGPWorker.
            /// The download (ExportAPI) runs before the rebuild (ExportGIS), so the rebuild reads
            /// freshly loaded export tables. With ExportAPI off and ExportGIS on, the rebuild works
            /// from whatever the export tables already hold.
            /// </summary>
            public override void FillDataBase(string dbPath, string dbClientLibPath = null, string dbCachePath = null)
            {
                // The as-cast yields null for any other settings type; that null is turned into an
                // InvalidCastException here rather than surfacing as a NullReferenceException
                // later.
                setting_FENVATIADataPool = importSetting as Setting_FENVATIADataPool;
                if (setting_FENVATIADataPool == null)
                    throw new InvalidCastException("Не смог привести тип ImportSettingsBase к типу Setting_FENVATIADataPool");
                // Base setup is called only after the settings type has been confirmed.
                base.FillDataBase(dbPath, dbClientLibPath, dbCachePath);
                // Validation throws on the first problem, so no key file is read and no table is
                // cleared when a setting is missing or out of range.
                ThrowIfNotValid();
                pGPWorker = new PGPWorker(setting_FENVATIADataPool.PublicKeyPath, setting_FENVATIADataPool.PrivateKeyPath, setting_FENVATIADataPool.PrivetKeyPassPhrase, setting_FENVATIADataPool.ClientPublicKeyPath);
                controller = new Controller(pGPWorker, setting_FENVATIADataPool.Url);


                // ClearExportData runs first so rows from an earlier download do not mix with the
                // new month's rows.
                if (setting_FENVATIADataPool.ExportAPI)
                {
                    ClearExportData();
                    GetAllData();
                }

                // ClearUserData empties the GIS tables so ReworkModels rebuilds them from scratch;
                // set.Save then persists the rebuilt rows.
                if (setting_FENVATIADataPool.ExportGIS)
                {
                    ClearUserData();
                    ReworkModels();
                    set.Save();
                }
            }

            /// <summary>
            /// Throws a plain Exception carrying a user-facing message for the first failing
            /// setting, in the order written here.
            /// </summary>
            private void ThrowIfNotValid()
            {
                // Null checks come before the range checks because a lifted comparison with null
                // is false, so a null Month would pass the 1..12 test below. GetCursorId and
                // SleepAndLog later call .Value on AgentNumber, Year, Month and CursorStatusSleep
                // and rely on these checks.
                if (setting_FENVATIADataPool.AgentNumber == null)
                    throw new Exception("Не заполнено обязательное поле \"Номер агента\"");
                if (setting_FENVATIADataPool.Month == null)
                    throw new Exception("Не заполнено обязательное поле \"Месяц\"");
                if (setting_FENVATIADataPool.Year == null)
                    throw new Exception("Не заполнено обязательное поле \"Год\"");
                if (setting_FENVATIADataPool.RecordLimit == null)
                    throw new Exception("Не заполнено обязательное поле \"Количество записей в одном запросе\"");
                if (setting_FENVATIADataPool.CursorStatusSleep == null)
                    throw new Exception("Не заполнено обязательное поле \"Задержка перед повторным запросом статуса\"");
                if (String.IsNullOrEmpty(setting_FENVATIADataPool.PublicKeyPath))
                    throw new Exception("Не заполнено обязательное поле \"Путь к открытому ключу сервера\"");
                if (String.IsNullOrEmpty(setting_FENVATIADataPool.PrivateKeyPath))
                    throw new Exception("Не заполнено обязательное поле \"Путь к закрытому ключу клиента\"");
                if (String.IsNullOrEmpty(setting_FENVATIADataPool.PrivetKeyPassPhrase))
                    throw new Exception("Не заполнено обязательное поле \"Пароль к закрытому ключу клиента\"");
                if (String.IsNullOrEmpty(setting_FENVATIADataPool.ClientPublicKeyPath))
                    throw new Exception("Не заполнено обязательное поле \"Путь к открытому ключу клиента\"");
                if (String.IsNullOrEmpty(setting_FENVATIADataPool.Url))
                    throw new Exception("Не заполнено обязательное поле \"URL сервера\"");

                // Month must lie in 1..12 and Year in 1990..2050; for example, Month = 13 fails
                // here with the range message.
                if (setting_FENVATIADataPool.Month > 12 || setting_FENVATIADataPool.Month < 1)
                    throw new Exception("Поле \"Месяц\" - неверное значение, допустимые значения находятся в диапазоне: 1..12");
                if (setting_FENVATIADataPool.Year > 2050 || setting_FENVATIADataPool.Year < 1990)
                    throw new Exception("Поле \"Год\" - неверное значение, допустимые значения находятся в диапазоне: 1990..2050");
                // A value of 0 passes this check; SleepAndLog then waits 0 ms between status
                // polls.
                if (setting_FENVATIADataPool.CursorStatusSleep < 0 || setting_FENVATIADataPool.CursorStatusSleep > 60)
                    throw new Exception("Поле \"Задержка перед повторным запросом статуса\" - неверное значение, допустимые значения находятся в диапазоне: 1..60");
                // The key files must exist on disk before PGPWorker is constructed from their
                // paths.
                if (!File.Exists(setting_FENVATIADataPool.PublicKeyPath))
                    throw new Exception("\"Путь к открытому ключу сервера\" - файл не найден");
                if (!File.Exists(setting_FENVATIADataPool.PrivateKeyPath))
                    throw new Exception("\"Путь к закрытому ключу клиента\" - файл не найден");
                if (!File.Exists(setting_FENVATIADataPool.ClientPublicKeyPath))
                    throw new Exception("\"Путь к открытому ключу клиента\" - файл не найден");
                // Only absolute http or https URLs are accepted; a relative path or another scheme
                // such as ftp is rejected.
                if (!Uri.TryCreate(setting_FENVATIADataPool.Url, UriKind.Absolute, out var uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
                    throw new Exception("Поле \"URL сервера\" не распознано как действующий URL");
            }

            /// <summary>
            /// Rebuilds the GIS tables in fixed sections: accounts, calculations, payments, meters,
            /// then readings. Each section is gated by its Export flag and ends with SaveAndClear.
            /// It reads only through SQL on the export tables, so those must already be filled, by
            /// GetAllData in this run or an earlier one. The key values passed to GetRowOrNew are
            /// also written back into the row afterwards.
            /// </summary>
            private void ReworkModels()
            {
                OnLog("Загрузка в модели ГИСа...", FenveVik.Logging.LogLevel.Information);
                // Column that holds the account number for the chosen numbering. It must agree
                // with GetAccountNumber, because PAYMENTDOC rows carry the number read from this
                // column while ACCOUNTDATA rows carry the one from GetAccountNumber.
                string accountNoField = setting_FENVATIADataPool.AccountNumnerType == FENVATIAAccountNumnerType.Billing ? "ACCOUNT_NO" : "ACCOUNT_OLDNO";


                // Service id and title list shared by the calculation and payment sections.
                // DistinctBy keeps one row per SERVICE_ID, so a later lookup by id finds at most
                // one match.
                var services = set.GetView(string.Format("SELECT SERVICE_ID, SERVICE_TITLE FROM {0}", Model.Service.GetTable())).
                    DistinctBy(p => p["SERVICE_ID", DBSetExtension.DBRowFieldMode.Clean]).
                    Select(p => GetModelFromRow<Service>(p));

                // Each exported account yields rows for the house, building, entrance, premises,
                // account, payer and the links between them.
                if (setting_FENVATIADataPool.ExportAccounts)
                {
                    OnLog("Лицевые счета - начало загрузки...", FenveVik.Logging.LogLevel.Information);
                    // Materialised with ToArray so the progress log can print the total count.
                    var accounts = set.GetView(string.Format("SELECT ACCOUNT_ID, ACCOUNT_NO, ACCOUNT_OLDNO, HOUSE_ID, EXTID_HOUSE_FIAS, CITY_NAME, CITY_PFX, OBLAST_NAME, OBLAST_PFX, REGION_NAME, REGION_PFX, STREET_NAME, STREET_PFX, HOUSE_NO, HOUSE_BULDNO, HOUSE_LITER, HTYPE_ABBR, ADESC_S0, ADESC_SL, ADESC_SH, ACCPERSCNT_FACTCOUNT, HOUSE_ID, EMPLOYER, PERSON_LNAME, PERSON_FNAME, PERSON_MNAME, PERSON_BIRTHDAY, FLAT_NO, FLAT_ENTRANCE, FTYPE_ABBR, FCAT_ABBR, FDESC_S0, FDESC_SL, OKTMO, HOUSE_BDATE FROM {0}", Model.Account.GetTable()), null).
                        Select(p => GetModelFromRow<Account>(p))
                        .ToArray();
                    int i = 0;
                    foreach (var account in accounts)
                    {
                        i++;
                        var entity = (DBSetExtension.DBRow)null;
                        // The same address string is stored on the HOME row and on the ACCOUNTDATA
                        // row.
                        var address = GetAccountAddress(account);
                        // HOME is looked up by the house FIAS id and the built address together.
                        entity = set.GetRowOrNew("HOME", "HOME_FIAS", account.EXTID_HOUSE_FIAS, "HOME_ADDRESS", address);
                        entity["HOME_FIAS", DBSetExtension.DBRowFieldMode.Clean] = account.EXTID_HOUSE_FIAS;
                        entity["HOME_ADDRESS", DBSetExtension.DBRowFieldMode.Clean] = address;
                        entity["HOME_OKTMO", DBSetExtension.DBRowFieldMode.Clean] = account.OKTMO;

                        // The MKD row is found through HOME_ID. Its MKDTYPE_ID is set only when
                        // the account carries a house type, by resolving or creating the MKDTYPE
                        // row with that name.
                        var mkdEntity = set.GetRowOrNew("MKD", "HOME_ID", entity["HOME_ID", DBSetExtension.DBRowFieldMode.Clean]);
                        if (!String.IsNullOrWhiteSpace(account.HTYPE_ABBR))
                            mkdEntity["MKDTYPE_ID", DBSetExtension.DBRowFieldMode.Clean] = set.GetRowOrNew("MKDTYPE", "MKDTYPE_NAME", account.HTYPE_ABBR)["MKDTYPE_ID", DBSetExtension.DBRowFieldMode.Clean];


                        // Entrance rows are made only for accounts with an entrance number and are
                        // keyed by building and number. The storey count is copied from the
                        // building's MKD_NUMFLOORMX and the creation date from the house build
                        // date.
                        if (account.FLAT_ENTRANCE != null)
                        {
                            var entranceEntity = set.GetRowOrNew("ENTRANCEMKD", "MKD_ID", mkdEntity["MKD_ID", DBSetExtension.DBRowFieldMode.Clean], "ENTRANCEMKD_NUM", account.FLAT_ENTRANCE);
                            entranceEntity["ENTRANCEMKD_STOREYCOUNT", DBSetExtension.DBRowFieldMode.Clean] = mkdEntity["MKD_NUMFLOORMX", DBSetExtension.DBRowFieldMode.Clean];
                            entranceEntity["ENTRANCEMKD_CREATIONDATE", DBSetExtension.DBRowFieldMode.Clean] = account.HOUSE_BDATE;
                        }

                        var premisesTypeName = account.FTYPE_ABBR;
                        int? premisesType = null;
                        // Premises type comes from the flat type text, compared case-insensitively
                        // in the current culture: "жилое" gives 1 and "нежилое" gives 2. Any other
                        // text leaves it null, and that null then becomes part of the PREMISES
                        // lookup key.
                        if (string.Equals(premisesTypeName, "жилое", StringComparison.CurrentCultureIgnoreCase))
                            premisesType = 1;
                        if (string.Equals(premisesTypeName, "нежилое", StringComparison.CurrentCultureIgnoreCase))
                            premisesType = 2;
                        // PREMISES is looked up by building, premises type and flat number.
                        var premisesEntity = set.GetRowOrNew("PREMISES", "MKD_ID", mkdEntity["MKD_ID", DBSetExtension.DBRowFieldMode.Clean], "PREMISESTYPE_ID", premisesType, "PREMISES_PREMISESNUM", account.FLAT_NO);
                        premisesEntity["PREMISES_TOTALAREA", DBSetExtension.DBRowFieldMode.Clean] = account.FDESC_S0;
                        premisesEntity["PREMISES_ENTRANCENUM", DBSetExtension.DBRowFieldMode.Clean] = account.FLAT_ENTRANCE;
                        premisesEntity["PREMISES_CHARACTERISTIC", DBSetExtension.DBRowFieldMode.Clean] = account.FCAT_ABBR;
                        // Every premises built here gets "Да" in the confirmed-by-supplier column.
                        premisesEntity["PREMISES_CONFIRMEDBYSUPPLIER", DBSetExtension.DBRowFieldMode.Clean] = "Да";


                        // Chosen by the AccountNumnerType setting; see GetAccountNumber.
                        var accountNumber = GetAccountNumber(account);

                        // Unlike the house-level rows, the account, payer and link rows are
                        // created with NewRow on every pass rather than looked up.
                        var accountData = set.NewRow("ACCOUNTDATA", "ACCOUNTDATA_NUMBER", accountNumber);
                        accountData["ACCOUNTDATA_NUMBER", DBSetExtension.DBRowFieldMode.Clean] = accountNumber;
                        accountData["ACCOUNTDATA_LIVECNT", DBSetExtension.DBRowFieldMode.Clean] = account.ACCPERSCNT_FACTCOUNT;
                        accountData["ACCOUNTDATA_TOTALSQUARE", DBSetExtension.DBRowFieldMode.Clean] = account.ADESC_S0;
                        accountData["ACCOUNTDATA_LIVESQUARE", DBSetExtension.DBRowFieldMode.Clean] = account.ADESC_SL;
                        accountData["ACCOUNTDATA_HEATQUARE", DBSetExtension.DBRowFieldMode.Clean] = account.ADESC_SH;
                        accountData["ACCOUNTDATA_FIAS", DBSetExtension.DBRowFieldMode.Clean] = account.EXTID_HOUSE_FIAS;
                        accountData["ACCOUNTDATA_ADDRESS", DBSetExtension.DBRowFieldMode.Clean] = address;

                        // The payer takes the renter flag and the three name parts from the
                        // account row.
                        var payer = set.NewRow("PAYER", true);
                        payer["PAYER_ISRENTOR", DBSetExtension.DBRowFieldMode.Clean] = account.EMPLOYER;
                        payer["PAYER_LASTNAME", DBSetExtension.DBRowFieldMode.Clean] = account.PERSON_LNAME;
                        payer["PAYER_FIRSTNAME", DBSetExtension.DBRowFieldMode.Clean] = account.PERSON_FNAME;
                        payer["PAYER_SECONDNAME", DBSetExtension.DBRowFieldMode.Clean] = account.PERSON_MNAME;

                        var accountToPayer = set.NewRow("ACCOUNTTOPAYER", true);
                        // Column 0 of the new ACCOUNTDATA and PAYER rows is taken as their id for
                        // the ACCOUNTTOPAYER link.
                        accountToPayer["ACCOUNTDATA_ID", DBSetExtension.DBRowFieldMode.Clean] = accountData[0, DBSetExtension.DBRowFieldMode.Clean];
                        accountToPayer["PAYER_ID", DBSetExtension.DBRowFieldMode.Clean] = payer[0, DBSetExtension.DBRowFieldMode.Clean];

                        // ACCOUNTDATAHOME ties the account, again through column 0 of ACCOUNTDATA,
                        // to its flat number.
                        var accountDataHome = set.NewRow("ACCOUNTDATAHOME", true);
                        accountDataHome["ACCOUNTDATA_ID", DBSetExtension.DBRowFieldMode.Clean] = accountData[0, DBSetExtension.DBRowFieldMode.Clean];
                        accountDataHome["ACCOUNTDATAHOME_PREMISENUM", DBSetExtension.DBRowFieldMode.Clean] = account.FLAT_NO;

                        // Logs every 1000th record and the last one; for 2500 accounts it logs at
                        // 1000, 2000 and 2500.
                        if (i % 1000 == 0 || i == accounts.Length)
                        {
                            OnLog($"{i} / {accounts.Length}", FenveVik.Logging.LogLevel.Information);
                        }
                    }

                    // The section's rows go to SaveAndClear only after the loop, so they are all
                    // held in the data set until then.
                    SaveAndClear();
                    OnLog("Лицевые счета - загрузка завершена.", FenveVik.Logging.LogLevel.Information);
                }

                // Builds one PAYMENTDOC per account and period, and one PAYMENTDOCSERVICES row per
                // document and service, from the calculation rows.
                if (setting_FENVATIADataPool.ExportCalculations)
                {
                    OnLog("Начисления - начало загрузки...", FenveVik.Logging.LogLevel.Information);
                    // Joined to the account table so that both ACCOUNT_NO and ACCOUNT_OLDNO are
                    // present, and AccountNumber takes the one named by accountNoField. The INNER
                    // JOIN drops calculations whose account is not in the export.
                    var calculations = set.GetView($"SELECT {Model.Calculation.GetTable()}.ACCOUNT_ID, {Model.Calculation.GetTable()}.SERVICE_ID, {Model.Calculation.GetTable()}.PERIOD, {Model.Calculation.GetTable()}.S_DBT_VOL, {Model.Calculation.GetTable()}.S_NLGOT, {Model.Calculation.GetTable()}.DBT_NVAL, {Model.Calculation.GetTable()}.DBT_TAR, {Model.Calculation.GetTable()}.S_PNDS, {Model.Calculation.GetTable()}.S_ITOG,{Model.Calculation.GetTable()}.S_STORN,{Model.Calculation.GetTable()}.S_RESTORN,{Model.Calculation.GetTable()}.VOLSTATUS_NORM,{Model.Account.GetTable()}.ACCOUNT_NO, {Model.Account.GetTable()}.ACCOUNT_OLDNO FROM {Model.Calculation.GetTable()} INNER JOIN {Model.Account.GetTable()} ON {Model.Calculation.GetTable()}.ACCOUNT_ID = {Model.Account.GetTable()}.ACCOUNT_ID ").
                        Select(p => new
                        {
                            Caclulation = GetModelFromRow<Calculation>(p),
                            AccountNumber = p[accountNoField, DBSetExtension.DBRowFieldMode.Clean]
                        }).
                        ToArray();
                    int i = 0;
                    foreach (var calculation in calculations)
                    {
                        i++;
                        // The document number is the account number, then the period month padded
                        // to two digits, then the year. Account 1001 in month 3 gives "100103"
                        // followed by the four-digit year. With no PERIOD, Convert.ToString of a
                        // null int? gives an empty string, so the result is the account number
                        // plus "00".
                        var pdNumber = $"{calculation.AccountNumber}{Convert.ToString(calculation.Caclulation.PERIOD?.Month).PadLeft(2, '0')}{calculation.Caclulation.PERIOD?.Year}";
                        // The document is keyed by account number, document number, month and
                        // year, so several service rows for the same account and period land on
                        // one document.
                        var paymentDoc = set.GetRowOrNew("PAYMENTDOC", "ACCOUNTDATA_NUMBER", calculation.AccountNumber, "PAYMENTDOC_NUMBER", pdNumber, "PAYMENTDOC_MONTH", calculation.Caclulation.PERIOD?.Month, "PAYMENTDOC_YEAR", calculation.Caclulation.PERIOD?.Year);
                        paymentDoc["ACCOUNTDATA_NUMBER", DBSetExtension.DBRowFieldMode.Clean] = calculation.AccountNumber;
                        paymentDoc["PAYMENTDOC_NUMBER", DBSetExtension.DBRowFieldMode.Clean] = pdNumber;
                        paymentDoc["PAYMENTDOC_MONTH", DBSetExtension.DBRowFieldMode.Clean] = calculation.Caclulation.PERIOD?.Month;
                        paymentDoc["PAYMENTDOC_YEAR", DBSetExtension.DBRowFieldMode.Clean] = calculation.Caclulation.PERIOD?.Year;


                        // Single throws when no service row has this SERVICE_ID, which aborts the
                        // whole rebuild. Every calculation must therefore reference an exported
                        // service.
                        var service = services.Where(p => p.SERVICE_ID == calculation.Caclulation.SERVICE_ID).Single();
                        var paymentDocServices = set.GetRowOrNew("PAYMENTDOCSERVICES", "PAYMENTDOC_NUMBER", paymentDoc["PAYMENTDOC_NUMBER", DBSetExtension.DBRowFieldMode.Clean], "PAYMENTDOC_SERVICENAME", service.SERVICE_TITLE);
                        // Money fields are stored in hundredths and divided by 100. The
                        // recalculation uses S_RESTORN when present and S_STORN otherwise. With
                        // S_RESTORN null, S_STORN -500 and S_ITOG 12000, this gives -5, 120 and a
                        // total of 115.
                        var summInst = (calculation.Caclulation.S_RESTORN ?? calculation.Caclulation.S_STORN) / 100d;
                        var accountTotal = calculation.Caclulation.S_ITOG / 100d;
                        var totalPay = summInst + accountTotal;

                        paymentDocServices["PAYMENTDOC_NUMBER", DBSetExtension.DBRowFieldMode.Clean] = paymentDoc["PAYMENTDOC_NUMBER", DBSetExtension.DBRowFieldMode.Clean];
                        paymentDocServices["PAYMENTDOC_SERVICENAME", DBSetExtension.DBRowFieldMode.Clean] = service.SERVICE_TITLE;
                        paymentDocServices["PAYMENTDOC_MUNNORM", DBSetExtension.DBRowFieldMode.Clean] = calculation.Caclulation.DBT_NVAL;
                        paymentDocServices["PAYMENTDOC_INDSUMMVOL", DBSetExtension.DBRowFieldMode.Clean] = calculation.Caclulation.S_DBT_VOL;
                        paymentDocServices["PAYMENTDOC_DISCOUNT", DBSetExtension.DBRowFieldMode.Clean] = calculation.Caclulation.S_NLGOT / 100d;
                        paymentDocServices["PAYMENTDOC_RATE", DBSetExtension.DBRowFieldMode.Clean] = calculation.Caclulation.DBT_TAR / 100d;
                        paymentDocServices["PAYMENTDOC_ACCOUNTTOTAL", DBSetExtension.DBRowFieldMode.Clean] = accountTotal;
                        paymentDocServices["PAYMENTDOC_RECALCULATION", DBSetExtension.DBRowFieldMode.Clean] = summInst;
                        paymentDocServices["PAYMENTDOC_TOTALPAY", DBSetExtension.DBRowFieldMode.Clean] = totalPay;
                        // VOLSTATUS_NORM 1 is written as "Норматив" and 0 as "Прибор учета";
                        // anything else, null included, is written as an empty string.
                        paymentDocServices["PAYMENTDOC_INDCONSTYPE", DBSetExtension.DBRowFieldMode.Clean] = calculation.Caclulation.VOLSTATUS_NORM == 1 ? "Норматив" : calculation.Caclulation.VOLSTATUS_NORM == 0 ? "Прибор учета" : "";
                        paymentDocServices["PAYMENTDOC_SUMMINST", DBSetExtension.DBRowFieldMode.Clean] = totalPay;

                        if (i % 1000 == 0 || i == calculations.Length)
                        {
                            OnLog($"{i} / {calculations.Length}", FenveVik.Logging.LogLevel.Information);
                        }
                    }

                    SaveAndClear();
                    OnLog("Начисления - загрузка завершена.", FenveVik.Logging.LogLevel.Information);
                }

                // Builds a PAYMENTNOTIFICATIONS row per document, period and pay date, and sums
                // the per-service distributed amounts into ACKNOWLEDGMENT rows under it.
                if (setting_FENVATIADataPool.ExportPayments)
                {
                    OnLog("Оплаты - начало загрузки...", FenveVik.Logging.LogLevel.Information);
                    // ACCOUNT_NO comes from the payment table and ACCOUNT_OLDNO from the joined
                    // account table; AccountNumber takes the one named by accountNoField.
                    var payments = set.GetView($"SELECT {Model.Payment.GetTable()}.ACCKRD_ID, {Model.Payment.GetTable()}.SERVICE_ID, {Model.Payment.GetTable()}.ACCKRD_PAYDATE, {Model.Payment.GetTable()}.ACCKRD_CALCPERIOD, {Model.Payment.GetTable()}.ACCKRDDIST_SUM, {Model.Payment.GetTable()}.KRD_ITOG, {Model.Payment.GetTable()}.ACCOUNT_NO, {Model.Account.GetTable()}.ACCOUNT_OLDNO, {Model.Payment.GetTable()}.ACCOUNT_ID FROM {Model.Payment.GetTable()} INNER JOIN {Model.Account.GetTable()} ON {Model.Payment.GetTable()}.ACCOUNT_ID = {Model.Account.GetTable()}.ACCOUNT_ID ").
                        Select(p => new
                        {
                            Payment = GetModelFromRow<Payment>(p),
                            AccountNumber = p[accountNoField, DBSetExtension.DBRowFieldMode.Clean]
                        }).
                        ToArray();

                    int i = 0;
                    foreach (var payment in payments)
                    {
                        i++;
                        // Built the same way as the calculation document number, but from the
                        // payment's calculation period, so a payment points at the PAYMENTDOC
                        // number of that account and month.
                        var pdNumber = $"{payment.AccountNumber}{Convert.ToString(payment.Payment.ACCKRD_CALCPERIOD?.Month).PadLeft(2, '0')}{payment.Payment.ACCKRD_CALCPERIOD?.Year}";

                        // The pay date is part of the key, so payments for the same period made on
                        // different days give separate notifications.
                        var notificationEntity = set.GetRowOrNew("PAYMENTNOTIFICATIONS", "PAYMENTDOC_NUMBER", pdNumber, "PAYMENTNOTIFICATION_MONTH", payment.Payment.ACCKRD_CALCPERIOD?.Month, "PAYMENTNOTIFICATION_YEAR", payment.Payment.ACCKRD_CALCPERIOD?.Year, "PAYMENTNOTIFICATION_DATE", payment.Payment.ACCKRD_PAYDATE);
                        // SingleOrDefault lets a payment whose service is missing still load, with
                        // a null service name.
                        var service = services.Where(p => p.SERVICE_ID == payment.Payment.SERVICE_ID).SingleOrDefault();
                        notificationEntity["PAYMENTNOTIFICATION_DATE", DBSetExtension.DBRowFieldMode.Clean] = payment.Payment.ACCKRD_PAYDATE;
                        notificationEntity["PAYMENTDOC_NUMBER", DBSetExtension.DBRowFieldMode.Clean] = pdNumber;
                        notificationEntity["PAYMENTNOTIFICATION_MONTH", DBSetExtension.DBRowFieldMode.Clean] = payment.Payment.ACCKRD_CALCPERIOD?.Month;
                        notificationEntity["PAYMENTNOTIFICATION_YEAR", DBSetExtension.DBRowFieldMode.Clean] = payment.Payment.ACCKRD_CALCPERIOD?.Year;
                        // The notification amount is KRD_ITOG divided by 100. It is overwritten,
                        // not added to, each time the same notification is met again.
                        notificationEntity["PAYMENTNOTIFICATION_SUMM", DBSetExtension.DBRowFieldMode.Clean] = payment.Payment.KRD_ITOG / 100d;

                        // There is one acknowledgment per notification and service name.
                        var acknowledgmentEntity = set.GetRowOrNew("ACKNOWLEDGMENT", "PAYMENTNOTIFICATION_ID", notificationEntity["PAYMENTNOTIFICATION_ID", DBSetExtension.DBRowFieldMode.Clean], "ACKNOWLEDGMENT_SERVICENAME", service?.SERVICE_TITLE);
                        acknowledgmentEntity["PAYMENTNOTIFICATION_ID", DBSetExtension.DBRowFieldMode.Clean] = notificationEntity["PAYMENTNOTIFICATION_ID", DBSetExtension.DBRowFieldMode.Clean];
                        acknowledgmentEntity["ACKNOWLEDGMENT_SERVICENAME", DBSetExtension.DBRowFieldMode.Clean] = service?.SERVICE_TITLE;
                        if (acknowledgmentEntity["ACKNOWLEDGMENT_SUMM", DBSetExtension.DBRowFieldMode.Clean] == DBNull.Value)
                            acknowledgmentEntity["ACKNOWLEDGMENT_SUMM", DBSetExtension.DBRowFieldMode.Clean] = 0;

                        // Adds this payment's ACCKRDDIST_SUM, in units, to the running total. Two
                        // payments of 1500 and 2500 under the same notification and service give
                        // 40.
                        acknowledgmentEntity["ACKNOWLEDGMENT_SUMM", DBSetExtension.DBRowFieldMode.Clean] = Convert.ToDouble(acknowledgmentEntity["ACKNOWLEDGMENT_SUMM", DBSetExtension.DBRowFieldMode.Clean] ?? 0) + (payment.Payment.ACCKRDDIST_SUM / 100d);
                        if (i % 1000 == 0 || i == payments.Length)
                        {
                            OnLog($"{i} / {payments.Length}", FenveVik.Logging.LogLevel.Information);
                        }
                    }
                    SaveAndClear();
                    OnLog("Оплаты - загрузка завершена.", FenveVik.Logging.LogLevel.Information);
                }

                // Builds DEVICE, DEVICERES and DEVICEACCOUNT rows for individual meters, then
                // DEVICE and DEVICERES rows for house meters; both halves run under the same flag.
                if (setting_FENVATIADataPool.ExportDevices)
                {
                    OnLog("Индивидуальные приборы учета - начало загрузки...", FenveVik.Logging.LogLevel.Information);
                    // The LEFT JOIN keeps meters whose account is absent; their Account model then
                    // has every field null, and their address is an empty string. DISTINCT
                    // collapses plug rows that project to the same columns.
                    var ipucplugs = set.
                        GetView($"SELECT DISTINCT {Model.Ipucplug.GetTable()}.COUNTER_ID, {Model.Ipucplug.GetTable()}.CPLUG_ID, {Model.Ipucplug.GetTable()}.COUNTER_NO, {Model.Ipucplug.GetTable()}.ACCOUNT_ID, {Model.Ipucplug.GetTable()}.COUNTYPE_NAME, {Model.Ipucplug.GetTable()}.CPABLE_FROMPERIOD, {Model.Ipucplug.GetTable()}.CTPAR_CHKINT, {Model.Ipucplug.GetTable()}.GPURES_NAME, {Model.Ipucplug.GetTable()}.CPLUG_TRANS, {Model.Ipucplug.GetTable()}.COUNTER_MAKEDATE, {Model.Ipucplug.GetTable()}.RESGRP_NAME, {Model.Account.GetTable()}.EXTID_HOUSE_FIAS,{Model.Account.GetTable()}.HTYPE_ABBR, {Model.Account.GetTable()}.FLAT_NO, {Model.Account.GetTable()}.ACCOUNT_NO, {Model.Account.GetTable()}.ACCOUNT_OLDNO, {Model.Account.GetTable()}.REGION_NAME, {Model.Account.GetTable()}.REGION_PFX, {Model.Account.GetTable()}.OBLAST_NAME, {Model.Account.GetTable()}.OBLAST_PFX, {Model.Account.GetTable()}.CITY_NAME, {Model.Account.GetTable()}.CITY_PFX, {Model.Account.GetTable()}.STREET_NAME, {Model.Account.GetTable()}.STREET_PFX, {Model.Account.GetTable()}.HOUSE_NO, {Model.Account.GetTable()}.HOUSE_BULDNO, {Model.Account.GetTable()}.HOUSE_LITER FROM {Model.Ipucplug.GetTable()} LEFT JOIN {Model.Account.GetTable()} ON {Model.Ipucplug.GetTable()}.ACCOUNT_ID = {Model.Account.GetTable()}.ACCOUNT_ID ").
                        Select(p => new
                        {
                            Ipucplug = GetModelFromRow<Ipucplug>(p),
                            Account = GetModelFromRow<Account>(p)
                        }).
                        ToArray();

                    int i = 0;

                    foreach (var ipucplug in ipucplugs)
                    {
                        i++;
                        var address = GetAccountAddress(ipucplug.Account);
                        // An individual device is identified by type, serial number, model, house
                        // FIAS id, house type and flat.
                        var device = set.GetRowOrNew("DEVICE", "DEVICE_TYPE", "Индивидуальный", "DEVICE_SERIALNUMBER", ipucplug.Ipucplug.COUNTER_NO, "DEVICE_MODEL", ipucplug.Ipucplug.COUNTYPE_NAME, "DEVICE_FIAS", ipucplug.Account.EXTID_HOUSE_FIAS, "DEVICE_HOUSETYPE", ipucplug.Account.HTYPE_ABBR, "DEVICE_APARTMENT", ipucplug.Account.FLAT_NO);
                        device["DEVICE_TYPE", DBSetExtension.DBRowFieldMode.Clean] = "Индивидуальный";
                        device["DEVICE_SERIALNUMBER", DBSetExtension.DBRowFieldMode.Clean] = ipucplug.Ipucplug.COUNTER_NO;
                        device["DEVICE_MODEL", DBSetExtension.DBRowFieldMode.Clean] = ipucplug.Ipucplug.COUNTYPE_NAME;
                        device["DEVICE_MARK", DBSetExtension.DBRowFieldMode.Clean] = ipucplug.Ipucplug.COUNTYPE_NAME;
                        device["DEVICE_FIAS", DBSetExtension.DBRowFieldMode.Clean] = ipucplug.Account.EXTID_HOUSE_FIAS;
                        device["DEVICE_HOUSETYPE", DBSetExtension.DBRowFieldMode.Clean] = ipucplug.Account.HTYPE_ABBR;
                        device["DEVICE_APARTMENT", DBSetExtension.DBRowFieldMode.Clean] = ipucplug.Account.FLAT_NO;
                        device["DEVICE_DATESEAL", DBSetExtension.DBRowFieldMode.Clean] = ipucplug.Ipucplug.COUNTER_MAKEDATE;
                        device["DEVICE_DATESTART", DBSetExtension.DBRowFieldMode.Clean] = ipucplug.Ipucplug.CPABLE_FROMPERIOD;
                        // These four columns are cleared explicitly on individual devices; the
                        // house-meter loop leaves them as they are.
                        device["DEVICE_TEMP", DBSetExtension.DBRowFieldMode.Clean] = null;
                        device["DEVICE_PRESS", DBSetExtension.DBRowFieldMode.Clean] = null;
                        device["DEVICE_REMOTE", DBSetExtension.DBRowFieldMode.Clean] = null;
                        device["DEVICE_MULTIRESPLACE", DBSetExtension.DBRowFieldMode.Clean] = null;
                        device["DEVICE_ADDRESS", DBSetExtension.DBRowFieldMode.Clean] = address;

                        // Each device gets one resource row per resource group name, marked
                        // "BASE".
                        var deviceResource = set.GetRowOrNew("DEVICERES", "DEVICE_ID", device["DEVICE_ID", DBSetExtension.DBRowFieldMode.Clean], "DEVICERES_RES", ipucplug.Ipucplug.RESGRP_NAME);
                        deviceResource["DEVICE_ID", DBSetExtension.DBRowFieldMode.Clean] = device["DEVICE_ID", DBSetExtension.DBRowFieldMode.Clean];
                        deviceResource["DEVICERES_RES", DBSetExtension.DBRowFieldMode.Clean] = ipucplug.Ipucplug.RESGRP_NAME;
                        deviceResource["DEVICERES_TYPE", DBSetExtension.DBRowFieldMode.Clean] = "BASE";

                        var accountNumber = GetAccountNumber(ipucplug.Account);
                        // Links the device to the account number chosen by AccountNumnerType; a
                        // device reached from several accounts gets one link per account number.
                        var account = set.GetRowOrNew("DEVICEACCOUNT", "DEVICE_ID", device["DEVICE_ID", DBSetExtension.DBRowFieldMode.Clean], "DEVICEACCOUNT_NUMBER", accountNumber);
                        account["DEVICE_ID", DBSetExtension.DBRowFieldMode.Clean] = device["DEVICE_ID", DBSetExtension.DBRowFieldMode.Clean];
                        account["DEVICEACCOUNT_NUMBER", DBSetExtension.DBRowFieldMode.Clean] = accountNumber;

                        if (i % 1000 == 0 || i == ipucplugs.Length)
                        {
                            OnLog($"{i} / {ipucplugs.Length}", FenveVik.Logging.LogLevel.Information);
                        }
                    }
                    SaveAndClear();
                    OnLog("Индивидуальные приборы учета - загрузка завершена.", FenveVik.Logging.LogLevel.Information);

                    OnLog("Общедомовые приборы учета - начало загрузки...", FenveVik.Logging.LogLevel.Information);

                    // House meters are joined to accounts by HOUSE_ID, so every account in the
                    // house yields a row. DISTINCT over the house-level columns reduces that to
                    // one row per meter and house.
                    var gpuhouceplugs = set.
                        GetView($"SELECT DISTINCT {Model.Gpuhousecplug.GetTable()}.HOUSE_ID, {Model.Gpuhousecplug.GetTable()}.COUNTER_ID, {Model.Gpuhousecplug.GetTable()}.CPLUG_ID, {Model.Gpuhousecplug.GetTable()}.COUNTER_NO, {Model.Gpuhousecplug.GetTable()}.COUNTYPE_NAME, {Model.Gpuhousecplug.GetTable()}.CPABLE_FROMPERIOD, {Model.Gpuhousecplug.GetTable()}.CTPAR_CHKINT, {Model.Gpuhousecplug.GetTable()}.GPURES_NAME, {Model.Gpuhousecplug.GetTable()}.CPLUG_TRANS, {Model.Gpuhousecplug.GetTable()}.COUNTER_MAKEDATE, {Model.Gpuhousecplug.GetTable()}.RESGRP_NAME, {Model.Account.GetTable()}.HOUSE_ID, {Model.Account.GetTable()}.EXTID_HOUSE_FIAS, {Model.Account.GetTable()}.HTYPE_ABBR, {Model.Account.GetTable()}.REGION_NAME, {Model.Account.GetTable()}.REGION_PFX, {Model.Account.GetTable()}.OBLAST_NAME, {Model.Account.GetTable()}.OBLAST_PFX, {Model.Account.GetTable()}.CITY_NAME, {Model.Account.GetTable()}.CITY_PFX, {Model.Account.GetTable()}.STREET_NAME, {Model.Account.GetTable()}.STREET_PFX, {Model.Account.GetTable()}.HOUSE_NO, {Model.Account.GetTable()}.HOUSE_BULDNO, {Model.Account.GetTable()}.HOUSE_LITER FROM {Model.Gpuhousecplug.GetTable()} LEFT JOIN {Model.Account.GetTable()} ON {Model.Gpuhousecplug.GetTable()}.HOUSE_ID = {Model.Account.GetTable()}.HOUSE_ID ").
                        Select(p => new
                        {
                            Gpuhousecplug = GetModelFromRow<Gpuhousecplug>(p),
                            Account = GetModelFromRow<Account>(p)
                        }).
                        ToArray();

                    // The counter is reused for the second half, so progress restarts at 1.
                    i = 0;

                    foreach (var gpuhousecplug in gpuhouceplugs)
                    {
                        i++;
                        var address = GetAccountAddress(gpuhousecplug.Account);
                        // House devices have no flat in their key, so the lookup uses type,
                        // serial, model, FIAS id and house type.
                        var device = set.GetRowOrNew("DEVICE", "DEVICE_TYPE", "Коллективный (общедомовой)", "DEVICE_SERIALNUMBER", gpuhousecplug.Gpuhousecplug.COUNTER_NO, "DEVICE_MODEL", gpuhousecplug.Gpuhousecplug.COUNTYPE_NAME, "DEVICE_FIAS", gpuhousecplug.Account.EXTID_HOUSE_FIAS, "DEVICE_HOUSETYPE", gpuhousecplug.Account.HTYPE_ABBR);
                        device["DEVICE_TYPE", DBSetExtension.DBRowFieldMode.Clean] = "Коллективный (общедомовой)";
                        device["DEVICE_SERIALNUMBER", DBSetExtension.DBRowFieldMode.Clean] = gpuhousecplug.Gpuhousecplug.COUNTER_NO;
                        device["DEVICE_MODEL", DBSetExtension.DBRowFieldMode.Clean] = gpuhousecplug.Gpuhousecplug.COUNTYPE_NAME;
                        device["DEVICE_MARK", DBSetExtension.DBRowFieldMode.Clean] = gpuhousecplug.Gpuhousecplug.COUNTYPE_NAME;
                        device["DEVICE_FIAS", DBSetExtension.DBRowFieldMode.Clean] = gpuhousecplug.Account.EXTID_HOUSE_FIAS;
                        device["DEVICE_HOUSETYPE", DBSetExtension.DBRowFieldMode.Clean] = gpuhousecplug.Account.HTYPE_ABBR;
                        device["DEVICE_DATESEAL", DBSetExtension.DBRowFieldMode.Clean] = gpuhousecplug.Gpuhousecplug.COUNTER_MAKEDATE;
                        device["DEVICE_DATESTART", DBSetExtension.DBRowFieldMode.Clean] = gpuhousecplug.Gpuhousecplug.CPABLE_FROMPERIOD;
                        device["DEVICE_ADDRESS", DBSetExtension.DBRowFieldMode.Clean] = address;

                        var deviceResource = set.GetRowOrNew("DEVICERES", "DEVICE_ID", device["DEVICE_ID", DBSetExtension.DBRowFieldMode.Clean], "DEVICERES_RES", gpuhousecplug.Gpuhousecplug.RESGRP_NAME);
                        deviceResource["DEVICE_ID", DBSetExtension.DBRowFieldMode.Clean] = device["DEVICE_ID", DBSetExtension.DBRowFieldMode.Clean];
                        deviceResource["DEVICERES_RES", DBSetExtension.DBRowFieldMode.Clean] = gpuhousecplug.Gpuhousecplug.RESGRP_NAME;

                        if (i % 1000 == 0 || i == gpuhouceplugs.Length)
                        {
                            OnLog($"{i} / {gpuhouceplugs.Length}", FenveVik.Logging.LogLevel.Information);
                        }
                    }
                    SaveAndClear();
                    OnLog("Общедомовые приборы учета - загрузка завершена.", FenveVik.Logging.LogLevel.Information);
                }

                // Builds DEVICEMETERING and DEVICEMETERINGRES rows, first from individual readings
                // and then from house-meter readings.
                if (setting_FENVATIADataPool.ExportDevicesMetrics)
                {
                    OnLog("Показания индивидуальных приборов учета - начало загрузки...", FenveVik.Logging.LogLevel.Information);
                    // The INNER JOIN to the plug table drops readings whose meter was not
                    // downloaded; for this reason GetAllData also fetches plugs when only readings
                    // are requested.
                    var ipucvals = set.
                        GetView($"SELECT DISTINCT {Model.Ipucval.GetTable()}.ACCOUNT_ID, {Model.Ipucval.GetTable()}.RESOURCE_ABBR, {Model.Ipucval.GetTable()}.START_COUNTVAL_DATE, {Model.Ipucval.GetTable()}.START_COUNTVAL_NVAL, {Model.Ipucval.GetTable()}.COUNTVAL_DATE, {Model.Ipucval.GetTable()}.COUNTVAL_NVAL, {Model.Ipucplug.GetTable()}.COUNTER_ID, {Model.Ipucplug.GetTable()}.COUNTER_NO, {Model.Ipucplug.GetTable()}.ACCOUNT_ID, {Model.Ipucplug.GetTable()}.COUNTYPE_NAME, {Model.Ipucplug.GetTable()}.CPABLE_FROMPERIOD, {Model.Ipucplug.GetTable()}.CTPAR_CHKINT, {Model.Ipucplug.GetTable()}.GPURES_NAME, {Model.Ipucplug.GetTable()}.CPLUG_TRANS, {Model.Ipucplug.GetTable()}.RESGRP_NAME, {Model.Account.GetTable()}.EXTID_HOUSE_FIAS,{Model.Account.GetTable()}.HTYPE_ABBR, {Model.Account.GetTable()}.FLAT_NO, {Model.Account.GetTable()}.ACCOUNT_NO, {Model.Account.GetTable()}.ACCOUNT_OLDNO, {Model.Account.GetTable()}.REGION_NAME, {Model.Account.GetTable()}.REGION_PFX, {Model.Account.GetTable()}.OBLAST_NAME, {Model.Account.GetTable()}.OBLAST_PFX, {Model.Account.GetTable()}.CITY_NAME, {Model.Account.GetTable()}.CITY_PFX, {Model.Account.GetTable()}.STREET_NAME, {Model.Account.GetTable()}.STREET_PFX, {Model.Account.GetTable()}.HOUSE_NO, {Model.Account.GetTable()}.HOUSE_BULDNO, {Model.Account.GetTable()}.HOUSE_LITER FROM {Model.Ipucval.GetTable()} INNER JOIN {Model.Ipucplug.GetTable()} ON {Model.Ipucval.GetTable()}.CPLUG_ID = {Model.Ipucplug.GetTable()}.CPLUG_ID LEFT JOIN {Model.Account.GetTable()} ON {Model.Ipucplug.GetTable()}.ACCOUNT_ID = {Model.Account.GetTable()}.ACCOUNT_ID ").
                        Select(p => new
                        {
                            Ipucval = GetModelFromRow<Ipucval>(p),
                            Ipucplug = GetModelFromRow<Ipucplug>(p),
                            Account = GetModelFromRow<Account>(p)
                        }).
                        ToArray();

                    int i = 0;

                    foreach (var ipucval in ipucvals)
                    {
                        i++;
                        var address = GetAccountAddress(ipucval.Account);
                        // A reading row is keyed like its device, plus the reading type "Текущее"
                        // and the reading date, so readings of one meter on one date share a row.
                        var deviceMetering = set.GetRowOrNew("DEVICEMETERING", "DEVICE_TYPE", "Индивидуальный", "DEVICE_SERIALNUMBER", ipucval.Ipucplug.COUNTER_NO, "DEVICE_FIAS", ipucval.Account.EXTID_HOUSE_FIAS, "DEVICE_HOUSETYPE", ipucval.Account.HTYPE_ABBR, "DEVICE_APARTMENT", ipucval.Account.FLAT_NO, "DEVICEMETERING_TYPE", "Текущее", "DEVICEMETERING_DATE", ipucval.Ipucval.COUNTVAL_DATE);
                        deviceMetering["DEVICE_ADDRESS", DBSetExtension.DBRowFieldMode.Clean] = address;

                        var deviceMeteringResource = set.GetRowOrNew("DEVICEMETERINGRES", "DEVICEMETERING_ID", deviceMetering["DEVICEMETERING_ID", DBSetExtension.DBRowFieldMode.Clean], "DEVICEMETERINGRES_RES", ipucval.Ipucplug.RESGRP_NAME);
                        deviceMeteringResource["DEVICEMETERING_ID", DBSetExtension.DBRowFieldMode.Clean] = deviceMetering["DEVICEMETERING_ID", DBSetExtension.DBRowFieldMode.Clean];
                        deviceMeteringResource["DEVICEMETERINGRES_RES", DBSetExtension.DBRowFieldMode.Clean] = ipucval.Ipucplug.RESGRP_NAME;

                        // Readings for the same metering row and resource fill T1, then T2, then
                        // T3, in the order they are met; a fourth and any later reading overwrite
                        // T3.
                        if (deviceMeteringResource["DEVICEMETERINGRES_T1", DBSetExtension.DBRowFieldMode.Clean] == DBNull.Value || deviceMeteringResource["DEVICEMETERINGRES_T1", DBSetExtension.DBRowFieldMode.Clean] == null)
                            deviceMeteringResource["DEVICEMETERINGRES_T1", DBSetExtension.DBRowFieldMode.Clean] = ipucval.Ipucval.COUNTVAL_NVAL;
                        else if (deviceMeteringResource["DEVICEMETERINGRES_T2", DBSetExtension.DBRowFieldMode.Clean] == DBNull.Value || deviceMeteringResource["DEVICEMETERINGRES_T2", DBSetExtension.DBRowFieldMode.Clean] == null)
                            deviceMeteringResource["DEVICEMETERINGRES_T2", DBSetExtension.DBRowFieldMode.Clean] = ipucval.Ipucval.COUNTVAL_NVAL;
                        else
                            deviceMeteringResource["DEVICEMETERINGRES_T3", DBSetExtension.DBRowFieldMode.Clean] = ipucval.Ipucval.COUNTVAL_NVAL;

                        if (i % 1000 == 0 || i == ipucvals.Length)
                        {
                            OnLog($"{i} / {ipucvals.Length}", FenveVik.Logging.LogLevel.Information);
                        }
                    }
                    SaveAndClear();
                    OnLog("Показания индивидуальных приборов учета - загрузка завершена.", FenveVik.Logging.LogLevel.Information);

                    OnLog("Показания общедомовых приборов учета - начало загрузки...", FenveVik.Logging.LogLevel.Information);

                    // Here both joins are LEFT, so house readings without a downloaded meter are
                    // kept, with a null serial number.
                    var gpuhousecvals = set.
                        GetView($"SELECT DISTINCT {Model.Gpuhousecval.GetTable()}.CPLUG_ID, {Model.Gpuhousecval.GetTable()}.RESOURCE_ABBR, {Model.Gpuhousecval.GetTable()}.START_COUNTVAL_DATE, {Model.Gpuhousecval.GetTable()}.START_COUNTVAL_NVAL, {Model.Gpuhousecval.GetTable()}.COUNTVAL_DATE, {Model.Gpuhousecval.GetTable()}.COUNTVAL_NVAL, {Model.Gpuhousecplug.GetTable()}.HOUSE_ID, {Model.Gpuhousecplug.GetTable()}.COUNTER_ID, {Model.Gpuhousecplug.GetTable()}.CPLUG_ID, {Model.Gpuhousecplug.GetTable()}.COUNTER_NO, {Model.Gpuhousecplug.GetTable()}.COUNTYPE_NAME, {Model.Gpuhousecplug.GetTable()}.CPABLE_FROMPERIOD, {Model.Gpuhousecplug.GetTable()}.CTPAR_CHKINT, {Model.Gpuhousecplug.GetTable()}.GPURES_NAME, {Model.Gpuhousecplug.GetTable()}.CPLUG_TRANS, {Model.Gpuhousecplug.GetTable()}.RESGRP_NAME, {Model.Account.GetTable()}.HOUSE_ID, {Model.Account.GetTable()}.EXTID_HOUSE_FIAS, {Model.Account.GetTable()}.HTYPE_ABBR, {Model.Account.GetTable()}.REGION_NAME, {Model.Account.GetTable()}.REGION_PFX, {Model.Account.GetTable()}.OBLAST_NAME, {Model.Account.GetTable()}.OBLAST_PFX, {Model.Account.GetTable()}.CITY_NAME, {Model.Account.GetTable()}.CITY_PFX, {Model.Account.GetTable()}.STREET_NAME, {Model.Account.GetTable()}.STREET_PFX, {Model.Account.GetTable()}.HOUSE_NO, {Model.Account.GetTable()}.HOUSE_BULDNO, {Model.Account.GetTable()}.HOUSE_LITER FROM {Model.Gpuhousecval.GetTable()} LEFT JOIN {Model.Gpuhousecplug.GetTable()} ON {Model.Gpuhousecval.GetTable()}.CPLUG_ID = {Model.Gpuhousecplug.GetTable()}.CPLUG_ID LEFT JOIN {Model.Account.GetTable()} ON {Model.Gpuhousecplug.GetTable()}.HOUSE_ID = {Model.Account.GetTable()}.HOUSE_ID ").
                        Select(p => new
                        {
                            Gpuhousecval = GetModelFromRow<Gpuhousecval>(p),
                            Gpuhousecplug = GetModelFromRow<Gpuhousecplug>(p),
                            Account = GetModelFromRow<Account>(p)
                        }).
                        ToArray();
                    i = 0;
                    foreach (var gpuhousecval in gpuhousecvals)
                    {
                        i++;
                        var address = GetAccountAddress(gpuhousecval.Account);
                        var deviceMetering = set.GetRowOrNew("DEVICEMETERING", "DEVICE_TYPE", "Коллективный (общедомовой)", "DEVICE_SERIALNUMBER", gpuhousecval.Gpuhousecplug.COUNTER_NO, "DEVICE_FIAS", gpuhousecval.Account.EXTID_HOUSE_FIAS, "DEVICE_HOUSETYPE", gpuhousecval.Account.HTYPE_ABBR, "DEVICEMETERING_TYPE", "Текущее", "DEVICEMETERING_DATE", gpuhousecval.Gpuhousecval.COUNTVAL_DATE);
                        deviceMetering["DEVICE_ADDRESS", DBSetExtension.DBRowFieldMode.Clean] = address;

                        var deviceMeteringResource = set.GetRowOrNew("DEVICEMETERINGRES", "DEVICEMETERING_ID", deviceMetering["DEVICEMETERING_ID", DBSetExtension.DBRowFieldMode.Clean], "DEVICEMETERINGRES_RES", gpuhousecval.Gpuhousecplug.RESGRP_NAME);
                        deviceMeteringResource["DEVICEMETERING_ID", DBSetExtension.DBRowFieldMode.Clean] = deviceMetering["DEVICEMETERING_ID", DBSetExtension.DBRowFieldMode.Clean];
                        deviceMeteringResource["DEVICEMETERINGRES_RES", DBSetExtension.DBRowFieldMode.Clean] = gpuhousecval.Gpuhousecplug.RESGRP_NAME;

                        // The same T1, T2, T3 filling order as for individual readings.
                        if (deviceMeteringResource["DEVICEMETERINGRES_T1", DBSetExtension.DBRowFieldMode.Clean] == DBNull.Value || deviceMeteringResource["DEVICEMETERINGRES_T1", DBSetExtension.DBRowFieldMode.Clean] == null)
                            deviceMeteringResource["DEVICEMETERINGRES_T1", DBSetExtension.DBRowFieldMode.Clean] = gpuhousecval.Gpuhousecval.COUNTVAL_NVAL;
                        else if (deviceMeteringResource["DEVICEMETERINGRES_T2", DBSetExtension.DBRowFieldMode.Clean] == DBNull.Value || deviceMeteringResource["DEVICEMETERINGRES_T2", DBSetExtension.DBRowFieldMode.Clean] == null)
                            deviceMeteringResource["DEVICEMETERINGRES_T2", DBSetExtension.DBRowFieldMode.Clean] = gpuhousecval.Gpuhousecval.COUNTVAL_NVAL;
                        else
                            deviceMeteringResource["DEVICEMETERINGRES_T3", DBSetExtension.DBRowFieldMode.Clean] = gpuhousecval.Gpuhousecval.COUNTVAL_NVAL;

                        if (i % 1000 == 0 || i == gpuhousecvals.Length)
                        {
                            OnLog($"{i} / {gpuhousecvals.Length}", FenveVik.Logging.LogLevel.Information);
                        }
                    }
                    SaveAndClear();
                    OnLog("Показания общедомовых приборов учета - загрузка завершена.", FenveVik.Logging.LogLevel.Information);
                }

                OnLog("Загрузка завершена.", FenveVik.Logging.LogLevel.Information);
            }

            /// <summary>
            /// Billing returns ACCOUNT_NO as a string and any other setting returns ACCOUNT_OLDNO;
            /// it must match accountNoField in ReworkModels.
            /// </summary>
            private string GetAccountNumber(Account account)
            {
                return setting_FENVATIADataPool.AccountNumnerType == FENVATIAAccountNumnerType.Billing ? Convert.ToString(account.ACCOUNT_NO) : account.ACCOUNT_OLDNO;
            }

            /// <summary>
            /// Joins the non-empty address parts in a fixed order. Region and oblast are written as
            /// "prefix name ", city and street as "prefix.name ", then come "д." with the house
            /// number, "/" with the building number, and the letter appended directly. An account
            /// with no parts gives an empty string.
            /// </summary>
            private static string GetAccountAddress(Account account)
            {
                var resultAddress = string.Empty;
                if (!string.IsNullOrEmpty(account.REGION_NAME))
                {
                    resultAddress += $"{account.REGION_PFX} {account.REGION_NAME} ";
                }
                if (!string.IsNullOrEmpty(account.OBLAST_NAME))
                {
                    resultAddress += $"{account.OBLAST_PFX} {account.OBLAST_NAME} ";
                }
                if (!string.IsNullOrEmpty(account.CITY_NAME))
                {
                    resultAddress += $"{account.CITY_PFX}.{account.CITY_NAME} ";
                }
                if (!string.IsNullOrEmpty(account.STREET_NAME))
                {
                    resultAddress += $"{account.STREET_PFX}.{account.STREET_NAME} ";
                }
                if (account.HOUSE_NO != null)
                {
                    resultAddress += $"д.{account.HOUSE_NO}";
                }
                if (account.HOUSE_BULDNO != null)
                {
                    // The building part is added even without a house number, giving "/" and the
                    // number alone.
                    resultAddress += $"/{account.HOUSE_BULDNO}";
                }
                if (!string.IsNullOrEmpty(account.HOUSE_LITER))
                {
                    resultAddress += $"{account.HOUSE_LITER}";
                }
                // Trim(',') removes commas at either end, and the final Trim removes the space
                // left after a city or street that ends the address.
                return resultAddress.Trim(',').Trim();
            }

            /// <summary>
            /// Reflection form of the download. It finds the public generic overload with this
            /// method's name, closes it over the tuple's model type and invokes it with the table
            /// name and the Model text.
            /// </summary>
            [Obsolete]
            public void GetDataAndSave(Tuple<string, Type, Model> tuple)
            {
                var type = tuple.Item2;
                var currentGenericType = GetType();
                var methods = currentGenericType.GetMethods();
                StackTrace stackTrace = new StackTrace();

                // Frame 0 of a fresh StackTrace is this method, so its name is used to find the
                // generic overload. Single requires exactly one generic method of that name.
                var currentMethodName = stackTrace.GetFrame(0).GetMethod();
                var generic = methods.Where(p => p.Name == currentMethodName.Name).Where(p => p.IsGenericMethod).Single();
                var genericPublicMethod = generic.MakeGenericMethod(type);
                object[] dataAndName = { tuple.Item1, tuple.Item3.GetText() };

                try
                {
                    genericPublicMethod.Invoke(this, dataAndName);
                }

                catch (Exception e)
                {
                    // MethodInfo.Invoke wraps an exception thrown by the called method in a
                    // TargetInvocationException, so the inner message is the one logged.
                    OnLog(e.InnerException.Message + Environment.NewLine, FenveVik.Logging.LogLevel.Error);
                    OnLog(Environment.NewLine + e.StackTrace, FenveVik.Logging.LogLevel.Debug);
                }
            }

            /// <summary>
            /// Typed dispatch from a Model member to GetDataAndSave&lt;T&gt;, passing the model's
            /// table name and text. Any exception is logged and swallowed, so in GetAllData a
            /// failed kind is reported and the following kinds still run.
            /// </summary>
            public void GetDataAndSave(Model model)
            {
                try
                {
                    // GetText supplies the section name shown in the start and end log lines.
                    var tableName = model.GetTable();
                    var name = model.GetText();
                    switch (model)
                    {
                        case Model.Agent:
                            GetDataAndSave<Agent>(tableName, name);
                            break;
                        case Model.Account:
                            GetDataAndSave<Account>(tableName, name);
                            break;
                        case Model.Calculation:
                            GetDataAndSave<Calculation>(tableName, name);
                            break;
                        case Model.Gpufgrpcpcheck:
                            GetDataAndSave<Gpufgrpcpcheck>(tableName, name);
                            break;
                        case Model.Gpufgrpcplug:
                            GetDataAndSave<Gpufgrpcplug>(tableName, name);
                            break;
                        case Model.Gpufgrpcval:
                            GetDataAndSave<Gpufgrpcval>(tableName, name);
                            break;
                        case Model.Gpuhgrpcpcheck:
                            GetDataAndSave<Gpuhgrpcpcheck>(tableName, name);
                            break;
                        case Model.Gpuhgrpcplug:
                            GetDataAndSave<Gpuhgrpcplug>(tableName, name);
                            break;
                        case Model.Gpuhgrpcval:
                            GetDataAndSave<Gpuhgrpcval>(tableName, name);
                            break;
                        case Model.Gpuhousecpcheck:
                            GetDataAndSave<Gpuhousecpcheck>(tableName, name);
                            break;
                        case Model.Gpuhousecplug:
                            GetDataAndSave<Gpuhousecplug>(tableName, name);
                            break;
                        case Model.Gpuhousecval:
                            GetDataAndSave<Gpuhousecval>(tableName, name);
                            break;
                        case Model.Ipucpcheck:
                            GetDataAndSave<Ipucpcheck>(tableName, name);
                            break;
                        case Model.Ipucplug:
                            GetDataAndSave<Ipucplug>(tableName, name);
                            break;
                        case Model.Ipucval:
                            GetDataAndSave<Ipucval>(tableName, name);
                            break;
                        case Model.Kpucpcheck:
                            GetDataAndSave<Kpucpcheck>(tableName, name);
                            break;
                        case Model.Kpucplug:
                            GetDataAndSave<Kpucplug>(tableName, name);
                            break;
                        case Model.Kpucval:
                            GetDataAndSave<Kpucval>(tableName, name);
                            break;
                        case Model.Payment:
                            GetDataAndSave<Payment>(tableName, name);
                            break;
                        case Model.Service:
                            GetDataAndSave<Service>(tableName, name);
                            break;
                        case Model.Accreseller:
                            GetDataAndSave<Accreseller>(tableName, name);
                            break;
                        case Model.Dbtstorn:
                            GetDataAndSave<Dbtstorn>(tableName, name);
                            break;
                        case Model.Paymentstorn:
                            GetDataAndSave<Paymentstorn>(tableName, name);
                            break;
                        case Model.Person:
                            GetDataAndSave<Person>(tableName, name);
                            break;
                        case Model.Recalc:
                            GetDataAndSave<Recalc>(tableName, name);
                            break;
                        case Model.Reseller:
                            GetDataAndSave<Reseller>(tableName, name);
                            break;
                    }
                }
                catch (Exception e)
                {
                    OnLog(e.Message + Environment.NewLine, FenveVik.Logging.LogLevel.Error);
                    OnLog(e.InnerException?.Message + Environment.NewLine + e.StackTrace, FenveVik.Logging.LogLevel.Debug);
                }
            }

            /// <summary>
            /// Downloads one record kind: it opens a cursor, waits until the server reports it
            /// ready, then fetches it page by page into new rows of tableName. With an empty
            /// tableName the rows are fetched and logged but not stored.
            /// </summary>
            public void GetDataAndSave<T>(string tableName, string sectionName) where T : class
            {

                OnLog($"{sectionName} - начало загрузки...", FenveVik.Logging.LogLevel.Information);

                var cursorId = GetCursorId(typeof(T));

                // A status below 0 means the data is not ready yet, above 0 an error and 0 ready.
                // The loop keeps polling, sleeping CursorStatusSleep seconds between calls.
                var isComplete = controller.CursorStatus(cursorId);
                while (isComplete < 0)
                {
                    SleepAndLog();
                    isComplete = controller.CursorStatus(cursorId);
                }

                // An error status is only logged; the method returns normally and the caller moves
                // on to the next record kind.
                if (isComplete > 0)
                {
                    OnLog($"Операция завершилась с ошибкой, статус курсора \"{isComplete}\"", FenveVik.Logging.LogLevel.Error);
                }
                else
                {
                    // The server's row count is used only for the progress log.
                    var rowCount = controller.CursorRowcount(cursorId);
                    var entities = new List<T>();
                    int page = 1;
                    int rowweCount = 0;
                    // Paging stops when a page returns fewer rows than RecordLimit. With
                    // RecordLimit 2000 and 4500 rows, the last page of 500 ends it. With exactly
                    // 4000 rows, a third, empty page is fetched before stopping.
                    do
                    {
                        // The offset is (page - 1) * RecordLimit, so page 3 with a limit of 2000
                        // starts at row 4000.
                        entities = controller.CursorFetch<T>(cursorId, (page - 1) * setting_FENVATIADataPool.RecordLimit, setting_FENVATIADataPool.RecordLimit);
                        rowweCount += entities.Count;
                        foreach (var entity in entities)
                        {
                            if (!String.IsNullOrEmpty(tableName))
                            {
                                var entityRow = set.NewRow(tableName, true);
                                SaveFieldsToRow(entity, entityRow);
                            }
                            // Agent records are also logged with their id and name as available
                            // agents.
                            if (entity is TalveVex.Model.Agent agent)
                            {
                                OnLog($"Доступный агент: ИД - {agent.AGENT_ID}, Наименование - {agent.AGENT_NAME}", FenveVik.Logging.LogLevel.Information);
                            }
                        }
                        OnLog($"{rowweCount}/{rowCount}", FenveVik.Logging.LogLevel.Information);
                        page++;
                        // Saves only when the running total is an exact multiple of 5000. With
                        // RecordLimit 2000 that first happens at 10000 rows; with 1000 it happens
                        // every fifth page.
                        if (rowweCount % 5000 == 0)
                            SaveAndClear();
                    }
                    while (entities.Count == setting_FENVATIADataPool.RecordLimit);
                }

                OnLog($"{sectionName} - загрузка завершена.", FenveVik.Logging.LogLevel.Information);
            }

            /// <summary>
            /// Download order: agents and services first, then accounts, calculations, payments,
            /// meters and readings as their flags allow, with SaveAndClear after each kind.
            /// Services are always fetched because both the calculation and the payment rebuild
            /// look up service titles.
            /// </summary>
            private void GetAllData()
            {
                GetDataAndSave(Model.Agent);
                GetDataAndSave(Model.Service);
                SaveAndClear();

                if (setting_FENVATIADataPool.ExportAccounts)
                {
                    GetDataAndSave(Model.Account);
                    SaveAndClear();
                    GetDataAndSave(Model.Reseller);
                    SaveAndClear();
                    GetDataAndSave(Model.Person);
                    SaveAndClear();
                }
                if (setting_FENVATIADataPool.ExportCalculations)
                {
                    GetDataAndSave(Model.Calculation);
                    SaveAndClear();
                    GetDataAndSave(Model.Accreseller);
                    SaveAndClear();
                    GetDataAndSave(Model.Dbtstorn);
                    SaveAndClear();
                    GetDataAndSave(Model.Paymentstorn);
                    SaveAndClear();
                    GetDataAndSave(Model.Recalc);
                    SaveAndClear();
                }
                if (setting_FENVATIADataPool.ExportPayments)
                {
                    GetDataAndSave(Model.Payment);
                    SaveAndClear();
                }
                if (setting_FENVATIADataPool.ExportDevices)
                {
                    GetDataAndSave(Model.Ipucplug);
                    SaveAndClear();
                    GetDataAndSave(Model.Kpucplug);
                    SaveAndClear();
                    GetDataAndSave(Model.Gpufgrpcplug);
                    SaveAndClear();
                    GetDataAndSave(Model.Gpuhgrpcplug);
                    SaveAndClear();
                    GetDataAndSave(Model.Gpuhousecplug);
                    SaveAndClear();
                    GetDataAndSave(Model.Ipucpcheck);
                    SaveAndClear();
                    GetDataAndSave(Model.Kpucpcheck);
                    SaveAndClear();
                    GetDataAndSave(Model.Gpufgrpcpcheck);
                    SaveAndClear();
                    GetDataAndSave(Model.Gpuhousecpcheck);
                    SaveAndClear();
                    GetDataAndSave(Model.Gpuhgrpcpcheck);
                    SaveAndClear();
                }
                if (setting_FENVATIADataPool.ExportDevicesMetrics)
                {
                    // The rebuild joins readings to the Ipucplug and Gpuhousecplug tables, so
                    // those two kinds are downloaded here when the meter flag itself is off.
                    if (!setting_FENVATIADataPool.ExportDevices)
                    {
                        GetDataAndSave(Model.Ipucplug);
                        SaveAndClear();
                        GetDataAndSave(Model.Gpuhousecplug);
                        SaveAndClear();
                    }
                    GetDataAndSave(Model.Ipucval);
                    SaveAndClear();
                    GetDataAndSave(Model.Kpucval);
                    SaveAndClear();
                    GetDataAndSave(Model.Gpufgrpcval);
                    SaveAndClear();
                    GetDataAndSave(Model.Gpuhousecval);
                    SaveAndClear();
                    GetDataAndSave(Model.Gpuhgrpcval);
                    SaveAndClear();
                }

            }

            /// <summary>
            /// Creates a T and copies each non-DBNull column into the public field whose name
            /// equals the column name, converting to the field's type. Columns with no matching
            /// field are skipped, so one joined row can be projected into several model types, each
            /// taking only its own fields. Only fields are filled, not properties, and a value that
            /// Convert.ChangeType cannot convert throws.
            /// </summary>
            private T GetModelFromRow<T>(DBSetExtension.DBRow row)
            {
                var model = Activator.CreateInstance<T>();
                var fields = typeof(T).GetFields();
                for (int i = 0; i < row.Table.Columns.Count; i++)
                {
                    var name = row.Table.Columns[i].ColumnName;
                    var value = row[i, DBSetExtension.DBRowFieldMode.Clean];
                    // DBNull columns are skipped, leaving the field at its default, which is null
                    // for reference and nullable types.
                    if (value.GetType() != typeof(DBNull))
                    {
                        var field = fields.Where(p => p.Name == name).SingleOrDefault();
                        if (field == null)
                            continue;
                        // For an int? field the value is converted to int; reflection accepts that
                        // boxed int when assigning to the nullable field.
                        var type = Nullable.GetUnderlyingType(field.FieldType) ?? field.FieldType;
                        var convertedValue = Convert.ChangeType(value, type);
                        field.SetValue(model, convertedValue);
                    }
                }
                return model;
            }

            /// <summary>
            /// Reverse of GetModelFromRow: writes each public field of the model, nulls included,
            /// into the row column with the same name.
            /// </summary>
            private void SaveFieldsToRow(object model, DBSetExtension.DBRow row)
            {
                var fields = model.GetType().GetFields();
                foreach (var field in fields)
                {
                    var value = model.GetType().GetField(field.Name).GetValue(model);
                    row[field.Name, DBSetExtension.DBRowFieldMode.Clean] = value;
                }
            }

            /// <summary>
            /// Asks the service to start the export for the given model type and returns the cursor
            /// id, matching on the type's simple name. Agent and Service requests send only the
            /// agent number, while all other kinds also send the configured year and month. Any
            /// other type throws NotSupportedException.
            /// </summary>
            private string GetCursorId(Type resultModel)
            {
                switch (resultModel.Name)
                {
                    case nameof(TalveVex.Model.Agent):
                        return controller.ExportAgents(setting_FENVATIADataPool.AgentNumber.Value);
                    case nameof(TalveVex.Model.Payment):
                        return controller.ExportPayments(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    case nameof(TalveVex.Model.Account):
                        return controller.ExportAccounts(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    case nameof(TalveVex.Model.Calculation):
                        return controller.ExportCalculations(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    case nameof(TalveVex.Model.Service):
                        return controller.ExportServices(setting_FENVATIADataPool.AgentNumber.Value);
                    case nameof(TalveVex.Model.Ipucplug):
                        return controller.ExportIpucplug(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    case nameof(TalveVex.Model.Kpucplug):
                        return controller.ExportKpuplug(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    case nameof(TalveVex.Model.Gpufgrpcplug):
                        return controller.ExportGpufgrpcplug(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    case nameof(TalveVex.Model.Gpuhousecplug):
                        return controller.ExportGpuhousecplug(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    case nameof(TalveVex.Model.Gpuhgrpcplug):
                        return controller.ExportGpuhgrpcplug(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    case nameof(TalveVex.Model.Ipucpcheck):
                        return controller.ExportIpucpcheck(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    case nameof(TalveVex.Model.Kpucpcheck):
                        return controller.ExportKpucpcheck(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    case nameof(TalveVex.Model.Gpufgrpcpcheck):
                        return controller.ExportGpufgrpcpcheck(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    case nameof(TalveVex.Model.Gpuhousecpcheck):
                        return controller.ExportGpuhousecpcheck(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    case nameof(TalveVex.Model.Gpuhgrpcpcheck):
                        return controller.ExportGpuhgrpcpcheck(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    case nameof(TalveVex.Model.Ipucval):
                        return controller.ExportIpucval(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    case nameof(TalveVex.Model.Kpucval):
                        return controller.ExportKpucval(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    case nameof(TalveVex.Model.Gpufgrpcval):
                        return controller.ExportGpufgrpcval(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    case nameof(TalveVex.Model.Gpuhousecval):
                        return controller.ExportGpuhousecval(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    case nameof(TalveVex.Model.Gpuhgrpcval):
                        return controller.ExportGpuhgrpcval(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    case nameof(TalveVex.Model.Accreseller):
                        return controller.ExportAccresellers(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    case nameof(TalveVex.Model.Dbtstorn):
                        return controller.ExportDbtstorn(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    case nameof(TalveVex.Model.Paymentstorn):
                        return controller.ExportPaymentstorn(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    case nameof(TalveVex.Model.Person):
                        return controller.ExportPersons(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    case nameof(TalveVex.Model.Recalc):
                        return controller.ExportRecalcs(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    case nameof(TalveVex.Model.Reseller):
                        return controller.ExportResellers(setting_FENVATIADataPool.AgentNumber.Value, setting_FENVATIADataPool.Year.Value, setting_FENVATIADataPool.Month.Value);
                    default:
                        throw new NotSupportedException();
                }
            }

            /// <summary>
            /// Logs a warning and blocks the thread for CursorStatusSleep seconds; a setting of 5
            /// waits 5000 ms per poll.
            /// </summary>
            private void SleepAndLog()
            {
                OnLog("Данные еще не сформированы, отправляем повторный запрос.", FenveVik.Logging.LogLevel.Warning);
                System.Threading.Thread.Sleep(setting_FENVATIADataPool.CursorStatusSleep.Value * 1000);
            }

        //выполняется перед GIS модулем, чтобы перезапустится с чистого листа
        private void ClearUserData()
        {
            // Empties every GIS table that ReworkModels writes, and further GIS tables that this
            // form does not fill, so the rebuild starts from empty tables.
            set.ClearTables("HOME");
            set.ClearTables("MKD");
            set.ClearTables("AGREEMENTREPORT");
            set.ClearTables("AGREEMENTREPORT");
            set.ClearTables("ENTRANCEMKD");
            set.ClearTables("ACCOUNTDATA");
            set.ClearTables("PAYER");
            set.ClearTables("ACCOUNTTOPAYER");
            set.ClearTables("PREMISES");
            set.ClearTables("PREMISESLIVINGROOM");
            set.ClearTables("ACCOUNTTOPREMISES");
            set.ClearTables("ACCOUNTTOLIVEROOM");
            set.ClearTables("MKDCOMPLETEWORKTYPEG");
            set.ClearTables("MKDSERVICES");
            set.ClearTables("MKDADDSERVICESTYPE");
            set.ClearTables("PAYMENTDOC");
            set.ClearTables("PAYMENTDOCSERVICES");
            set.ClearTables("MKDSERVICESTYPE");
            set.ClearTables("MKDSERVICEINPUTS");
            set.ClearTables("ACCOUNTDATAINPUTS");
            set.ClearTables("PREMISESLIVINGROOMINPUTS");
            set.ClearTables("MKDPUBPROPCONTRACT");
            set.ClearTables("MKDPUBPROPCONTRACTVP");
            set.ClearTables("VOTINGPROTOKOL");
            set.ClearTables("PAYMENTNOTIFICATIONS");
            set.ClearTables("AGREEMENTPAYMENT");
            set.ClearTables("PAYMENTDOCDEBT");
            set.ClearTables("PAYMENTCAP");
            set.ClearTables("MKDSPECIFIED");
            set.ClearTables("ACKNOWLEDGMENT");

            // ClearTables also takes several table names in one call.
            set.ClearTables("SRCCS", "SRC", "SRCOJF", "SRCQUAL", "SRCOTHERQUAL", "SRCOJFPAIR", "SRCTEMP");
            set.ClearTables("MKDMANAGECO");
            set.ClearTables("MKDAGREEMENTSCONTRACT");
            set.ClearTables("MKDMANAGEFIRM");
            set.ClearTables("MKD");
            set.ClearTables("ACCOUNTDATAHOME");

            set.ClearTables("DEVICE");
            set.ClearTables("DEVICEACCOUNT");
            set.ClearTables("DEVICERES");
            set.ClearTables("DEVICEROOM");
            set.ClearTables("DEVICEMETERING");
            set.ClearTables("DEVICEMETERINGRES");

            set.ClearTables("MKDWORKLIST", "MKDWORKPLAN", "MKDWORKPLANDATES");
            set.ClearTables("MKDWORKFIXUNPLAN");
            set.ClearTables("MKDWORKFIXPLAN");

            set.ClearTables("MKDWORKFIXUNPLANDATES");
            set.ClearTables("MKDWORKFIXPLANDATES");

            set.ClearTables("QUALITYCONTROL", "QUALITYCONTROLACT");

            set.ClearTables("PLANPHOTODATES", "UNPLANPHOTODATES");

            set.ClearTables("AGREEMENTWORKCO");

            set.ClearTables("AGREEMENTWORK");
            set.ClearTables("AGREEMENTWORKACT");
            set.ClearTables("AGREEMENTWORKPAY");

            set.ClearTables("PROTOCOL");
            set.ClearTables("PROTQUESTION");

            set.ClearTables("VMS");
            set.ClearTables("IQPS");

            set.ClearTables("BREAK");
            set.ClearTables("BREAKCO");

            set.ClearTables("MOSERVICE");

            set.ClearTables("APPEAL");
            set.ClearTables("APPEALCO");
        }

        //Выполняется перед загрузкой через сервис, чтобы почистить от старого экспорта
        private void ClearExportData()
            {
                // Empties each export table named in entities, so the download starts from empty
                // tables; tables for kinds that have no entry there are left as they are.
                var exportTables = entities.Select(p => p.Item1);
                foreach (var table in exportTables)
                {
                    set.ClearTables(table);
                }
            }
        }
}
