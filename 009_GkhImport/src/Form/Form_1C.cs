/*
 * Imports data from a 1C service into the database set. FillDataBase in the base form checks the
 * month and year settings and derives the period. The two subclasses then wipe the target tables,
 * create the worker over the set, create their service, pull entities as the settings flags
 * select, and call Save. Each Fill method passes one service call's result straight to the
 * worker's Save, and the period-bound ones use startPeriod and endPeriod. The worker, the service
 * and the period must therefore all be set before FillBySettings runs.
 */
using System;
using DBSetExtension;
using GkhImport.FormStructure;
using GkhImport.OneS.OneService;
using GkhImport.FormSetting;

namespace GkhImport.Form
{
    public class Form_1C : ImportBase
    {
        /// <summary>
        /// Assigned only by the subclasses' FillDataBase. Until then both are null, and any Fill
        /// method would throw NullReferenceException.
        /// </summary>
        protected IOneService oneService;
        protected OneSDatabaseWorker oneSetWorker;
        /// <summary>
        /// Set in FillDataBase from the month and year settings and passed to every period-bound
        /// service call.
        /// </summary>
        private DateTime startPeriod;
        private DateTime endPeriod;

        /// <summary>
        /// Yields null when importSetting is not a Setting_1C, which FillDataBase turns into an
        /// InvalidCastException.
        /// </summary>
        private Setting_1C Settings => importSetting as Setting_1C;

        public override void FillDataBase(string dbPath, string dbClientLibPath = null, string dbCachePath = null)
        {
            base.FillDataBase(dbPath, dbClientLibPath, dbCachePath);

            if (Settings == null)
                throw new InvalidCastException("Не смог привести тип ImportSettingsBase к типу Setting_1C");

            //Заполнено ли поля ввода до дата в периода списаний или месяц до которого требуется списать начисления
            if (Settings.Month <= 0 || Settings.Month > 12)
                throw new Exception("Неверно заполнено поле \"Месяц\"");

            // Together with the month check above, this keeps the month between 1 and 12 and the
            // year between 1901 and the current year, so the constructors below always get a valid
            // date.
            if (Settings.Year <= 1900 || Settings.Year > DateTime.Now.Year)
                throw new Exception("Неверно заполнено поле \"Год\"");

            startPeriod = new DateTime(Settings.Year, Settings.Month, 1);
            // The period spans the whole month, from day 1 to the last day given by DaysInMonth;
            // for example, month 2 of a leap year ends on day 29. Both values are at midnight, so
            // endPeriod carries no time of day.
            endPeriod = new DateTime(Settings.Year, Settings.Month, DateTime.DaysInMonth(Settings.Year, Settings.Month));
        }

        /// <summary>
        /// The service is disposed before the base form; the worker is not disposed here.
        /// </summary>
        public override void Dispose()
        {
            if (oneService != null)
                oneService.Dispose();

            base.Dispose();
        }

        #region Функции получения сущностей

        public void FillAccounts()
        {
            oneSetWorker.Save(oneService.GetAccounts());
        }

        public void FillAccountData()
        {
            oneSetWorker.Save(oneService.GetAccountData());
        }

        public void FillPremise()
        {
            oneSetWorker.Save(oneService.GetPremises());
        }

        public void FillEntrances()
        {
            oneSetWorker.Save(oneService.GetEntrances());
        }

        public void FillHomes()
        {
            oneSetWorker.Save(oneService.GetHomes());
        }

        public void FillDeviceMeterics()
        {
            oneSetWorker.Save(oneService.GetDeviceMeterics(startPeriod, endPeriod));
        }

        public void FillDevicesInfo()
        {
            oneSetWorker.Save(oneService.GetDeviceInfo());
        }

        public void FillPayment()
        {
            oneSetWorker.Save(oneService.GetPayments(startPeriod, endPeriod));
        }

        public void FillPaymentCharges()
        {
            oneSetWorker.Save(oneService.GetPaymentCharges(startPeriod, endPeriod));
        }

        public void FillPaymentDocument()
        {
            oneSetWorker.Save(oneService.GetPaymentDocuments(startPeriod, endPeriod));
        }

        public void FillPaymentCapCharges()
        {
            oneSetWorker.Save(oneService.GetPaymentCapCharges(startPeriod, endPeriod));
        }

        #endregion

        #region Старт выгрузки сущностей

        /// <summary>
        /// With Accounts set, the account group runs in the fixed order account data, homes,
        /// entrances, premises, accounts. Each other entity is fetched only when its own flag is
        /// set, independently of the rest.
        /// </summary>
        public void FillBySettings()
        {

            if (Settings.Accounts)
            {
                FillAccountData();
                FillHomes();
                FillEntrances();
                FillPremise();
                FillAccounts();
            }


            if (Settings.DeviceMeterics)
                FillDeviceMeterics();

            if (Settings.DevicesInfo)
                FillDevicesInfo();

            if (Settings.Payment)
                FillPayment();

            if (Settings.PaymentCharges)
                FillPaymentCharges();

            if (Settings.PaymentDocuments)
                FillPaymentDocument();

            if (Settings.PaymentCapCharge)
                FillPaymentCapCharges();
        }


        #endregion

        #region Очистка таблиц УЖКК


