/*
 * Holds the settings for filling GIS templates: one flag or nested expandable object per section,
 * a payment period and a user-data clearing flag, all edited through a property grid. The
 * parameterless constructor turns every section and sub-section on and sets the payment period to
 * one month before today. The constructor taking a GisGkhHttpExportSetting first runs those
 * defaults and then overwrites the sections from the export setting. On that path it merges
 * several export flags into single section flags and splits the account unloading method into two
 * flags. ClearUserData is assigned on neither path and stays false.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using GkhImport.FormSetting.Elements;
using FenveVik.Controls;
using FenveVik.Export;
using Newtonsoft.Json;

namespace GkhImport.FormSetting
{
    public class Setting_gis_template : ImportSettingBase
    {
        /// <summary>
        /// Always reports gis_template, whatever the property values are.
        /// </summary>
        public override ImportType ImportType
        {
            get { return ImportType.gis_template; }
        }

        public Setting_gis_template()
        {
            SetDefVaules();
        }

        /// <summary>
        /// Chains to this() so every property has a default before SetExportSetting runs. Only the
        /// properties that SetExportSetting assigns are replaced.
        /// </summary>
        public Setting_gis_template(GisGkhHttpExportSetting exportSetting) : this()
        {
            SetExportSetting(exportSetting);
        }

        /// <summary>
        /// Dereferences exportSetting, exportSetting.House and, inside the DU constructor,
        /// exportSetting.Contract. A null in any of them throws NullReferenceException.
        /// </summary>
        private void SetExportSetting(GisGkhHttpExportSetting exportSetting)
        {
            // Each nested object is built afresh from its part of the export setting and replaces
            // the default object rather than changing it.
            DU = new DU(exportSetting.Contract);
            OJF = new OJF(exportSetting.House);
            OJFTechState = new OJFTechState(exportSetting.House.HouseTechState);
            CustomNsi = exportSetting.CustomNsi;
            NsiContractObject = exportSetting.NsiContractObject;
            // One section flag stands for three export flags and is true when any of them is on.
            // For example, with only WorkPlan set it is true.
            HouseManagment = exportSetting.WorkList
                             || exportSetting.WorkPlan
                             || exportSetting.WorkFix;
            AgreementWork = exportSetting.AgreementWork;
            Protocols = exportSetting.Protocol;
            VAQOCRAS = new VAQOCRAS(exportSetting);
            // True whenever accounts are unloaded in any mode other than None. It is also true
            // when service payments are on, even if the mode is None.
            Accounts = exportSetting.Account != FenveVik.Controls.Enums.AccountUnloadingMethod.None
                       || exportSetting.ServicePayments;
            // True only for the ByExcel method. Any other method, including None, gives false.
            AccountGroundsByExcel = exportSetting.Account == FenveVik.Controls.Enums.AccountUnloadingMethod.ByExcel;
            MeteringDevices = exportSetting.Device;
            MeterReadings = exportSetting.MeterReadings;
            DR = exportSetting.SupplyResourceContract;
            // ServicePayments feeds both this flag and Accounts above, so enabling payments also
            // enables accounts.
            Payments = exportSetting.ServicePayments;
            // Recomputed here rather than taken from exportSetting. AddMonths keeps the day but
            // clamps it to the previous month's length, so the 31st becomes the 30th when that
            // month has 30 days. Only the month matters, since the whole month of this date is
            // exported.
            PeriodForPayments = DateTime.Today.AddMonths(-1);
            // Either acknowledgements or notifications on the export side turns on this combined
            // section.
            AcquringNotificationsAcknowledge = exportSetting.AcquringAcknowledge
                                               || exportSetting.AcquringNotifications;
            AgreementRent = exportSetting.AgreementRent;
            // Rent agreements bring their payments along: true if either AgreementRent or
            // AgreementRentPayment is set.
            AgreementRentPayment = exportSetting.AgreementRent
                                   || exportSetting.AgreementRentPayment;
            InsuranceProducts = exportSetting.Insurance;
            HoaMember = exportSetting.HoaMember;
            WorkEstimation = exportSetting.WorkEstimation;
        }

        /// <summary>
        /// Defaults shared by both constructors: every section flag and every nested sub-flag is
        /// turned on. AccountGroundsByExcel and ClearUserData are not assigned here and stay false.
        /// </summary>
        private void SetDefVaules()
        {
            DU = new DU()
            {
                Contracts = true,
                PaymentContract = true,
                ReportContract = true
            };
            OJF = new OJF()
            {
                Houses = true,
                Information = true,
                Porches = true,
                Apartment = true,
                ConstructiveElement = true,
                InNouseNetwork = true,
                Lift = true
            };
            OJFTechState = new OJFTechState()
            {
                InspectionsONE = true,
                InspectionsTWO = true,
                InspectionsTHREE = true,
                InspectionsFOUR = true,
                InspectionsFIVE = true,
                InspectionsSIX = true,
                InspectionsSEVEN = true,
                InspectionsEIGHT = true,
                InspectionsNINE = true,
                InspectionsTEN = true,
                InspectionsELEVEN = true,
                InspectionsTWELVE = true,
            };
            // Both flags start on here, whereas Setting_gis_api starts its own CustomNsi off.
            CustomNsi = true;
            NsiContractObject = true;

            HouseManagment = true;
            AgreementWork = true;
            Protocols = true;

            VAQOCRAS = new VAQOCRAS()
            {
                VolumeAndQuality = true,
                PeriodBreaks = true,
                CustomerAppeals = true
            };

            Accounts = true;
            MeteringDevices = true;
            MeterReadings = true;
            DR = true;


            Payments = true;
            // Uses the same one-month-back rule as SetExportSetting, so a fresh setting targets
            // the previous month on either path.
            PeriodForPayments = DateTime.Today.AddMonths(-1);
            AcquringNotificationsAcknowledge = true;

            AgreementRent = true;
            AgreementRentPayment = true;

            InsuranceProducts = true;

            HoaMember = true;

            WorkEstimation = true;
        }

        /// <summary>
        /// Очистка пользовательских данных
        /// </summary>
        public bool ClearUserData { get; set; }

        /// <summary>
        /// ExpandableObjectConverter lets the grid open this object's own flags. SetExportSetting
        /// replaces it with one built from exportSetting.House.HouseTechState.
        /// </summary>
        [Category("Разделы")]
        [DisplayName(" 2.1. Оценка технического состояния для ОЖФ")]
        [Description("Настройки по выгрузки Оценка технического состояния для ОЖФ")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public OJFTechState OJFTechState { get; set; }

        [Category("Разделы")]
        [DisplayName("10. Оценка качества")]
        [Description("Выгружать зафиксированные работы и услуги организации")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool WorkEstimation { get; set; }

        /// <summary>
        /// Holds a DU object, so the collapsed grid row shows DU.ToString: "Да" when any of its
        /// three flags is on.
        /// </summary>
        [Category("Разделы")]
        [DisplayName("01. ДУ")]
        [Description("Настройки по загрузки Договора управления")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public DU DU { get; set; }

        [Category("Разделы")]
        [DisplayName("02. ОЖФ")]
        [Description("Разделы по загрузки ОЖФ")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public OJF OJF { get; set; }

        [Category("Разделы")]
        [DisplayName("03. Справочники организации")]
        [Description("Загружать справочники организации: Дополнительные услуги, Коммунальные услуги, Работы и услуги организации")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool CustomNsi { get; set; }

        [Category("Разделы")]
        [DisplayName("6.1 Услуги ОЖФ ")]
        [Description("Добавить коммунальные/дополнительные услуги в список услуг ОЖФ(листы: КомУслОжф, ДопУслОжф)")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool NsiContractObject { get; set; }

        [Category("Разделы")]
        [DisplayName("04. Управление объектом")]
        [Description("Загружать \"Перечни работ и услуг\", \"Планирование работ и услуг\", \"Фиксация работ и услуг\"")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool HouseManagment { get; set; }

        [Category("Разделы")]
        [DisplayName("05. ДОУ")]
        [Description("Загружать Договоры оказания услуг")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool AgreementWork { get; set; }

        [Category("Разделы")]
        [DisplayName("06. Протоколы голосований")]
        [Description("Загружать Протоколы голосований")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool Protocols { get; set; }

        /// <summary>
        /// Marked read-only for the grid, so its value comes from the constructors. By default all
        /// three sub-flags are on; otherwise it is built from the whole export setting.
        /// </summary>
        [Category("Разделы")]
        [DisplayName("07. Объем и качество коммунальных ресурсов и услуг")]
        [Description("Разделы по загрузки Договора управления")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [ReadOnly(true)]
        public VAQOCRAS VAQOCRAS { get; set; }

        [Category("Разделы")]
        [DisplayName("10. Лицевые счета")]
        [Description("Загружать Лицевые Счета")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool Accounts { get; set; }

        /// <summary>
        /// SetDefVaules gives it no value, so it is false unless SetExportSetting finds the ByExcel
        /// method.
        /// </summary>
        [Category("Разделы")]
        [DisplayName("10. Основания ЛС")]
        [Description("Загружать Основания Лицевые Счета")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool AccountGroundsByExcel { get; set; }

        [Category("Разделы")]
        [DisplayName("11. Приборы учета")]
        [Description("Загружать приборы учета")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool MeteringDevices { get; set; }

        [Category("Разделы")]
        [DisplayName("12. Показания приборов учета")]
        [Description("Загружать показания приборов учета")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool MeterReadings { get; set; }

        [Category("Разделы")]
        [DisplayName("14. Договор ресурсоснабжения")]
        [Description("Загружать Договоры ресурсоснабжения")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool DR { get; set; }


        [Category("Разделы")]
        [DisplayName("13. Платежки (услуги)")]
        [Description("Загружать платежные документы (платежки за услуги)")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool Payments { get; set; }

        /// <summary>
        /// Both constructors set this to today minus one month, so a fresh setting targets the
        /// previous month.
        /// </summary>
        [Category("Разделы")]
        [DisplayName("13. Период выгрузки платежек, оплат и квитирований")]
        [Description("Период, за который выгружать платежные документы - выгружается весь месяц указанной даты")]
        [TypeConverter(typeof(MYDateTimeConverter))]
        public DateTime PeriodForPayments { get; set; }

        [Category("Разделы")]
        [DisplayName("15. Оплаты и квитирования")]
        [Description("Загружать оплаты платежных документов и квитирования (распределение оплат по отдельным услугам в платежном документе)")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool AcquringNotificationsAcknowledge { get; set; }

        [Category("Разделы")]
        [DisplayName("16. ДОИ")]
        [Description("Загружать договоры общего имущества")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool AgreementRent { get; set; }

        [Category("Разделы")]
        [DisplayName("17. ДОИ Оплаты")]
        [Description("Загружать оплаты для ДОИ")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool AgreementRentPayment { get; set; }

        [Category("Разделы")]
        [DisplayName("18. Страховые продукты")]
        [Description("Загружать данные по страховым продуктам")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool InsuranceProducts { get; set; }

        [Category("Разделы")]
        [DisplayName("18. Собственники и члены ТСЖ, кооператива")]
        [Description("Загружать реестр членов ТСЖ, кооператива")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool HoaMember { get; set; }
    }
}
