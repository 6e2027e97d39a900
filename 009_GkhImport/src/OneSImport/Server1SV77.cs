/*
 * Imports data from a 1C:Enterprise 7.7 database over COM into DBSet tables: buildings with
 * entrances and premises, personal accounts with payers, apartment meters, and monthly payment
 * documents with per-service charges and payment splits. Connect must run first, because every
 * loader reaches 1C only through the server1sV77 object it creates. Each loader walks a 1C catalog
 * with ВыбратьЭлементы/ПолучитьЭлемент, skips groups and items marked for deletion, maps fields
 * onto rows from GetRowOrNew or NewRow, and calls Save once at the end. Accurals relies on global
 * functions of the 1C configuration to build accrual, subsidy and penalty tables, then turns them
 * into PAYMENTDOC rows. The static InvokeMethod/InvokeMember helpers call COM members by
 * reflection, share one trace of call names, and dump it to a file when a call fails.
 */
using DBSetExtension;
using GkhImport.ImportCore;
using GkhImport.OneSImport.ClassModel;
using FenveVik;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

//Спр = Справочник

namespace OneSImport
{
    /// <summary>
    /// The class holds one COM session per instance, opened in Connect and released in Dispose; it
    /// is marked Obsolete, so any use of it raises a compiler warning.
    /// </summary>
    [Obsolete]
    class Server1SV77 : Server1S, IDisposable
    {
        /// <summary>
        /// The 1C application COM object created in Connect; every catalog, document, expression
        /// and global-function call goes through it, so no other method works until Connect has
        /// succeeded.
        /// </summary>
        private object server1sV77;
        /// <summary>
        /// Type resolved from the V77.Application ProgID; it is null when that COM server is not
        /// registered, and Connect stops there.
        /// </summary>
        private Type comConnectorType;
        /// <summary>
        /// Result of the Metadata member, read right after a successful Initialize; a null value
        /// ends Connect with exceptionMessage.
        /// </summary>
        private object metaData1S;
        /// <summary>
        /// Text thrown when Metadata comes back null; it points the user to access rights in the 1C
        /// configurator.
        /// </summary>
        private const string exceptionMessage = @"Нет возможности получить доступ к объекту метаданных. 
        Возможно пользователю не хвататет прав на совершение чтения/записи метаданных. 
        Войдите в систему под пользователем с правами высшего приоритета
        , либо укажите в конфигураторе 1С для выбранного пользователя ""Не проверять права доступа""";

        /// <summary>
        /// Returns a new empty argument array on every read, used for COM calls that take no
        /// arguments.
        /// </summary>
        private static object[] EmptyObjectParams => new object[0];

        // Имя глобальной функции получения способа начисления КУЛС - СпособНачисленияКУЛС или СпособНачислКУЛС
        private string MethodOfCalculationKULS = string.Empty;

        /// <summary>
        /// Does nothing; the COM session is started only by Connect.
        /// </summary>
        public Server1SV77()
        {
        }

        /// <summary>
        /// Checks run in a fixed order before anything is created: the ProgID must resolve, and the
        /// path must be non-empty and an existing directory, so a bad path fails without starting
        /// 1C.
        /// </summary>
        public override void Connect(string userName, string password, string dataBasePath)
        {
            comConnectorType = Type.GetTypeFromProgID("V77.Application");

            if (comConnectorType == null)
            {
                throw new Exception("Ошибка создания объекта 1С версии 7.7");
            }

            if (string.IsNullOrEmpty(dataBasePath))
            {
                throw new Exception(@"Ошибка подключения ""Не указан путь к конфигурации""");
            }

            if (!Directory.Exists(dataBasePath))
            {
                throw new Exception(@"Ошибка подключения ""Не удалось распознать путь к конфигурации""");
            }

            // An empty or null user name falls back to "user" and the substitution is logged; the
            // password is passed as given, even when empty.
            if (string.IsNullOrEmpty(userName))
            {
                userName = "user";
                Logs.WriteLogInfo($"Имя пользователя не указано, установлено значение по умолчанию \"{userName}\"");
            }

            server1sV77 = Activator.CreateInstance(comConnectorType);
            // Connection string in 1C command-line form: /D database directory, /N user, /P
            // password. Example: directory D:\Db, user "user", empty password gives "/DD:\Db
            // /Nuser /P".
            connectionString = $"/D{dataBasePath} /N{userName} /P{password}";

            // The RMTrade result is the first Initialize argument, so it has to be fetched before
            // the connection attempt.
            rmTrade = server1sV77.CallMethod("RMTrade");
            // Initialize returns a boolean; false means the base could not be opened with these
            // credentials and is reported as a bare connection error.
            var connectionResult = (bool)server1sV77.CallMethod("Initialize", rmTrade, connectionString, noSplashScreen);

            if (!connectionResult)
            {
                throw new Exception(@"Ошибка подключения");
            }

            try
            {
                // Any failure reading Metadata is rethrown with the original message and inner
                // exception folded into one text.
                metaData1S = server1sV77.CallMember<object>("Metadata");
            }
            catch (Exception e)
            {
                throw new Exception($"Ошибка получения метаданных{Environment.NewLine}{e.Message}{Environment.NewLine}{e.InnerException}");
            }

            if (metaData1S == null) throw new Exception(exceptionMessage);
        }

        /// <summary>
        /// Reads the ЛицевыеСчета catalog and writes ACCOUNTDATA, PAYER, ACCOUNTTOPAYER and
        /// ACCOUNTDATAHOME rows. The building is reached through the account's Адрес element and
        /// its Владелец, and HOME rows are keyed on GetFullAddress, the same key LoadHomeData uses
        /// for a building.
        /// </summary>
        internal void LoadPersonalAccountsData()
        {
            var db = Global.CreateDBSet();
            var cl_ReferenceLC = server1sV77.CreateAggregateObject(Aggregate.Reference, //Справочник
                "ЛицевыеСчета");

            cl_ReferenceLC.CallMethod("ВыбратьЭлементы");
            int count = 0;

            while (cl_ReferenceLC.CallMethodBool("ПолучитьЭлемент"))
            {
                // Groups and deletion-marked items are skipped before any row is touched, so they
                // get no HOME, ACCOUNTDATA or PAYER entries.
                if (cl_ReferenceLC.CallMethodBool("ЭтоГруппа") || cl_ReferenceLC.CallMethodBool("ПометкаУдаления")) continue;

                // Адрес is the apartment element: its Наименование feeds GetApartmentsNumber,
                // while its Владелец is the building element that supplies FIAS and the full
                // address.
                var zd = cl_ReferenceLC.CallMember<object>("Адрес");
                var zdownerforaddress = zd.CallMember<object>("Владелец");
                var kv = zd.CallMember<string>("Наименование");
                var fias = GetFIAS(zdownerforaddress);
                var apartamentsNumber = GetApartmentsNumber(kv);
                var fullAddress = GetFullAddress(zdownerforaddress);

                // HOME is looked up by the full address string and MKD by the resulting HOME_ID,
                // so the MKD row follows whatever HOME row this address maps to.
                var hm = db.GetRowOrNew("HOME", "HOME_ADDRESS", fullAddress);
                var mkd = db.GetRowOrNew("MKD", "HOME_ID", hm["HOME_ID"]);
                var mkdId = mkd["MKD_ID"];

                // ACCOUNTDATA is keyed on the 1C account Код, not on its name.
                var accData = db.GetRowOrNew("ACCOUNTDATA", "ACCOUNTDATA_NUMBER", cl_ReferenceLC.CallMember<string>("Код"));
                accData["ACCOUNTDATA_CREATIONDATE"] = cl_ReferenceLC.CallMember<DateTime>("ДатаОткр");
                //Разбиение ФИО
                var fio = cl_ReferenceLC.CallMember<string>("Наименование");
                // Drops every parenthesized part together with an optional preceding space, then
                // splits on single spaces and takes last, first and second name by position.
                // Example: "A B C (x)" becomes "A B C" and gives A, B, C; "A B" leaves the second
                // name empty; a double space yields an empty part that shifts the later names.
                var noBrackets = System.Text.RegularExpressions.Regex.Replace(fio, @" ?\(.*?\)", string.Empty);
                var separator = ' ';
                var fiosplit = noBrackets.Split(separator).ToList();
                string lastname = "";
                if (fiosplit.Count > 0) lastname = fiosplit[0];
                string firstname = "";
                if (fiosplit.Count > 1) firstname = fiosplit[1];
                string secondname = "";
                if (fiosplit.Count > 2) secondname = fiosplit[2];

                // A new PAYER row is created for each account processed, with PAYER_ISRENTOR fixed
                // to "Нет".
                var pay = db.NewRow("PAYER", true);
                pay["PAYER_LASTNAME"] = lastname;
                pay["PAYER_FIRSTNAME"] = firstname;
                pay["PAYER_SECONDNAME"] = secondname;
                pay["PAYER_ISRENTOR"] = "Нет";

                accData["ACCOUNTDATA_TOTALSQUARE"] = cl_ReferenceLC.CallMember<double>("ОбщаяПл");
                accData["ACCOUNTDATA_LIVESQUARE"] = cl_ReferenceLC.CallMember<double>("ЖилаяПл");
                accData["ACCOUNTDATA_FIAS"] = fias;

                // The link rows copy the ID columns of accData and pay, so both must exist before
                // these rows are built.
                var accountTOPayer = db.NewRow("ACCOUNTTOPAYER", true);
                accountTOPayer["ACCOUNTDATA_ID"] = accData["ACCOUNTDATA_ID"];
                accountTOPayer["PAYER_ID"] = pay["PAYER_ID"];

                var acch = db.NewRow("ACCOUNTDATAHOME", true);

                acch["ACCOUNTDATA_ID"] = accData["ACCOUNTDATA_ID"];
                acch["ACCOUNTDATAHOME_PREMISENUM"] = apartamentsNumber;

                count++;

                // Progress is logged after every 50 accounts; skipped groups and deleted items are
                // not counted.
                if (count % 50 == 0)
                {
                    Logs.WriteLogInfo($"Обработано записей {count}");
                }
            }
            // Save is reached only after the whole loop; an exception inside it leaves the method
            // before anything from this run is saved.
            db.Save();
        }

        /// <summary>
        /// A null FIAS value becomes an empty string; any other value is trimmed of surrounding
        /// spaces.
        /// </summary>
        private static string GetFIAS(object addressRow)
        {
            return addressRow.CallMember<string>("ФИАС")?.Trim() ?? string.Empty;
        }

        /// <summary>
        /// Reads the ЖилыеЗдания catalog and, for each building, fills HOME and MKD, adds an
        /// ENTRANCEMKD row per entrance and a PREMISES row per apartment. The Подъезды and
        /// ЖилыеПомещения objects are created once and re-filtered to the current building on each
        /// pass.
        /// </summary>
        internal void LoadHomeData()
        {
            var db = Global.CreateDBSet();
            // Three catalog objects are created once; the two subordinate ones are narrowed to the
            // current building with ИспользоватьВладельца inside the loop.
            var хзд = server1sV77.CreateAggregateObject(Aggregate.Reference, "ЖилыеЗдания"); //Справочник
            var подъезды = server1sV77.CreateAggregateObject(Aggregate.Reference, "Подъезды"); //Справочник
            var помещения = server1sV77.CreateAggregateObject(Aggregate.Reference, "ЖилыеПомещения"); //Справочник
            хзд.CallMethod("ВыбратьЭлементы", 0);
            int count = 0;
            while (хзд.CallMethodBool("ПолучитьЭлемент"))
            {
                if (хзд.CallMethodBool("ЭтоГруппа") || хзд.CallMethodBool("ПометкаУдаления")) continue;

                // The same GetFullAddress key is used in LoadPersonalAccountsData, so a building
                // and its accounts resolve to the same HOME_ADDRESS value.
                var fullAddress = GetFullAddress(хзд);
                var fias = GetFIAS(хзд);

                var hm = db.GetRowOrNew("HOME", "HOME_ADDRESS", fullAddress);
                hm["HOME_FIAS"] = fias;
                var mkd = db.GetRowOrNew("MKD", "HOME_ID", hm["HOME_ID"]);
                var mkdId = mkd["MKD_ID"];

                // Raw COM values are stored as returned; both the maximum and minimum floor counts
                // receive the same Этажей value.
                mkd["MKD_YEARBUILD"] = хзд.CallMember<object>("ГодПостройки");
                mkd["MKD_NUMFLOORMX"] = хзд.CallMember<object>("Этажей");
                mkd["MKD_NUMFLOORMN"] = хзд.CallMember<object>("Этажей");
                mkd["MKD_NUMENTRAN"] = хзд.CallMember<object>("Подъездов");
                mkd["MKD_SHOME"] = хзд.CallMember<object>("ОбщаяПлощадьЖзд");
                mkd["MKD_IZNOS"] = хзд.CallMember<object>("ПроцентИзноса");

                #region загрузка ENTRANCE - подьезды

                // The owner filter has to be set before ВыбратьЭлементы, so the selection returns
                // only entrances of the current building.
                подъезды.CallMethod("ИспользоватьВладельца", хзд);
                подъезды.CallMethod("ВыбратьЭлементы", 0);
                // i counts only entrances that pass the group and deletion check and becomes the
                // number when Код is empty. Example: codes "", "" and "5" give numbers 1, 2 and
                // "5".
                int i = 1;

                while (подъезды.CallMethodBool("ПолучитьЭлемент"))
                {

                    if (подъезды.CallMethodBool("ЭтоГруппа") || подъезды.CallMethodBool("ПометкаУдаления")) continue;

                    DBRow po = db.NewRow("ENTRANCEMKD", true);

                    po["MKD_ID"] = mkdId;
                    var podyezdyNumber = подъезды.CallMember<string>("Код");
                    if (string.IsNullOrEmpty(podyezdyNumber))
                    {
                        po["ENTRANCEMKD_NUM"] = i;
                    }
                    else
                    {
                        po["ENTRANCEMKD_NUM"] = podyezdyNumber;
                    }
                    var maxApartments = подъезды.CallMember<double>("ПоследняяКвартира");
                    var minApartments = подъезды.CallMember<double>("ПерваяКвартира");
                    var apartmentsOnFloor = подъезды.CallMember<double>("КвартирНаЭтаже");
                    // Storey count is derived from the apartment range: (last − first + 1) /
                    // apartments per floor. Example: apartments 1 to 36 with 4 per floor give 36 /
                    // 4 = 9; the double is stored unrounded, so 1 to 30 with 4 per floor gives
                    // 7.5.
                    po["ENTRANCEMKD_STOREYCOUNT"] = (подъезды.CallMember<double>("ПоследняяКвартира") - подъезды.CallMember<double>("ПерваяКвартира") + 1) / подъезды.CallMember<double>("КвартирНаЭтаже");
                    // Entrances get a fixed creation date rather than one read from 1C.
                    po["ENTRANCEMKD_CREATIONDATE"] = new DateTime(1900, 1, 1);
                    i++;
                }

                #endregion

                #region Загрузка резиденций

                // Premises use the same owner filter, so only apartments of the current building
                // are selected.
                помещения.CallMethod("ИспользоватьВладельца", хзд);
                помещения.CallMethod("ВыбратьЭлементы");

                while (помещения.CallMethodBool("ПолучитьЭлемент"))
                {
                    if (помещения.CallMethodBool("ЭтоГруппа") || помещения.CallMethodBool("ПометкаУдаления")) continue;

                    #region createResidence

                    // PREMISES is keyed on MKD_ID together with the premise Код, so equal
                    // apartment codes in different buildings stay separate rows; ЖилаяПлощадь goes
                    // to GROSSAREA and the type ID is fixed to 1.
                    DBRow prem = db.GetRowOrNew("PREMISES", "MKD_ID", mkdId, "PREMISES_PREMISESNUM", помещения.CallMember<string>("Код"));
                    prem["PREMISES_TOTALAREA"] = помещения.CallMember<double>("ОбщаяПлощадь");
                    prem["PREMISES_GROSSAREA"] = помещения.CallMember<double>("ЖилаяПлощадь");
                    prem["PREMISESTYPE_ID"] = 1;

                    #endregion
                }

                #endregion

                // count counts buildings, not entrances or premises.
                count++;
                if (count % 50 == 0)
                {
                    Logs.WriteLogInfo($"Обработано записей {count}");
                }
            }
            db.Save();
        }



        /// <summary>
        /// Has 1C evaluate КонецРассчитанногоПериодаБИ() and converts the result with
        /// Convert.ToDateTime; ExecuteScriptAccurals uses it as the latest month it may process.
        /// </summary>
        internal DateTime _endCalculatedPeriodBookkeepingsTotal()
        {
            return Convert.ToDateTime(server1sV77.CallMethod("EvalExpr", "КонецРассчитанногоПериодаБИ()"));
        }

        /// <summary>
        /// For each open account, walks the meters owned by its apartment, scans the month's
        /// ВводПоказанийСчетчиковНаКвартиру1 documents for that apartment's readings, and writes
        /// DEVICE, DEVICERES and DEVICEACCOUNT rows. Rows are saved once after all accounts.
        /// </summary>
        internal void ExecuteScriptCounters(int Year, int Month)
        {
            var db = Global.CreateDBSet();
            // The period spans the whole month, from day 1 to DaysInMonth. Example: month 2 of a
            // leap year ends on day 29.
            DateTime beginPeriod = new DateTime(Year, Month, 1);
            DateTime endPeriod = new DateTime(Year, Month, DateTime.DaysInMonth(Year, Month));

            var hpbegpe = COMConvertDateTime(beginPeriod);
            var hpendpe = COMConvertDateTime(endPeriod);

            int count = 0;

            var cl_ReferenceLC = server1sV77.CreateAggregateObject(Aggregate.Reference, //Справочник
                "ЛицевыеСчета");

            var cl_ReferenceST = server1sV77.CreateAggregateObject(Aggregate.Reference, //Справочник
                "СчетчикиНаКвартиру");

            var cl_Zd = server1sV77.CreateAggregateObject(Aggregate.Reference, //Справочник
               "ЖилыеЗдания");
            cl_Zd.CallMethod("ВыбратьЭлементы");

            var cl_PacIndCuW = server1sV77.CreateAggregateObject(Aggregate.Document, //Документ
                "ВводПоказанийСчетчиковНаКвартиру1");

            cl_ReferenceLC.CallMethod("ВыбратьЭлементы");
            while (cl_ReferenceLC.CallMethodBool("ПолучитьЭлемент"))
            {
                if (cl_ReferenceLC.CallMethodBool("ЭтоГруппа") || cl_ReferenceLC.CallMethodBool("ПометкаУдаления")) continue;

                DateTime? dateOpen = cl_ReferenceLC.CallMember<DateTime>("ДатаОткр");
                DateTime? dateClose = cl_ReferenceLC.CallMember<DateTime>("ДатаЗакр");
                // Close dates before 1950 are treated as no close date.
                if (dateClose < new DateTime(1950, 01, 01)) dateClose = null;

                if (dateOpen == null) continue; //пропускаем не открытые счета
                // An account is skipped when its close date falls before the first day of the
                // current calendar month, taken from DateTime.Now rather than from the requested
                // period.
                if (dateClose != null) if (dateClose < new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1)) continue; //пропускаем закрытые счета

                string code = cl_ReferenceLC.CallMember<string>("Код");
                DateTime? CALCDATEOPEN = cl_ReferenceLC.CallMember<DateTime?>("ДатаОткр");
                object CALCOWNER = cl_ReferenceLC.CallMember<object>("Адрес").CallMember<object>("Владелец");
                string CALCADDRESS_NAME_KVNAME = cl_ReferenceLC.CallMember<object>("Адрес").CallMember<string>("Наименование");
                string CALCNAME = cl_ReferenceLC.CallMember<string>("Наименование");
                // The resident and registered counts come from 1C global functions, called with
                // the current account element and today's date converted through
                // COMConvertDateTime.
                int CALCPROJ = Convert.ToInt32(server1sV77.CallMethod("глПроживает",
                    cl_ReferenceLC.CallMethod("ТекущийЭлемент"), COMConvertDateTime(DateTime.Now)));
                int CALCPROP = Convert.ToInt32(server1sV77.CallMethod("глПрописано",
                    cl_ReferenceLC.CallMethod("ТекущийЭлемент"), COMConvertDateTime(DateTime.Now)));
                double CALCOBALLSQUARE = cl_ReferenceLC.CallMember<double>("ОбщаяПл");
                double CALCALLSQUARE = cl_ReferenceLC.CallMember<double>("ЖилаяПл");
                // The periodic СостояниеКВ attribute of the apartment is read for today's date,
                // and its identifier is kept as text.
                var objectCALCSOSTKV = cl_ReferenceLC.CallMember<object>("Адрес").CallMember<object>("СостояниеКВ").CallMethod(
                    "Получить", COMConvertDateTime(DateTime.Now));
                string CALCSOSTKV = objectCALCSOSTKV.CallMethod("Идентификатор").ToString();
                var objectCALCPROPCASHOWN = cl_ReferenceLC.CallMember<object>("Адрес").CallMember<object>("СобственностьП")
                    .CallMethod("Получить", COMConvertDateTime(DateTime.Now));
                object СчетчикиВидРесурса = "";
                string СчетчикНаименование = "";
                double СчетчикРазрядность = 0.0d;
                string ДатаПоследнДневногоПоказанияСтрокиТекущее = "";
                string ДатаПредыдДневногоПоказанияСтрокиТекущее = "";
                string ДневноеПредыдущееПоказаниеСтрокиТекущее = "";
                double ИтогоДСтрокиТекущее = 0.0d;

                // Meters are selected with the apartment element (the account's Адрес) as owner,
                // so only that apartment's meters are returned.
                cl_ReferenceST.CallMethod("ИспользоватьВладельца", cl_ReferenceLC.CallMember<object>("Адрес"));
                cl_ReferenceST.CallMethod("ВыбратьЭлементы");

                while (cl_ReferenceST.CallMethodBool("ПолучитьЭлемент"))
                {
                    // The document selection is restarted for every meter and the accumulators
                    // reset, so each meter's strings and total come from one full pass over the
                    // month's documents; the bounds here are .NET DateTime values.
                    cl_PacIndCuW.CallMethod("ВыбратьДокументы", beginPeriod, endPeriod);
                    ДатаПоследнДневногоПоказанияСтрокиТекущее = "";
                    ДатаПредыдДневногоПоказанияСтрокиТекущее = "";
                    ДневноеПредыдущееПоказаниеСтрокиТекущее = "";
                    ИтогоДСтрокиТекущее = 0.0d;

                    while (cl_PacIndCuW.CallMethodBool("ПолучитьДокумент"))
                    {
                        // A document is examined only when its УлицаДом name equals the account's
                        // Адрес name; its rows are then matched on the АдресКв name with both
                        // sides trimmed.
                        if (cl_PacIndCuW.CallMember<object>("УлицаДом").CallMember<string>("Наименование") == cl_ReferenceLC.CallMember<object>("Адрес").CallMember<string>("Наименование"))
                        {
                            cl_PacIndCuW.CallMethod("ВыбратьСтроки");
                            while (cl_PacIndCuW.CallMethodBool("ПолучитьСтроку"))
                            {
                                if (cl_PacIndCuW.CallMember<object>("АдресКв").CallMember<string>("Наименование").Trim() == cl_ReferenceLC.CallMember<object>("Адрес").CallMember<string>("Наименование").Trim())
                                {
                                    // Values from matching rows are joined with "; ": the first is
                                    // appended bare and later ones with the separator, e.g. "a"
                                    // and then "a; b"; ИтогоД is summed as a number.
                                    if (ДатаПредыдДневногоПоказанияСтрокиТекущее == "") ДатаПредыдДневногоПоказанияСтрокиТекущее += cl_PacIndCuW.CallMember<string>("ДатаПоказаний").Trim();
                                    else ДатаПредыдДневногоПоказанияСтрокиТекущее += "; " + cl_PacIndCuW.CallMember<string>("ДатаПоказаний").Trim();

                                    if (ДневноеПредыдущееПоказаниеСтрокиТекущее == "") ДневноеПредыдущееПоказаниеСтрокиТекущее += cl_PacIndCuW.CallMember<string>("ДневноеПредыдущее");
                                    else ДневноеПредыдущееПоказаниеСтрокиТекущее += "; " + cl_PacIndCuW.CallMember<string>("ДневноеПредыдущее");

                                    if (ДатаПоследнДневногоПоказанияСтрокиТекущее == "") ДатаПоследнДневногоПоказанияСтрокиТекущее += cl_PacIndCuW.CallMember<string>("ДневноеПоказание");
                                    else ДатаПоследнДневногоПоказанияСтрокиТекущее += "; " + cl_PacIndCuW.CallMember<string>("ДневноеПредыдущее");

                                    ИтогоДСтрокиТекущее += cl_PacIndCuW.CallMember<double>("ИтогоД");
                                }
                            }
                        }
                    }
                    // Meter attributes are read after the document scan, from the meter element
                    // still current in cl_ReferenceST.
                    СчетчикиВидРесурса = cl_ReferenceST.CallMember<object>("ВидУслуги");
                    СчетчикНаименование = cl_ReferenceST.CallMember<string>("Наименование");
                    СчетчикРазрядность = cl_ReferenceST.CallMember<double>("Разрядность");

                    #region Адаптация загрузки счетчиков к ГИС

                    // DEVICE is matched on mark and model, both set to the meter name, and on the
                    // apartment's address, so each apartment's meter keeps its own DEVICE row.
                    DBRow rowDevice = db.GetRowOrNew("DEVICE",
                        "DEVICE_MARK", СчетчикНаименование,
                        "DEVICE_MODEL", СчетчикНаименование,
                        "DEVICE_FIAS", "NE_FIAS_" + CALCADDRESS_NAME_KVNAME);

                    // Every device is typed as a common apartment meter.
                    rowDevice["DEVICE_TYPE"] = "Общий (квартирный)"; //Общий (квартирный)	
                    // Дата установки ПУ/Дата опломбирования/Дата последней поверки/Дата ввода в эксплуатацию = 01.07.2016, если ранее 01.07.2016
                    var date = new DateTime(2016, 07, 01);
                    // A null CALCDATEOPEN makes this comparison false, so such accounts take the
                    // fixed-date branch.
                    if (date < CALCDATEOPEN)
                    {
                        rowDevice["DEVICE_DATESEAL"] = CALCDATEOPEN;
                        rowDevice["DEVICE_DATEINSTALL"] = CALCDATEOPEN;
                        rowDevice["DEVICE_DATESTART"] = CALCDATEOPEN;
                        rowDevice["DEVICE_DATELASTCHECK"] = CALCDATEOPEN;
                    }
                    else
                    {
                        rowDevice["DEVICE_DATESEAL"] = date;
                        rowDevice["DEVICE_DATEINSTALL"] = date;
                        rowDevice["DEVICE_DATESTART"] = date;
                        rowDevice["DEVICE_DATELASTCHECK"] = date;
                    }

                    rowDevice["DEVICE_CHECKINTERVAL"] = "6"; //Межповерочный интервал (в месяцах)
                    rowDevice["DEVICE_FIAS"] = "NE_FIAS_" + CALCADDRESS_NAME_KVNAME; //Адрес по ФИАС = NE_FIAS_+ <наименование квартиры по учетной системе>



                    // One DEVICERES row per DEVICE_ID; the resource name and T1 are constants
                    // here.
                    DBRow rowDevicesRes = db.GetRowOrNew("DEVICERES",
                        "DEVICE_ID", rowDevice["DEVICE_ID"]);
                    rowDevicesRes["DEVICERES_RES"] = "Электрическая энергия";
                    rowDevicesRes["DEVICERES_T1"] = 0;


                    // счет счетчика
                    DBRow rowDeviceAccount = db.NewRow("DEVICEACCOUNT", true);
                    // A DEVICEACCOUNT row is added for each meter on each pass, linking the device
                    // ID to the account code.
                    rowDeviceAccount["DEVICE_ID"] = rowDevice["DEVICE_ID"];
                    rowDeviceAccount["DEVICEACCOUNT_NUMBER"] = code; //ЖКУ код привязанного лицевого счета

                    #endregion
                }
                // count counts accounts, including those with no meters.
                count++;

                if (count % 50 == 0)
                {
                    Logs.WriteLogInfo($"Обработано записей {count}");
                }
            }

            db.Save();
        }

        /// <summary>
        /// Checks that bookkeeping totals are calculated for the month, then calls Accurals for
        /// each open, non-group, non-deleted account with the period bounds already converted to 1C
        /// dates.
        /// </summary>
        internal void ExecuteScriptAccurals(int Year, int Month)
        {
            DateTime beginPeriod = new DateTime(Year, Month, 1);
            DateTime endPeriod = new DateTime(Year, Month, DateTime.DaysInMonth(Year, Month));

            var end = endPeriod;
            // If the last day of the requested month is later than the 1C calculated end date, the
            // method throws before touching any account.
            if (end > _endCalculatedPeriodBookkeepingsTotal())
            {
                throw new Exception("На указанный период не рассчитаны бухгалтерские итоги");
            }

            // Both period bounds are converted to 1C dates once here and reused for every account.
            var hpbegpe = COMConvertDateTime(beginPeriod);
            var hpendpe = COMConvertDateTime(endPeriod);

            var cl_ReferenceLС = server1sV77.CreateAggregateObject(Aggregate.Reference, "ЛицевыеСчета");
            cl_ReferenceLС.CallMethod("ВыбратьЭлементы");
            var cl_Zd = server1sV77.CreateAggregateObject(Aggregate.Reference, "ЖилыеЗдания");
            cl_Zd.CallMethod("ВыбратьЭлементы");

            int count = 0;
            while (cl_ReferenceLС.CallMethodBool("ПолучитьЭлемент"))
            {
                if (cl_ReferenceLС.CallMethodBool("ЭтоГруппа"))
                {
                    continue;
                }
                if (cl_ReferenceLС.CallMethodBool("ПометкаУдаления"))
                {
                    continue;
                }

                DateTime? dateOpen = cl_ReferenceLС.CallMember<DateTime>("ДатаОткр");
                DateTime? dateClose = cl_ReferenceLС.CallMember<DateTime>("ДатаЗакр");
                if (dateClose < new DateTime(1950, 01, 01)) dateClose = null;

                if (dateOpen == null) continue; //пропускаем не открытые счета
                // Same rule as in ExecuteScriptCounters: accounts closed before the start of the
                // current calendar month are skipped.
                if (dateClose != null) if (dateClose < new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1)) continue; //пропускаем закрытые счета

                var currentElement = cl_ReferenceLС.CallMethod("ТекущийЭлемент");

                var number = currentElement.CallMember<string>("Наименование").Trim();


                // Each account gets its own Accurals call, which builds and saves its own DBSet.
                Accurals(currentElement, hpbegpe, hpendpe);
                count++;

                if (count % 50 == 0)
                {
                    Logs.WriteLogInfo($"Обработано записей {count}");
                }
            }
        }

        /// <summary>
        /// Builds a 1C date by evaluating a Дата('dd.MM.yy') expression; the dots are literal in a
        /// .NET custom format, so culture does not change them. Example: day 5 of month 3 gives
        /// Дата('05.03.yy') with a two-digit year.
        /// </summary>
        private object COMConvertDateTime(DateTime dateTime)
        {
            return server1sV77.CallMethod("EvalExpr", "Дата('" + dateTime.ToString("dd.MM.yy") + "')");
        }


        /// <summary>
        /// Builds the monthly payment document for one account. It puts the account into a 1C value
        /// list, has 1C global functions fill the accrual, payment/subsidy and penalty tables,
        /// reads the opening balance and payments, then writes one PAYMENTDOC with a
        /// PAYMENTDOCSERVICES row per service and, when payments exist, a PAYMENTNOTIFICATIONS row
        /// with per-service ACKNOWLEDGMENT splits. Everything is saved together at the end.
        /// </summary>
        private void Accurals(object Спр, object НачПериода, object КонПериода)
        {
            string ЛСНаименование = Спр.CallMember<string>("Наименование").Trim();
            var dbSet = Global.CreateDBSet(); //будем собирать показания, начисление в памяти, чтобы запись не была медленной
            int ColVLGot;

            // Вспомогательные коллекции
            var СписокГрупп = server1sV77.CreateAggregateObject(Aggregate.ValueList);  //Список значений
            var СписокЛС = server1sV77.CreateAggregateObject(Aggregate.ValueList);  //Список значений
            var ПараметрыРасч = server1sV77.CreateAggregateObject(Aggregate.BookkeepingTotals);   //Аналитика бухгалтерских итогов
            var cl_Prog = server1sV77.CreateAggregateObject(Aggregate.Reference, "Проживающие");    //Справочник
            var cl_RefKatLg = server1sV77.CreateAggregateObject(Aggregate.Reference, "КатегорииЛьготников");    //Справочник

            //Создадим список из текущей записи
            СписокЛС.CallMethod("УдалитьВсе");
            // Only a non-group element is accepted into СписокЛС; a group element throws.
            var ТекущийЭлемент = Спр.CallMethod("ТекущийЭлемент");
            if (!ТекущийЭлемент.CallMethodBool("ЭтоГруппа"))
            {
                СписокЛС.CallMethod("ДобавитьЗначение", ТекущийЭлемент);
            }
            else
            {
                throw new Exception("Не верно задан элемент для просмотра");
            }

            // 1C value lists are 1-based; each entry is rewritten with the glКодСобств code as its
            // presentation. With one account the loop runs once.
            for (int counter = 1; counter <= Convert.ToInt32(СписокЛС.CallMethod("РазмерСписка")); counter++)
            {
                var ЭлементСписка = СписокЛС.CallMethod("ПолучитьЗначение", counter);
                var КодСобств = server1sV77.CallMethod("глКодСобств", ЭлементСписка).ToString();
                СписокЛС.CallMethod("УстановитьЗначение", counter, ЭлементСписка, КодСобств);
            }

            // ТабОтборЛС receives one account's rows from the full accrual table; money columns
            // are numeric with length 10 and 2 decimals.
            var ТабОтборЛС = server1sV77.CreateAggregateObject(Aggregate.ValueTable);    //Таблица значений
            ТабОтборЛС.CallMethod("Очистить");
            ТабОтборЛС.CallMethod("НоваяКолонка", "ЛС", "Справочник.ЛицевыеСчета");
            ТабОтборЛС.CallMethod("НоваяКолонка", "ВидУсл", "Справочник.ВидыНачислений");
            ТабОтборЛС.CallMethod("НоваяКолонка", "ТарифОсн", "Число", 10, 2);
            ТабОтборЛС.CallMethod("НоваяКолонка", "ТарифИзл", "Число", 10, 2);
            ТабОтборЛС.CallMethod("НоваяКолонка", "ТарифИзлЧЕ", "Число", 10, 2);
            ТабОтборЛС.CallMethod("НоваяКолонка", "Начислено", "Число", 10, 2);
            ТабОтборЛС.CallMethod("НоваяКолонка", "Льготы", "Число", 10, 2);
            ТабОтборЛС.CallMethod("НоваяКолонка", "Отключения", "Число", 10, 2);
            ТабОтборЛС.CallMethod("НоваяКолонка", "Доначисления", "Число", 10, 2);
            ТабОтборЛС.CallMethod("НоваяКолонка", "Сумма", "Число", 10, 2);

            // Full accrual table for all accounts in СписокЛС, filled by глТаблицаНачисленийЛС
            // below.
            var ТаблицаНачисленийПоУслугам = server1sV77.CreateAggregateObject(Aggregate.ValueTable);    //Таблица значений
            ТаблицаНачисленийПоУслугам.CallMethod("Очистить");
            ТаблицаНачисленийПоУслугам.CallMethod("НоваяКолонка", "ЛС", "Справочник.ЛицевыеСчета");
            ТаблицаНачисленийПоУслугам.CallMethod("НоваяКолонка", "ЛСкод", "Число");
            ТаблицаНачисленийПоУслугам.CallMethod("НоваяКолонка", "ВидУсл", "Справочник.ВидыНачислений");
            ТаблицаНачисленийПоУслугам.CallMethod("НоваяКолонка", "ВидУслКод", "Число");
            ТаблицаНачисленийПоУслугам.CallMethod("НоваяКолонка", "ТарифОсн", "Число", 10, 2);
            ТаблицаНачисленийПоУслугам.CallMethod("НоваяКолонка", "ТарифИзл", "Число", 10, 2);
            ТаблицаНачисленийПоУслугам.CallMethod("НоваяКолонка", "ТарифИзлЧЕ", "Число", 10, 2);
            ТаблицаНачисленийПоУслугам.CallMethod("НоваяКолонка", "Начислено", "Число", 10, 2);
            ТаблицаНачисленийПоУслугам.CallMethod("НоваяКолонка", "Льготы", "Число", 10, 2);
            ТаблицаНачисленийПоУслугам.CallMethod("НоваяКолонка", "Отключения", "Число", 10, 2);
            ТаблицаНачисленийПоУслугам.CallMethod("НоваяКолонка", "Доначисления", "Число", 10, 2);
            ТаблицаНачисленийПоУслугам.CallMethod("НоваяКолонка", "Сумма", "Число", 10, 2);

            var ТабОплатаСубсидии = server1sV77.CreateAggregateObject(Aggregate.ValueTable);    //Таблица значений
            ТабОплатаСубсидии.CallMethod("Очистить");
            var TabPeni = server1sV77.CreateAggregateObject(Aggregate.ValueTable);
            var СписокУслуг = server1sV77.CreateAggregateObject(Aggregate.ValueList);  //Список значений
            СписокУслуг.CallMethod("УдалитьВсе");

            var СпрВладелец = Спр.CallMember<object>("Адрес").CallMember<object>("Владелец");
            // Order matters: the service list is built for the period, converted, used to form the
            // building's tariffs, and that same list then drives the accrual table; the
            // payment/subsidy and penalty tables are filled after it.
            СписокУслуг = server1sV77.CallMethod("глСформироватьСписокНачисленийНаЖилье", НачПериода, КонПериода, СписокГрупп, СписокЛС, ПараметрыРасч);
            СписокУслуг = server1sV77.CallMethod("глПреобразоватьСписокУслуг", СписокУслуг);
            server1sV77.CallMethodBool("глСформироватьТарифыДома", НачПериода, СпрВладелец, СписокУслуг);

            //Сформируем начисления по услугам.
            server1sV77.CallMethod("глТаблицаНачисленийЛС", НачПериода, КонПериода, СписокЛС, СписокУслуг, ТаблицаНачисленийПоУслугам);
            server1sV77.CallMethod("глСформироватьОплСубсНС", СписокЛС, НачПериода, КонПериода, ТабОплатаСубсидии);
            server1sV77.CallMethod("глРасчетПени", СписокЛС, НачПериода, КонПериода, TabPeni);

            //Есть ЛС
            for (int counter2 = 1; counter2 <= Convert.ToInt32(СписокЛС.CallMethod("РазмерСписка")); ++counter2)
            {
                var cl_СчСписка = СписокЛС.CallMethod("ПолучитьЗначение", counter2);
                // Rows from the previous account are removed so ТабОтборЛС holds only the current
                // account's services.
                ТабОтборЛС.CallMethod("УдалитьСтроки"); //Таблица значений
                ColVLGot = 0;

                var Код = cl_СчСписка.CallMember<object>("Код");
                var Наименование = cl_СчСписка.CallMember<string>("Наименование").Trim();
                var СпрАдресНаименование = cl_СчСписка.CallMember<object>("Адрес").CallMember<string>("Наименование").Trim();

                // Определяем количество льготников
                server1sV77.CallMethod("глСписокЛьгКУ", cl_СчСписка, НачПериода);
                ColVLGot = Convert.ToInt32(server1sV77.CallMember<object>("ЛьготникиКомУсл").CallMethod("РазмерСписка"));
                int КоличествоЛьготныхСчетов = CalculatePriviligiesAccounts(cl_СчСписка, НачПериода);
                int КоличествоПроживающих = Convert.ToInt32(server1sV77.CallMethod("глПроживает", cl_СчСписка, НачПериода));
                int КоличествоПропПоМетодикеС3 = Convert.ToInt32(server1sV77.CallMethod("глПрописаноЕдЖилье", cl_СчСписка, НачПериода));
                int КоличествоПрописанных = Convert.ToInt32(server1sV77.CallMethod("глПрописано", cl_СчСписка, НачПериода));
                int КоличествоПрописанныхСобственников = Convert.ToInt32(server1sV77.CallMethod("глПрописаноЕдЖильеСоб", cl_СчСписка, НачПериода));

                double РазмОбщПлощади;
                // For periods starting before the cutoff date, the additional ТО area is added to
                // the total area.
                if (Convert.ToDateTime(НачПериода) < new DateTime(2005, 3, 1))
                {
                    РазмОбщПлощади = cl_СчСписка.CallMember<double>("ОбщаяПл") + cl_СчСписка.CallMember<double>("ДополнитПлощадьТО");
                }
                else
                {
                    РазмОбщПлощади = cl_СчСписка.CallMember<double>("ОбщаяПл");
                }

                var ИзлишкиПлТО = cl_СчСписка.CallMember<object>("ИзлишкиПлТО").CallMethod("Получить", COMConvertDateTime(DateTime.Now));
                object ОбщаяПлощадь = cl_СчСписка.CallMember<double>("ОбщаяПл");
                DateTime ДатаОткрытия = cl_СчСписка.CallMember<DateTime>("ДатаОткр");
                string ДопИнформация = "";
                string Примечание = cl_СчСписка.CallMember<string>("Прим").Trim();
                if (ColVLGot > 0)
                {
                    ДопИнформация = "кол-во льготников: " + ColVLGot.ToString();
                }

                // глСформироватьТаблицуЛС copies this account's rows from
                // ТаблицаНачисленийПоУслугам into ТабОтборЛС.
                bool ТаблицаЛССформирована = server1sV77.CallMethodBool("глСформироватьТаблицуЛС", ТаблицаНачисленийПоУслугам, cl_СчСписка, ТабОтборЛС);

                // Доп Информация Лицевого счета
                double _НачСальдо = 0;
                double _НачСальдоЭЭ = 0;
                double _СубЖ = 0;
                double _СубЭЭ = 0;
                double _СубЗУ = 0;
                double _ОплЖКУ = 0;
                double _ОплЭЭ = 0;
                double _ОплЗУ = 0;
                double _КорОстЖКУ = 0;
                double _КорОстЭЭ = 0;
                double _БД = 0;

                server1sV77.CallMethod("глДопИнформацияЛС", ТабОплатаСубсидии, cl_СчСписка,
                    _НачСальдо, _НачСальдоЭЭ, _СубЖ, _СубЭЭ, _ОплЖКУ, _ОплЭЭ, _КорОстЖКУ, _КорОстЭЭ, _СубЗУ, _ОплЗУ, _БД);

                // Reads the account's row of ТабОплатаСубсидии into the balance locals; when no
                // row is found they all stay 0.
                bool heh = mainAccountAdditionalInfo(ТабОплатаСубсидии, cl_СчСписка, ref _НачСальдо, ref _НачСальдоЭЭ,
                    ref _СубЖ, ref _СубЭЭ, ref _ОплЖКУ, ref _ОплЭЭ, ref _КорОстЖКУ, ref _КорОстЭЭ, ref _СубЗУ, ref _ОплЗУ, ref _БД);

                // Opening debt = balances plus corrections minus payments. Example: balance 500,
                // electricity balance 100, corrections 0, payments 650 and 50 gives −100, which
                // becomes an advance of 100.
                double Нач_С = 0;
                Нач_С = Нач_С + _НачСальдо + _НачСальдоЭЭ + _КорОстЖКУ + _КорОстЭЭ;
                // за вычетом оплат
                Нач_С = Нач_С - _ОплЖКУ - _ОплЭЭ;

                // Итоговые суммы
                double ИтогНачислено = 0; double ИтогЛьготы = 0; double ИтогОтключ = 0; double ИтогДоначисл = 0;
                double ИтОбщСумма = 0;
                int НомерСтр = 0;
                var УслугиДокумента = new List<string>();

                // A PAYMENTDOC is written only when the account has service rows; otherwise
                // nothing is recorded for this account.
                if (Convert.ToInt32(ТабОтборЛС.CallMethod("КоличествоСтрок")) > 0)
                {
                    ИтогНачислено = (double)ТабОтборЛС.CallMethod("Итог", "Начислено");
                    ИтогЛьготы = (double)ТабОтборЛС.CallMethod("Итог", "Льготы");
                    ИтогОтключ = (double)ТабОтборЛС.CallMethod("Итог", "Отключения");
                    ИтогДоначисл = (double)ТабОтборЛС.CallMethod("Итог", "Доначисления");
                    // Example: accrued 1000, extra 50, disconnections 30, benefits 200 gives 1000
                    // + 50 − 30 − 200 = 820.
                    ИтОбщСумма = ИтогНачислено + ИтогДоначисл - ИтогОтключ - ИтогЛьготы;

                    var pay = dbSet.NewRow("PAYMENTDOC", true);
                    pay["PAYMENTRECEIVER_BIK"] = "";
                    pay["PAYMENTRECEIVER_ACCOUNT"] = "";
                    // The document number is the code text followed by year and month digits,
                    // parsed as long. Example: code 123 with month 5 gives 123YYYY5, month 11
                    // gives 123YYYY11, so the length varies with the month.
                    pay["PAYMENTDOC_NUMBER"] = Convert.ToInt64(Код + Convert.ToDateTime(НачПериода).Year.ToString() + Convert.ToDateTime(НачПериода).Month.ToString());
                    pay["ACCOUNTDATA_NUMBER"] = Код;
                    pay["PAYMENTDOC_MONTH"] = Convert.ToDateTime(НачПериода).Month;
                    pay["PAYMENTDOC_YEAR"] = Convert.ToDateTime(НачПериода).Year;

                    // A positive balance is debt and a negative one an advance stored as a
                    // positive amount, both rounded to 2 decimals; at exactly 0 neither field is
                    // set.
                    if (Нач_С > 0)
                    {
                        pay["PAYMENTDOC_DEBTPREVIOUSPERIOD"] = Math.Round(Нач_С,2);
                        pay["PAYMENTDOC_ADVANCE"] = null;
                    }
                    else if(Нач_С < 0)
                    {
                        pay["PAYMENTDOC_ADVANCE"] = Math.Round(Нач_С * -1,2);
                        pay["PAYMENTDOC_DEBTPREVIOUSPERIOD"] = null;
                    }


                    // A nonzero opening balance is added as its own service line, with the balance
                    // as both accrued and total to pay.
                    if (Нач_С != 0)
                    {
                        AddNewPAYMENTDOCSERVICES(dbSet, pay, "Задолженность на начало периода", 
                            Нач_С, 0, 0, Нач_С, 0);
                    }

                    ТабОтборЛС.CallMethod("ВыбратьСтроки");
                    // Rows are visited by number from 1 to the row count, each made current with
                    // ПолучитьСтрокуПоНомеру.
                    for (int НомерСтроки = 1; НомерСтроки <= Convert.ToInt32(ТабОтборЛС.CallMethod("КоличествоСтрок")); ++НомерСтроки)
                    {
                        // Значения из очередной строки Таблицы ТабОтборЛС - по услугам ЛС начислениям
                        string ВидНачисленияСокрНаимЧислЗнач = "";
                        double ТабНачисленоУсл = 0; double ТабИтогоЛьгот = 0; double ТабИтогоОтключ = 0;
                        double ТабКЧасовОтКл = 0; double ТабНачисленоУслТЧ = 0;

                        ТабОтборЛС.CallMethod("ПолучитьСтрокуПоНомеру", НомерСтроки);
                        var cl_VidUslug = ТабОтборЛС.CallMember<object>("ВидУсл");
                        ВидНачисленияСокрНаимЧислЗнач = cl_VidUslug.CallMember<string>("КраткоеНаим").Trim();
                        ТабНачисленоУсл = ТабОтборЛС.CallMember<double>("Начислено");

                        double ТарифОснЦеЛс = ТабОтборЛС.CallMember<double>("ТарифОсн");
                        double ТарифИзлЦеЛс = ТабОтборЛС.CallMember<double>("ТарифИзл");
                        double ТарифИзлЧеЛс = ТабОтборЛС.CallMember<double>("ТарифИзлЧЕ");

                        // The surplus area tariffs are read for the period start and decide,
                        // below, which tariff pair applies.
                        double ТарифДляЛС_Излишков_Т = (double)cl_СчСписка.CallMember<object>("ИзлишкиПлТО").CallMethod("Получить", НачПериода);
                        double ТарифДляЛС_Излишков_Фиксы = (double)cl_СчСписка.CallMember<object>("ИзлишкиПлОт").CallMethod("Получить", НачПериода);

                        cl_VidUslug = ТабОтборЛС.CallMember<object>("ВидУсл");

                        var ALGOSCHISLINIYA = cl_VidUslug.CallMember<object>("СубсчетНачисления");
                        string код_СчетНачисления = ALGOSCHISLINIYA.CallMember<string>("Код");

                        // For НАЧ.ТО with a positive surplus tariff: with registered owners the
                        // surplus tariff becomes ТарифИзлЧЕ and the base stays; without them the
                        // base becomes the surplus tariff. With no surplus tariff the surplus
                        // tariff equals the base.
                        if (код_СчетНачисления == "НАЧ.ТО")
                        {
                            if (ТарифДляЛС_Излишков_Т > 0)
                            {
                                ТарифИзлЦеЛс = КоличествоПрописанныхСобственников > 0 ? ТарифИзлЧеЛс : ТарифИзлЦеЛс;
                                ТарифОснЦеЛс = КоличествоПрописанныхСобственников > 0 ? ТарифОснЦеЛс : ТарифИзлЦеЛс;
                            }
                            else ТарифИзлЦеЛс = ТарифОснЦеЛс;
                        }

                        // Same tariff choice as НАЧ.ТО, gated by the ИзлишкиПлОт tariff instead.
                        if (код_СчетНачисления == "НАЧ.ОТ")
                        {
                            if (ТарифДляЛС_Излишков_Фиксы > 0)
                            {
                                ТарифИзлЦеЛс = КоличествоПрописанныхСобственников > 0 ? ТарифИзлЧеЛс : ТарифИзлЦеЛс;
                                ТарифОснЦеЛс = КоличествоПрописанныхСобственников > 0 ? ТарифОснЦеЛс : ТарифИзлЦеЛс;
                            }
                            else ТарифИзлЦеЛс = ТарифОснЦеЛс;
                        }

                        // For water and waste services the tariff depends on the 1C calculation
                        // algorithm: by registered count the surplus tariff takes the base when
                        // anyone is registered; by residents both take ОсновнойТарифКУЛС when
                        // anyone lives there, else the base takes the surplus tariff.
                        if (код_СчетНачисления == "НАЧ.ХВ" || код_СчетНачисления == "НАЧ.ГВ" || код_СчетНачисления == "НАЧ.МУС")
                        {
                            object СпособНачисленияКУЛС = GetMethodOfCalculationKULS(НачПериода, cl_СчСписка, cl_VidUslug);
                            if (СпособНачисленияКУЛС == null)
                                throw new Exception("Ошибка при получении способа начисления через СпособНачисленияКУЛС и СпособНачислКУЛС");

                            // Algorithm values are compared by their 1C identifiers, evaluated
                            // from the АлгоритмыНачислений enumeration on each check.
                            if (Equals(СпособНачисленияКУЛС.CallMethod("Идентификатор"), server1sV77.CallMethod("EvalExpr", "Перечисление.АлгоритмыНачислений.СчелПропСмквНеПроп").CallMethod("Идентификатор")))
                            {
                                ТарифИзлЦеЛс = КоличествоПропПоМетодикеС3 > 0 ? ТарифОснЦеЛс : ТарифИзлЦеЛс;
                            }
                            else if (Equals(СпособНачисленияКУЛС.CallMethod("Идентификатор"), server1sV77.CallMethod("EvalExpr", "Перечисление.АлгоритмыНачислений.СчелПрожСмквНеПрож").CallMethod("Идентификатор")))
                            {
                                double ТекОсновнТарифКУЛС = (double)server1sV77.CallMethod("ОсновнойТарифКУЛС", cl_VidUslug, cl_СчСписка, НачПериода);
                                if (КоличествоПроживающих > 0)
                                {
                                    ТарифОснЦеЛс = ТекОсновнТарифКУЛС;
                                    ТарифИзлЦеЛс = ТекОсновнТарифКУЛС;
                                }
                                else ТарифОснЦеЛс = ТарифИзлЦеЛс;
                            }
                        }

                        // Параметры печати
                        var ТекОсновнойТарифВидеЧисла = ТарифОснЦеЛс.ToString() + (ТарифИзлЦеЛс != ТарифОснЦеЛс && ТарифИзлЦеЛс != 0 ? "/" + ТарифИзлЦеЛс.ToString().Trim() : "");
                        // Льготы
                        if (ИтогЛьготы != 0) ТабИтогоЛьгот = ТабОтборЛС.CallMember<double>("Льготы");
                        // Доначисления
                        if (ИтогДоначисл != 0) ТабКЧасовОтКл = ТабОтборЛС.CallMember<double>("Доначисления");
                        // Отключения
                        if (ИтогОтключ != 0) ТабИтогоОтключ = ТабОтборЛС.CallMember<double>("Отключения");

                        // Column values for benefits, extras and disconnections are read only when
                        // the account-level total is nonzero, else they stay 0. Example: accrued
                        // 1000, extras 50, benefits 200, disconnections 30 give 820 to pay and a
                        // recalculation of 50 − 30 = 20.
                        ТабНачисленоУслТЧ = ТабНачисленоУсл + ТабКЧасовОтКл - ТабИтогоЛьгот - ТабИтогоОтключ;
                        // УслугиДокумента and НомерСтр grow together, one per service row, so the
                        // payment split below lines up with the names by index.
                        УслугиДокумента.Add(ВидНачисленияСокрНаимЧислЗнач);

                        var payDoc_recalc = ТабКЧасовОтКл - ТабИтогоОтключ;
                        var payDoc_tariff = ТарифОснЦеЛс;

                        AddNewPAYMENTDOCSERVICES(dbSet, pay, ВидНачисленияСокрНаимЧислЗнач,
                                                     ТабНачисленоУсл, ТабИтогоЛьгот, payDoc_recalc, ТабНачисленоУслТЧ, payDoc_tariff);
                        НомерСтр++;
                    }

                    // Payments for housing, electricity and ЗУ are summed; the notification and
                    // split are made only when that sum is nonzero.
                    double ИтогОплаты = _ОплЖКУ + _ОплЭЭ + _ОплЗУ;

                    if (ИтогОплаты != 0)
                    {
                        var noteRow = dbSet.NewRow("PAYMENTNOTIFICATIONS", true);
                        // The notification is dated one month before the period start. Example:
                        // period month 1 gives month 12 of the previous year.
                        noteRow["PAYMENTNOTIFICATION_DATE"] = Convert.ToDateTime(НачПериода).AddMonths(-1);
                        noteRow["PAYMENTNOTIFICATION_MONTH"] = Convert.ToDateTime(НачПериода).AddMonths(-1).Month;
                        noteRow["PAYMENTNOTIFICATION_YEAR"] = Convert.ToDateTime(НачПериода).AddMonths(-1).Year;
                        noteRow["PAYMENTDOC_NUMBER"] = Convert.ToInt64(pay["PAYMENTDOC_NUMBER"]);
                        noteRow["PAYMENTNOTIFICATION_SUMM"] = ИтогОплаты;
                        // The payment total is split into НомерСтр parts, one per service name,
                        // with the opening-balance line not counted; no service rows give an empty
                        // result and no ACKNOWLEDGMENT rows.
                        var divideResult = DivideMoney(Convert.ToDecimal(ИтогОплаты), НомерСтр).ToArray();
                        var i = 0;
                        if (divideResult.Count() != 0)
                            foreach (string groupCheckSum in УслугиДокумента)
                            {
                                var record = dbSet.NewRow("ACKNOWLEDGMENT", true);
                                record["PAYMENTNOTIFICATION_ID"] = noteRow["PAYMENTNOTIFICATION_ID"];
                                record["ACKNOWLEDGMENT_SERVICENAME"] = groupCheckSum;
                                record["ACKNOWLEDGMENT_SUMM"] = divideResult[i];
                                i++;
                            }
                    }
                }
            }
            // All rows for this account are saved in one call at the end.
            dbSet.Save();
        }

        /// <summary>
        /// Adds one service line to a payment document, linked by PAYMENTDOC_NUMBER; money is
        /// rounded to 2 decimals and the rate to 4, and SUMMINST repeats the total to pay.
        /// </summary>
        static void AddNewPAYMENTDOCSERVICES(DBSet dbSet, DBRow rowPAYMENTDOC, string serviceName,
            double total, double discount, double recalc, double totalPay, double tarif)
        {
            var row = dbSet.NewRow("PAYMENTDOCSERVICES", true);
            row["PAYMENTDOC_NUMBER"] = rowPAYMENTDOC["PAYMENTDOC_NUMBER"];
            row["PAYMENTDOC_SERVICENAME"] = CorrectServiceName(serviceName);
            row["PAYMENTDOC_ACCOUNTTOTAL"] = Math.Round(total, 2);
            row["PAYMENTDOC_RECALCULATION"] = Math.Round(recalc, 2);
            row["PAYMENTDOC_RATE"] = Math.Round(tarif, 4);
            row["PAYMENTDOC_DISCOUNT"] = Math.Round(discount, 2);
            row["PAYMENTDOC_TOTALPAY"] = Math.Round(totalPay, 2);
            row["PAYMENTDOC_SUMMINST"] = Math.Round(totalPay, 2);
        }
        /// <summary>
        /// Expands a fixed set of abbreviated service names to full ones; any other name, including
        /// null, is returned unchanged.
        /// </summary>
        static string CorrectServiceName(string serviceName)
        {
            switch (serviceName)
            {
                case "Содерж. несущих конструкций": return "Содержание несущих конструкций";
                case "Уборка мусорн.конт.": return "Уборка мусорных контейнеров";
                case "Аварийно-восст. работы": return "Аварийно-восстановительные работы";
                case "Канализация": return "Водоотведение";
                case "Уборка пр/террит(в т.ч.конт)": return "Уборка придомовых территорий";
                case "Холодная вода": return "Холодное водоснабжение";
                case "Эл.Эн.общ.пользования": return "Электрическая энергия общего пользования";
                default: return serviceName;
            }
        }

        /// <summary>
        /// Calls the 1C global function that returns the calculation method, caching its name in
        /// MethodOfCalculationKULS. On first use it tries СпособНачисленияКУЛС; if that call
        /// throws, it switches the cached name to СпособНачислКУЛС and retries once. When a call
        /// fails after the name is already cached, it returns null and the caller throws.
        /// </summary>
        private object GetMethodOfCalculationKULS(object НачПериода, object ЭлементЛС,
            object ВидНачисления)
        {
            var retValue = default(object);
            var trySpособНачислКуслОн = false;
            if (string.IsNullOrEmpty(MethodOfCalculationKULS))
            {
                MethodOfCalculationKULS = "СпособНачисленияКУЛС";
                trySpособНачислКуслОн = true;
            }

            try
            {
                retValue = server1sV77.CallMethod(MethodOfCalculationKULS, ВидНачисления, ЭлементЛС, НачПериода);
                return retValue;
            }
            catch
            {
                if (trySpособНачислКуслОн)
                {
                    MethodOfCalculationKULS = "СпособНачислКУЛС";
                    return GetMethodOfCalculationKULS(НачПериода, ЭлементЛС, ВидНачисления);
                }
            }
            return null;
        }

        /// <summary>
        /// Joins district name and address name with a comma and two spaces. Example: district "D"
        /// and address "N" give "D,  N".
        /// </summary>
        private string GetFullAddress(object addressRow)
        {
            var address = addressRow.CallMember<string>("Наименование") as string;
            var district = addressRow.CallMember<object>("АдминистративныйОкруг").CallMember<string>("Наименование") as string;
            string additional = address;
            return district + ",  " + additional;
        }

        /// <summary>
        /// Cuts the text at its last "кв" and trims a trailing ", ", "," or ".". Example: "S 1, кв.
        /// 5" gives "S 1". Without "кв", LastIndexOf returns −1, Substring throws, and the input is
        /// logged and returned unchanged.
        /// </summary>
        private string GetAddress(string адресЭл)
        {
            string address;
            try
            {
                address = адресЭл.Substring(0, адресЭл.LastIndexOf("кв"));

                Regex rgx = new Regex("[^a-zA-Z0-9 -]");
                if (address.EndsWith(", ")) address = address.Substring(0, address.Length - 2);
                if (address.EndsWith(",")) address = address.Substring(0, address.Length - 1);
                if (address.EndsWith(".")) address = address.Substring(0, address.Length - 1);
                if (address.EndsWith(". ")) address = address.Substring(0, address.Length - 1);
                return address;
            }
            catch
            {
                Logs.WriteLogInfo("Невозможно извлечь адрес из строки \"" + адресЭл + "\", установлено значение \"" + адресЭл + "\" ");
            }

            return адресЭл;
        }

        /// <summary>
        /// Takes the text after the last "кв" and keeps only Latin letters, digits, spaces and
        /// hyphens. Example: "..., кв. 15" gives ". 15" and then " 15", with the leading space
        /// kept.
        /// </summary>
        private string GetApartmentsNumber(string адресЭл)
        {
            try
            {
                if (адресЭл.ToLower().Contains("кв"))
                {
                    var kvName = адресЭл.Substring(адресЭл.LastIndexOf("кв") + 2);
                    Regex rgx = new Regex("[^a-zA-Z0-9 -]");
                    kvName = rgx.Replace(kvName, "");
                    return kvName;
                }
                // Text with no "кв" jumps to the catch, so the method falls back to "1".
                throw new Exception();
            }
            catch
            {
                Logs.WriteLogInfo($"Невозможно извлечь номер квартиры из строки \"{адресЭл}\", установлено значение \"{1}\" ");
            }

            return 1.ToString();
        }

        /// <summary>
        /// Рассчитывает сумму для распределения денег по группам
        /// </summary>
        /// <param name="amount">Сумма, подлежащая распределению</param>
        /// <param name="numBuckets">Количество частей</param>
        /// <returns>Массив денег, получившихся в результате разделения</returns>
        private static IEnumerable<decimal> DivideMoney(decimal amount, int numBuckets)
        {
            // Each part is the remainder divided by the parts left, rounded to cents, so the parts
            // always add up to the amount. Example: 100 in 3 gives 33.33, then 66.67 / 2 = 33.335
            // rounded to even 33.34, then 33.33. Zero or negative counts yield nothing.
            while (numBuckets > 0)
            {
                var partialAmount = Math.Round(amount / numBuckets, 2);
                yield return partialAmount;
                amount -= partialAmount;
                numBuckets--;
            }
        }

        /// <summary>
        /// Fills the 1C global ЛьготникиКомУсл for the account and period, then counts runs of
        /// different consecutive names. Example: names A, A, B, A give 3, because the repeated A
        /// after B counts again.
        /// </summary>
        private int CalculatePriviligiesAccounts(object currentAccountElement, object startPeriod)
        {
            server1sV77.CallMethod("глСписокЛьгКУ", currentAccountElement, startPeriod);
            var все = Convert.ToInt32(server1sV77.CallMember<object>("ЛьготникиКомУсл").CallMethod("РазмерСписка"));
            int count = 0;
            var Наим = " ";
            for (int ii = 1; ii <= все; ii++)
            {
                var ЛьготникиКомУсл = server1sV77.CallMember<object>("ЛьготникиКомУсл").CallMethod("ПолучитьЗначение", ii, null);
                var Наименование = ЛьготникиКомУсл.CallMember<string>("Наименование");
                if (Наименование != Наим)
                    count += 1;
                Наим = Наименование;
            }
            return count;

        }


        /// <summary>
        /// Releases only the COM reference to the 1C application object; the instance cannot be
        /// used afterwards.
        /// </summary>
        public override void Dispose()
        {
            Marshal.ReleaseComObject(server1sV77);
        }

        /// <summary>
        /// Looks the account up in the payment/subsidy table; a result equal to 1 counts as found,
        /// and row 1 is made current and its balance, subsidy, payment and correction columns
        /// copied into the ref arguments. On no match it returns false and leaves them unchanged.
        /// </summary>
        private bool mainAccountAdditionalInfo(object _ОплатаСубсидии, object _ТекЛицСч,
            ref double _НачСальдо, ref double _НачСальдоЭЭ, ref double _СубЖ, ref double _СубЭЭ, ref double _ОплЖКУ,
            ref double _ОплЭЭ, ref double _КорОстЖКУ, ref double _КорОстЭЭ, ref double _СубЗУ,
            ref double _ОплЗУ, ref double _БД)
        {
            int? Массив = null;
            if ((double)_ОплатаСубсидии.CallMethod("НайтиЗначение", _ТекЛицСч, Массив, 1) == 1)
            {
                _ОплатаСубсидии.CallMethod("ПолучитьСтрокуПоНомеру", 1);
                _НачСальдо = _ОплатаСубсидии.CallMember<double>("НсЖКУ");
                _НачСальдоЭЭ = _ОплатаСубсидии.CallMember<double>("НсЭЭ");
                _СубЖ = _ОплатаСубсидии.CallMember<double>("СубсЖКУ");
                _СубЭЭ = _ОплатаСубсидии.CallMember<double>("СубсЭЭ");
                _СубЗУ = _ОплатаСубсидии.CallMember<double>("СубсЗУ");
                _ОплЖКУ = _ОплатаСубсидии.CallMember<double>("ОплЖКУ");
                _ОплЭЭ = _ОплатаСубсидии.CallMember<double>("ОплЭЭ");
                _ОплЗУ = _ОплатаСубсидии.CallMember<double>("ОплЗУ");
                _КорОстЖКУ = _ОплатаСубсидии.CallMember<double>("КорОстЖКУ");
                _КорОстЭЭ = _ОплатаСубсидии.CallMember<double>("КорОстЭЭ");
                _БД = _ОплатаСубсидии.CallMember<double>("БД");
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Appends each value followed by a dot. Example: {"a", "b"} gives "a.b."; an empty array
        /// gives an empty string.
        /// </summary>
        private static string ConvertStringArrayToString(string[] array)
        {
            StringBuilder builder = new StringBuilder();
            foreach (string value in array)
            {
                builder.Append(value);
                builder.Append('.');
            }
            return builder.ToString();
        }
        /// <summary>
        /// Trace of every reflected COM call name for the life of the process, shared by both
        /// helpers and never cleared.
        /// </summary>
        private static StringBuilder Log = new StringBuilder();
        /// <summary>
        /// Invokes a method by name on a COM object by reflection, with Instance added to the given
        /// flags and an empty argument array used for null parameters.
        /// </summary>
        public static object InvokeMethod(string name, object targetObject, object[] parameters = null,
                                      BindingFlags flags = BindingFlags.Public | BindingFlags.InvokeMethod)
        {
            Log.AppendLine("InvokeMethod: " + name);
            try
            {
                // Runtime-callable COM wrappers report a type name containing "ComObject"; any
                // other object is rejected before the call.
                if (!targetObject.GetType().Name.Contains("ComObject")) throw new Exception("Переменная не является COM объектом");
                object result = null;
                result = targetObject.GetType().InvokeMember(name, flags | BindingFlags.Instance, null, targetObject, parameters ?? EmptyObjectParams);
                return result;
            }
            catch (Exception ex)
            {
                // On failure the trace is written to ONE_S_LOG.txt in the application folder: a
                // missing file first gets the whole trace, then "AFTER:" and the trace are
                // appended, so a new file holds it twice.
                String path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ONE_S_LOG.txt");
                var log = Log.ToString();
                if (!File.Exists(path))
                {
                    File.WriteAllText(path, log);
                }

                var mes = "AFTER:" + Environment.NewLine;
                File.AppendAllText(path, mes);
                File.AppendAllText(path, log);
                // The failure is rethrown as a plain Exception carrying the original message and
                // the original as inner exception.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Reads a property by name from a COM object by reflection and casts it to T, using the
        /// same checks and failure log as InvokeMethod.
        /// </summary>
        public static T InvokeMember<T>(string name, object targetObject, BindingFlags flags = BindingFlags.Public | BindingFlags.GetProperty)
        {
            Log.AppendLine("InvokeMember: " + name + ", typeof(" + typeof(T).Name + ")");
            try
            {
                if (!targetObject.GetType().Name.Contains("ComObject")) throw new Exception("Переменная не является COM объектом");
                object result = targetObject.GetType().InvokeMember(name, flags | BindingFlags.Instance, null, targetObject, EmptyObjectParams);
                // The cast unboxes the COM value directly, so a mismatched type throws
                // InvalidCastException, which goes through the same logging and rethrow.
                return (T)result;
            }
            catch (Exception ex)
            {
                String path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ONE_S_LOG.txt");
                var log = Log.ToString();
                if (!File.Exists(path))
                {
                    File.WriteAllText(path, log);
                }

                var mes = "AFTER:" + Environment.NewLine;
                File.AppendAllText(path, mes);
                File.AppendAllText(path, log);
                throw new Exception(ex.Message, ex);
            }
        }
    }
}