        /// <summary>
        /// Wipes every table the import refills, plus related tables. The wipe stays in the open
        /// transaction and is committed with the import's Save, so a failure before that keeps
        /// the data.
        /// </summary>
        protected void ClearUserData()
        {
            set.AutoCommit = false;
            //Очищяем таблицу приборов учёта
            @set.ClearTables(new[] { "DEVICE" });

            //Очищяем данные ЛС из таблиц
            @set.ClearTables(new[] { "DEVICEMETERING" });

            @set.ClearTables(new[] { "DEVICEMETERINGRES" });
            @set.ClearTables(new[] { "DEVICEACCOUNT" });

            @set.ClearTables(new[] { "MKDMANAGEFIRM" });
            @set.ClearTables(new[] { "MKD" });
            @set.ClearTables(new[] { "HOME" });
            @set.ClearTables(new[] { "ENTRANCEMKD" });
            @set.ClearTables(new[] { "ACCOUNTDATA" });
            @set.ClearTables(new[] { "PAYER" });
            @set.ClearTables(new[] { "ACCOUNTTOPAYER" });
            @set.ClearTables(new[] { "PREMISES" });
            @set.ClearTables(new[] { "PREMISESLIVINGROOM" });
            @set.ClearTables(new[] { "ACCOUNTTOPREMISES" });
            @set.ClearTables(new[] { "ACCOUNTTOLIVEROOM" });
            @set.ClearTables(new[] { "MKDCOMPLETEWORKTYPEG" });
            @set.ClearTables(new[] { "MKDCOMPLETEWORK" });
            @set.ClearTables(new[] { "MKDSERVICES" });
            @set.ClearTables(new[] { "MKDADDSERVICESTYPE" });
            @set.ClearTables(new[] { "PAYMENTDOC" });
            @set.ClearTables(new[] { "PAYMENTDOCSERVICES" });

            @set.ClearTables(new[] { "MKDSERVICESTYPE" });
            @set.ClearTables(new[] { "MKDSERVICEINPUTS" });
            @set.ClearTables(new[] { "ACCOUNTDATAINPUTS" });
            @set.ClearTables(new[] { "PREMISESLIVINGROOMINPUTS" });

            @set.ClearTables(new[] { "MKDPUBPROPCONTRACT" });
            @set.ClearTables(new[] { "MKDPUBPROPCONTRACTVP" });
            @set.ClearTables(new[] { "VOTINGPROTOKOL" });
            @set.ClearTables(new[] { "PAYMENTNOTIFICATIONS" });

            @set.ClearTables(new[] { "ACKNOWLEDGMENT" });
            @set.ClearTables(new[] { "AGREEMENTPAYMENT" });
            @set.ClearTables(new[] { "MKDSPECIFIED" });
            @set.ClearTables(new[] { "PAYMENTCAP" });

            @set.ClearTables(new[] { "SRCCS", "SRC", "SRCOJF", "SRCQUAL", "SRCOTHERQUAL", "SRCOJFPAIR", "SRCTEMP" });
            // AutoCommit is turned back on only after the last wipe; if a ClearTables call throws,
            // it stays false.
            set.AutoCommit = true;
        }
        #endregion
    }

    /// <summary>
    /// Works without connection settings: the service is created with no arguments, and the
    /// constructor sets an empty structure.
    /// </summary>
    public class Form_1C77 : Form_1C
    {
        public Form_1C77()
        {
            importFormStructure = new Structure_empty();
        }

        public override void FillDataBase(string dbPath, string dbClientLibPath = null, string dbCachePath = null)
        {
            // The base call runs first, so an invalid month or year throws before any table is
            // cleared.
            base.FillDataBase(dbPath, dbClientLibPath, dbCachePath);

            //Очищение данных
            ClearUserData();

            //Создание worker'a
            oneSetWorker = new OneSDatabaseWorker(@set);

            //Создание сервиса 1С
            oneService = new OneService77();

            //Старт получения сущностей
            FillBySettings();

            //Сохранение полученных сущностей
            Save();
        }
    }

    /// <summary>
    /// Needs a path, a user name and a password from a Setting_1C83 to build its service.
    /// </summary>
    public class Form_1C83 : Form_1C
    {
        /// <summary>
        /// Reads the same importSetting as Settings, so the object must cast both to Setting_1C,
        /// checked in the base FillDataBase, and to Setting_1C83.
        /// </summary>
        private Setting_1C83 Setting => importSetting as Setting_1C83;
        public Form_1C83()
        {
            importFormStructure = new Structure_empty();
        }

        /// <summary>
        /// Clearing and the worker come before the connection settings are checked; missing
        /// settings end the import before Save, so the wipe is not committed.
        /// </summary>
        public override void FillDataBase(string dbPath, string dbClientLibPath = null, string dbCachePath = null)
        {
            base.FillDataBase(dbPath, dbClientLibPath, dbCachePath);

            //Очищение данных
            ClearUserData();

            //Создание worker'a
            oneSetWorker = new OneSDatabaseWorker(@set);

            //Настройки импорта для 1С8
            if (Setting == null)
                throw new InvalidCastException("Не смог привести тип ImportSettingsBase к типу Setting_1C83");

            // Only null is rejected; an empty path, user name or password passes these checks and
            // goes to OneService83 as is.
            if (Setting.Path == null)
                throw new Exception("Не заполнено обязательное поле \"Путь к базе\"");

            if (Setting.UserName == null)
                throw new Exception("Не заполнено обязательное поле \"Имя пользователя\"");

            if (Setting.Password == null)
                throw new Exception("Не заполнено обязательное поле \"Пароль\"");

            //Создание сервиса 1С
            oneService = new OneService83(Setting.Path, Setting.UserName, Setting.Password);

            //Старт получения сущностей
            FillBySettings();

            //Сохранение полученных сущностей
            Save();
        }
    }
}
