/*
 * Downloads an organization's data from the GIS ZhKH HTTP service into the local database set:
 * houses and their parameters, the organization's own directories, utility volumes and quality,
 * personal accounts, metering devices and payment documents. FillDataBase drives the whole run. It
 * signs in, builds the FIAS house filter, and then handles each enabled section in turn: check the
 * user's functions, walk the service lists, delete the saved rows of each item, write fresh rows
 * and call SaveAndClear. All helpers write into the inherited set. SaveEstateObjectParameters
 * reads ojfScheme, and SetQualityRowValue maps quality types to columns through the static dic
 * table.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using GkhImport.FormSetting;
using FenveVik.Logging;
using FenveVik.Export;
using DBSetExtension;
using GkhImport.DataTranferScheme;
using FenveVik.Helpers;
using FenveVik;
using GisGkhHttp;
using GisGkhHttp.Authorize;
using GisGkhHttp.Helpers.Data;
using GisGkhHttp.Model;
using GisGkhHttp.Model.AgreementInfo;
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.Device;
using GisGkhHttp.Model.Device.Enums;
using GisGkhHttp.Model.FileDetail;
using GisGkhHttp.Model.Nsi.Result;
using GisGkhHttp.Model.Rso;
using GisGkhHttp.Model.Rso.House;
using GisGkhHttp.Model.Managment.Agreement;
using GisGkhHttp.Model.Managment.Agreement.AgreementData;
using GisGkhHttp.Resource;
using System.Runtime.InteropServices;
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods;
using GisGkhHttp.Model.Votes;
using GisGkhHttp.Model.Managment;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.HouseManagment;
using GisGkhHttp.Model.AgreementRent;
using GisGkhHttp.Model.Houses.Enums;
using GkhImport.DataTranfer;
using FenveVik.Controls.Enums;

namespace GkhImport.Form
{
    /// <summary>
    /// Import form for the GIS ZhKH HTTP source. It reads its options from Setting_gis_http, and
    /// every row is written straight into the inherited set by table and column name.
    /// </summary>
    public class Form_gis_http : ImportBase
    {
        #region Конструкторы и инициализация
        /// <summary>
        /// The form structure stays empty because FillDataBase addresses tables and columns by name
        /// instead of through a form layout.
        /// </summary>
        public Form_gis_http()
        {
            importFormStructure = new FormStructure.Structure_empty();
        }
        #endregion Конструкторы и инициализация

        #region Загрузка

        /// <summary>
        /// Signs in through the service CreateAuthorizeService picks, then loads each chosen section
        /// whose functions the user holds (CheckPermissions logs the missing ones and the section is
        /// skipped). Sections are saved one by one, so a failing section keeps what the others wrote.
        /// </summary>
        public override void FillDataBase(string dbPath, string dbClientLibPath = null, string dbCachePath = null)
        {
            // Any other settings type fails the run at once, before sign-in or any database work.
            var setting = this.importSetting as Setting_gis_http;
            if (setting == null)
                throw new InvalidCastException("Не смог привести тип ImportSettingsBase к типу Setting_gis_http");

            // The base call runs first. Every section below writes into the inherited set.
            base.FillDataBase(dbPath, dbClientLibPath, dbCachePath);

            OnLog("Авторизация на ГИС ЖКХ");
            // The client is given the database paths and cache flags along with the sign-in
            // service. ExportCustomNsi later works through this client rather than through set.
            var client = new GisGkhHttpClient(CreateAuthorizeService(setting), dbPath, dbClientLibPath, dbCachePath, setting.UseCache, setting.ClearCache);
            var service = client.Service;
            OnLog("Вошли в кабинет организации \"" + client.CurrentUser.OrgFullName + "\"");
            // A user with no function list gets an empty array. Intersect in CheckPermissions
            // would throw on null; with the empty array, every gated section logs its missing
            // functions and is skipped.
            string[] privileges = client.CurrentUser.Privileges ?? new string[0];

            // Checked rows of the FIAS filter; none means every house of the organization.
            List<string> fiasList = setting.FilterFiasList?.Where(f => f.Check && !string.IsNullOrEmpty(f.Column1)).Select(f => f.Column1.Trim()).ToList();
            // When every filter row is unchecked or blank, the empty list becomes null, so the
            // services get "no filter" rather than an empty filter. For example, three rows all
            // unchecked give Count 0, which turns into null.
            if (fiasList != null && fiasList.Count == 0) fiasList = null;

            // The house section needs the single function P_HOUSE_1.
            if (setting.OJF.Houses && CheckPermissions(privileges, GetPrivileges(DownloadSection.Houses)))
            {
                OnLog("");
                OnLog("Загрузка ОЖФ");
                foreach (var house in service.GetHouseList(fiasList))
                {
                    CheckCancel();
                    string fias = house.Address?.House?.HouseGuid;
                    OnLog("    " + house.Address?.FormattedAddress);
                    // HOME is matched by its FIAS code, so a rerun updates the same row instead of
                    // adding another. The MKD row hangs off HOME through HOME_ID.
                    var rowHOME = set.GetRowOrNew("HOME", "HOME_FIAS", fias);
                    rowHOME["HOME_ADDRESS"] = house.Address?.FormattedAddress;
                    rowHOME["HOME_OKTMO"] = house.Oktmo?.Code;
                    var rowMKD = set.GetRowOrNew("MKD", "HOME_ID", rowHOME["HOME_ID"]);
                    rowMKD["MKD_YEARCOMMIS"] = house.OperationYear;
                    double square;
                    // The area is parsed with the invariant culture and NumberStyles.Float, which
                    // allows no group separators. "1234.5" gives 1234.5, while "1234,5" fails and
                    // MKD_SHOME keeps whatever it held before.
                    if (double.TryParse(house.TotalSquare, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out square))
                        rowMKD["MKD_SHOME"] = square;

                    // The house parameters go to MKDSPECIFIED under the request type name the export reads back.
                    var types = new List<EstateObjectParamsRequestType>();
                    if (setting.OJF.Information) types.Add(EstateObjectParamsRequestType.COMMON_ATTRIBUTE_DESCRIPTION);
                    if (setting.OJF.ConstructiveElement) types.Add(EstateObjectParamsRequestType.STRUCTURAL_COMPONENTS);
                    if (setting.OJF.InNouseNetwork) types.Add(EstateObjectParamsRequestType.HOUSE_NETS);
                    foreach (var type in types)
                    {
                        // Only this house's rows of this one type are deleted. Parameter types not
                        // chosen in this run keep their saved rows.
                        DeleteSavedRows("MKDSPECIFIED", "MKD_ID", rowMKD["MKD_ID"], "MKDSPECIFIED_TYPE", type.ToString());
                        // The request takes the house Guid, the house type code and the parameter
                        // type. The type name is stored on each row so the delete above can find
                        // it next time.
                        SaveEstateObjectParameters(rowMKD["MKD_ID"], service.GetEstateObjectParamList(house.Guid, house.HouseType?.Code, ObjectType.HOUSE, type), type.ToString());
                    }
                }
                // The whole house section is saved once, after the last house.
                SaveAndClear();
            }

            if (setting.CustomNsi && CheckPermissions(privileges, GetPrivileges(DownloadSection.Nsi)))
            {
                OnLog("");
                OnLog("Загрузка справочников организации");
                // Directory loading is handled inside the client. This section adds no set rows.
                client.ExportCustomNsi();
            }

            // VolumeAndQuality shares the functions P_JKHOK_1 and P_JKHOK_2 with Breaks and
            // Appeals in GetPrivileges.
            if (setting.VAQOCRAS.VolumeAndQuality && CheckPermissions(privileges, GetPrivileges(DownloadSection.VolumeAndQuality)))
            {
                OnLog("");
                OnLog("Загрузка объемов и показателей качества коммунальных услуг");
                // The start of the period is moved to day 1 of its month. A From on day 15 becomes
                // day 1, so that month's registration period still passes the lower bound below.
                // The To bound is used as given.
                var from = new DateTime(setting.InformationPeriod.From.Year, setting.InformationPeriod.From.Month, 1);
                foreach (var info in service.GetPublicServiceVolumeAndQualityInformationList(fiasList, setting.InformationPeriod))
                {
                    // Volumes and quality belong to an agreement, kept as the AGREEMENT row the export looks them up by.
                    var rowAGREEMENT = set.GetRowOrNew("AGREEMENT", "AGREEMENT_GUID", info.AgreementInfo.Guid);
                    rowAGREEMENT["AGREEMENT_NUMBER"] = info.AgreementInfo.Number;
                    rowAGREEMENT["AGREEMENT_TYPE"] = info.AgreementInfo.AgreementType.GetText();
                    // A period with no PeriodMonth fails both lifted comparisons and is dropped
                    // here. That makes PeriodMonth.Value below safe to read for the periods that
                    // remain.
                    foreach (var period in service.GetRegistrationPeriods(info.Guid).Where(p => p.PeriodMonth >= from && p.PeriodMonth <= setting.InformationPeriod.To))
                    {
                        foreach (var house in service.GetVolumeQualityHouses(info.Guid, period.Guid))
                        {
                            CheckCancel();
                            string fias = house.Address?.HouseRef?.Code;
                            OnLog("    Договор №" + info.AgreementInfo.Number + ", " + period.PeriodMonth.Value.ToString("MM.yyyy") + ", " + house.Address?.FormattedAddress);
                            // There is one VMS row per agreement, house FIAS code, month and year.
                            // A rerun for the same month overwrites the columns of that row.
                            var rowVMS = set.GetRowOrNew("VMS", "AGREEMENT_ID", rowAGREEMENT["AGREEMENT_ID"], "VMS_HOMEFIAS", fias, "VMS_MONTH", period.PeriodMonth.Value.Month, "VMS_YEAR", period.PeriodMonth.Value.Year);
                            // A house with no volume list gets an empty array, so the row is kept
                            // but no columns are set.
                            foreach (var volume in house.VolumeInfo ?? new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods.Houses.VolumeInfo[0])
                                SetVolumeRowValue(rowVMS, volume);
                            // Quality rows use the same key as VMS but live in IQPS, and each
                            // quality type fills its own column.
                            var rowIQPS = set.GetRowOrNew("IQPS", "AGREEMENT_ID", rowAGREEMENT["AGREEMENT_ID"], "IQPS_HOMEFIAS", fias, "IQPS_MONTH", period.PeriodMonth.Value.Month, "IQPS_YEAR", period.PeriodMonth.Value.Year);
                            foreach (var quality in house.QualityInfo ?? new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods.Houses.QualityInfo[0])
                                SetQualityRowValue(rowIQPS, quality);
                        }
                    }
                }
                SaveAndClear();
            }

            if (setting.Accounts && CheckPermissions(privileges, GetPrivileges(DownloadSection.Accounts)))
            {
                OnLog("");
                OnLog("Загрузка лицевых счетов");
                var transfer = new DataTransferFromHttp();
                // The management type passed to the transfer depends on whether the signed-in
                // organization is a managing one.
                var managementType = client.CurrentUser.IsUo() ? AccountManagementType.УправляющаяОрганизация : AccountManagementType.НепосредственноеУправление;
                string status = setting.AccountManagementType == AccountManagementType.RUNNINGandCOMPLETED ? "RUNNINGandCOMPLETED" : setting.AccountManagementType.ToString();
                // The list is read lazily. Each entry is then fetched in full by its Guid before
                // being transferred.
                foreach (var account in service.GetAccountListLazy(fiasList, status))
                {
                    CheckCancel();
                    OnLog("    ЛС " + account.AccountNumber);
                    var data = service.GetAccount(account.Guid);
                    // Saved accounts are matched by number and type text. Only their
                    // ACCOUNTTOPAYER, ACCOUNTDATAHOME and ACCOUNTBASE rows are deleted; the
                    // ACCOUNTDATA row itself stays in set.
                    foreach (var rowACCOUNTDATA in set.GetRows("ACCOUNTDATA", "ACCOUNTDATA_NUMBER", data.AccountNumber, "ACCOUNTDATA_TYPE", data.AccountType.GetText()))
                        foreach (var table in new[] { "ACCOUNTTOPAYER", "ACCOUNTDATAHOME", "ACCOUNTBASE" })
                            DeleteSavedRows(table, "ACCOUNTDATA_ID", rowACCOUNTDATA["ACCOUNTDATA_ID"]);
                    transfer.AccountDataTransfer(set, data, managementType);
                }
                SaveAndClear();
            }

            if (setting.MeteringDevices && CheckPermissions(privileges, GetPrivileges(DownloadSection.Devices)))
            {
                OnLog("");
                OnLog("Загрузка приборов учета");
                // The device search takes one house at a time.
                var devices = fiasList == null ? service.GetDeviceList().Items
                    : fiasList.SelectMany(f => service.GetDeviceList(new HouseCustomSearchRequest { FiasHouseCodeList = new[] { f } }).Items).ToArray();
                foreach (var device in devices)
                {
                    CheckCancel();
                    OnLog("    ПУ " + device.DeviceNumber);
                    // The list entry only supplies RootGuid. The full device card is loaded to
                    // fill the row.
                    var data = service.GetDevice(device.RootGuid);
                    // Saved devices are matched by serial number and model. Child tables are
                    // listed before DEVICE, so a device's accounts, rooms and resources are
                    // deleted along with it.
                    foreach (var rowDEVICE in set.GetRows("DEVICE", "DEVICE_SERIALNUMBER", data.DeviceNumber, "DEVICE_MODEL", data.DeviceModelNumber))
                        foreach (var table in new[] { "DEVICEACCOUNT", "DEVICEROOM", "DEVICERES", "DEVICE" })
                            DeleteSavedRows(table, "DEVICE_ID", rowDEVICE["DEVICE_ID"]);
                    // The device rows are rebuilt from scratch from the full card.
                    TranferDeviceHidden(client, data, set);
                }
                SaveAndClear();
            }

            // The payment documents of the month chosen; GetPrivileges names no functions for them.
            if (setting.Payments)
            {
                OnLog("");
                OnLog("Загрузка платежных документов за " + setting.PeriodForPayments.ToString("MM.yyyy"));
                var transfer = new DataTransferFromHttp();
                // The month and year of PeriodForPayments select the documents. Any day part is
                // ignored.
                foreach (var item in service.GetPaymentDocumentList(setting.PeriodForPayments.Month, setting.PeriodForPayments.Year).PaymentItems)
                {
                    // An item without documents gets an empty array and adds no rows.
                    foreach (var document in item.PaymentDocuments ?? new GisGkhHttp.Model.Payment.PaymentDocument[0])
                    {
                        CheckCancel();
                        OnLog("    ЛС " + item.AccountNumber + ", платежный документ " + item.PaymentDocumentNumber);
                        var data = service.GetPaymentDocServices(document.Guid);
                        // All five payment tables are cleared by document number before
                        // AddPaymentDocServices writes the document again.
                        foreach (var table in new[] { "PAYMENTDOC", "PAYMENTDOCSERVICES", "PAYMENTDOCDEBT", "PAYMENTCAP", "PAYMENTPENALTY" })
                            DeleteSavedRows(table, "PAYMENTDOC_NUMBER", data.PaymentDocumentNumber);
                        transfer.AddPaymentDocServices(set, data);
                    }
                }
                // Payment documents are saved last. An exception in an earlier section leaves this
                // section unloaded.
                SaveAndClear();
            }
        }

        #endregion Загрузка

        #region Private Fields

        /// <summary>
        /// SaveEstateObjectParameters asks this scheme for the column of each attribute code only
        /// to log codes it does not know. The value itself is stored under its code.
        /// </summary>
        private GkhImport.DataTranferScheme.OJFDataScheme ojfScheme = new OJFDataScheme();

        #endregion

        #region Private Methods

        /// <summary>
        /// The helpers of the sections add their rows with NewRow, so the saved rows they replace
        /// are deleted first (on the next Save); only the rows matching the pairs go, which keeps
        /// other houses, accounts, devices and documents that the run does not load.
        /// </summary>
        void DeleteSavedRows(string table, params object[] nameValuePair)
        {
            var rows = set.GetRows(table, nameValuePair);
            // The found rows are added to set before being marked deleted, so the deletion is
            // written by set's next save.
            set.AddRows(rows);
            rows.DeleteRows();
        }

        /// <summary>
        /// Builds a new DEVICE row and its DEVICEACCOUNT, DEVICEROOM and DEVICERES rows from a full
        /// device card. Guids are turned into names through the client.tempData lookup lists. Each
        /// lookup uses Single, so a Guid missing from a list, or listed twice, throws and ends the
        /// run.
        /// </summary>
        private static void TranferDeviceHidden(GisGkhHttpClient client, Device currentDevice, DBSet set)
        {
            var rowDEVICE = set.NewRow("DEVICE", true);
            var DEVICE_TYPE = client.tempData.DeviceTypes.Where(p => p.Guid == currentDevice.DeviceType.Guid).Single().DeviceTypeName;
            rowDEVICE["DEVICE_TYPE"] = DEVICE_TYPE;
            // Only the first linked house and flat are stored. With no house, FirstOrDefault gives
            // null and the column stays null.
            rowDEVICE["DEVICE_FIAS"] = currentDevice.Houses.FirstOrDefault()?.Address.House.HouseGuid;
            rowDEVICE["DEVICE_APARTMENT"] = currentDevice.Apartments.FirstOrDefault()?.FlatNumber;
            rowDEVICE["DEVICE_STATUS"] = currentDevice.Status.GetText();
            // The archiving reason is filled only for archived devices.
            if (currentDevice.Status == DeviceStatus.Archived)
                rowDEVICE["DEVICE_ANNULMENTREASON"] = currentDevice.ArchivingReason?.DeviceArchivingReason;

            // For individual devices, house type code "1" gives "Многоквартирный" and any other
            // code gives "Жилой". A device with no house yields null, which is not "1", so it also
            // gets "Жилой".
            if (DEVICE_TYPE == "Индивидуальный")
                rowDEVICE["DEVICE_HOUSETYPE"] = currentDevice.Houses.FirstOrDefault()?.HouseType.Code == "1" ? "Многоквартирный" : "Жилой";

            rowDEVICE["DEVICE_SERIALNUMBER"] = currentDevice.DeviceNumber;
            rowDEVICE["DEVICE_MARK"] = currentDevice.DeviceBrand;
            rowDEVICE["DEVICE_MODEL"] = currentDevice.DeviceModelNumber;
            // Only the date part of each timestamp is kept.
            rowDEVICE["DEVICE_DATESEAL"] = currentDevice.SealingDateTime?.RawDateTime?.Date;
            rowDEVICE["DEVICE_DATEINSTALL"] = currentDevice.InstallationDateTime?.RawDateTime?.Date;
            rowDEVICE["DEVICE_DATESTART"] = currentDevice.OperationDateTime?.RawDateTime?.Date;
            rowDEVICE["DEVICE_REMOTE"] = currentDevice.RemoteMeteringInfo;

            // Multi-resource flag, installation place and transformation ratio are filled only for
            // individual and collective devices.
            if (DEVICE_TYPE == "Индивидуальный" || DEVICE_TYPE == "Коллективный (общедомовой)")
            {
                rowDEVICE["DEVICE_MULTIRES"] = GisGkhHttp.Data.DataBase.IsTrue(currentDevice.ResourcesAmountIsDefinedByDevices);
                rowDEVICE["DEVICE_MULTIRESPLACE"] = currentDevice.InstallationPlace.GetText();
                rowDEVICE["DEVICE_COEF"] = currentDevice.TransformationRatio;
            }

            rowDEVICE["DEVICE_TEMP"] = currentDevice.TemperatureSensingElementInfo;
            rowDEVICE["DEVICE_PRESS"] = currentDevice.PressureSensingElementInfo;
            rowDEVICE["DEVICE_DATELASTCHECK"] = currentDevice.LastCalibrationDateTime?.RawDateTime?.Date;

            // The calibration interval is stored by its name from the lookup list, and only when
            // the device has one.
            if (currentDevice.DeviceCalibrationInterval != null)
                rowDEVICE["DEVICE_CHECKINTERVAL"] = client.tempData.CalibrationIntervals.Where(p => p.Guid == currentDevice.DeviceCalibrationInterval.Guid).Single().CalibrationInterval;

            // Each account number gets its own DEVICEACCOUNT row, and repeated numbers give
            // repeated rows.
            if (currentDevice.Accounts != null && currentDevice.Accounts.Count() > 0)
            {
                List<string> accounts = currentDevice.Accounts.Select(p => p.AccountNumber).ToList();
                foreach (string account in accounts)
                {
                    set.NewRow("DEVICEACCOUNT", "DEVICE_ID", rowDEVICE["DEVICE_ID"], "DEVICEACCOUNT_NUMBER", account);
                }
            }

            if (currentDevice.RoomRefList != null && currentDevice.RoomRefList.Count() > 0)
            {
                List<string> rooms = currentDevice.RoomRefList.Select(p => p.RoomNumber).ToList();
                foreach (string room in rooms)
                {
                    set.NewRow("DEVICEROOM", "DEVICE_ID", rowDEVICE["DEVICE_ID"], "DEVICEROOM_NUMBER", room);
                }
            }

            // Every base reading becomes a DEVICERES row of type BASE. The resource is named
            // through the resource-to-unit link list.
            foreach (BaseMetering baseMetering in currentDevice.BaseMeteringList)
            {
                var rowDEVICERES = set.NewRow("DEVICERES", "DEVICE_ID", rowDEVICE["DEVICE_ID"]);
                rowDEVICERES["DEVICERES_TYPE"] = "BASE";
                rowDEVICERES["DEVICERES_RES"] = client.tempData.MunicipalResourceAndMeteringDeviceOkeiUnitLink.Where(p => p.MunicipalResource.Guid == baseMetering.MunicipalResourceAndOkeiLink.MunicipalResource.Guid).Single().MunicipalResource.MunicipalResourceName;
                rowDEVICERES["DEVICERES_T1"] = baseMetering.Metering1;
                rowDEVICERES["DEVICERES_T2"] = baseMetering.Metering2;
                rowDEVICERES["DEVICERES_T3"] = baseMetering.Metering3;
                // For electricity, the tariff type follows which readings are present. T1 alone is
                // single-rate, T1 and T2 is two-rate, all three is three-rate. Any other pattern,
                // such as T2 without T1, leaves DEVICE_TARIFFTYPE unset. With several electricity
                // rows, the last matching one wins.
                if (rowDEVICERES["DEVICERES_RES"].ToString() == "Электрическая энергия")
                {
                    if (baseMetering.Metering1 != null && baseMetering.Metering2 == null && baseMetering.Metering3 == null) rowDEVICE["DEVICE_TARIFFTYPE"] = "Однотарифный";
                    else if (baseMetering.Metering1 != null && baseMetering.Metering2 != null && baseMetering.Metering3 == null) rowDEVICE["DEVICE_TARIFFTYPE"] = "Двухтарифный";
                    else if (baseMetering.Metering1 != null && baseMetering.Metering2 != null && baseMetering.Metering3 != null) rowDEVICE["DEVICE_TARIFFTYPE"] = "Трехтарифный";
                }
            }
        }

        /// <summary>
        /// Maps a section to the function codes that open it. VolumeAndQuality, Breaks and Appeals
        /// share one list, and so do both rent sections. A value outside the switch throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        string[] GetPrivileges(DownloadSection section)
        {
            switch (section)
            {
                case DownloadSection.Agreements:
                    return new string[] { "P_AGREEMENT_1", "P_AGREEMENT_2", "P_AGREEMENT_5" };
                case DownloadSection.ReportContract:
                    return new string[] { "P_AGREEMENT_3" };
                case DownloadSection.PaymentContract:
                    return new string[] { "P_AGREEMENT_6" };
                case DownloadSection.Houses:
                    return new string[] { "P_HOUSE_1" };
                case DownloadSection.TechState:
                    return new string[] { "P_JKHOTC_1" };
                case DownloadSection.Nsi:
                    return new string[] { "P_NSI_1", "P_NSI_2", "P_NSI_3", "P_NSI_4", "P_NSI_5", "P_NSI_6", "P_NSI_7", "P_NSI_8", "P_RZIS_1", "P_RZIS_2" };
                case DownloadSection.HouseManagment:
                    return new string[] { "P_WORK_9", "P_WORK_5" };
                case DownloadSection.AgreementWork:
                    return new string[] { "P__DOGPOD_1", "P__DOGPOD_2" };
                case DownloadSection.Devices:
                    return new string[] { "P_DEVICE_1" };
                case DownloadSection.Protocols:
                    return new string[] { "P_VOTING_1", "P_VOTING_2", "P_VOTING_3" };
                case DownloadSection.Accounts:
                    return new string[] { "P_ACCOUNT_1" };
                case DownloadSection.VolumeAndQuality:
                case DownloadSection.Breaks:
                case DownloadSection.Appeals:
                    return new string[] { "P_JKHOK_1", "P_JKHOK_2" };
                case DownloadSection.Rso:
                    return new string[] { "P_DR_1", "P_DR_2", "P_DR_3" };
                case DownloadSection.AgreementRent:
                    return new string[] { "P_RENT_AGREEMENT_1", "P_RENT_AGREEMENT_2" };
                case DownloadSection.AgreementRentPayment:
                    return new string[] { "P_RENT_AGREEMENT_1", "P_RENT_AGREEMENT_2" };
                case DownloadSection.HOAMember:
                    return new string[] { "P_RTSZH_01", "P_RTSZH_02" };
                case DownloadSection.InsuranceProducts:
                    return new string[] { "P_STRAX_1" };
                default:
                    throw new ArgumentOutOfRangeException(nameof(section));
            }
        }

        /// <summary>
        /// By default, holding any one required code is enough; with allRequired, every code is
        /// needed. On failure, each required code is logged by its display name, or by the code
        /// itself when the name lookup finds nothing. For example, holding only P_NSI_3 passes the
        /// Nsi check.
        /// </summary>
        bool CheckPermissions(string[] currentPrivileges, string[] requiredPrivileges, bool allRequired = false)
        {
            var messagePattern1 = "Для выполнения операции у пользователя должна быть функция:{0}";
            var messagePattern2 = "Для выполнения операции у пользователя должны быть функции:{0}";
            var messagePattern3 = "Для выполнения операции у пользователя должна быть одна из функций:{0}";

            List<string> privilegesName = new List<string>();

            if (allRequired)
            {
                // Required {A, B} against current {B, C} gives the intersection {B}. Its count of
                // 1 is not 2, so the check fails and both names are logged.
                var union = requiredPrivileges.Intersect(currentPrivileges).ToList();
                if (union.Count() == requiredPrivileges.Count())
                    return true;
                else
                {
                    foreach (var requiredPrivilege in requiredPrivileges)
                        privilegesName.Add(GisGkhHttp.Resource.Privileges.GetPrivilegeByCode(requiredPrivilege)?.name ?? requiredPrivilege);

                    // One required code uses the singular message. Several are listed one per line
                    // under the plural message.
                    if (requiredPrivileges.Count() == 1)
                        OnLog(string.Format(messagePattern1, Environment.NewLine + privilegesName.First()));
                    else
                        OnLog(string.Format(messagePattern2, Environment.NewLine + string.Join(Environment.NewLine, privilegesName.ToArray())));
                    return false;
                }
            }
            else
            {
                // Every call in FillDataBase takes this branch, where a single shared code is
                // enough.
                var union = requiredPrivileges.Intersect(currentPrivileges).ToList();
                if (union.Count() > 0)
                    return true;
                else
                {
                    foreach (var requiredPrivilege in requiredPrivileges)
                        privilegesName.Add(GisGkhHttp.Resource.Privileges.GetPrivilegeByCode(requiredPrivilege)?.name ?? requiredPrivilege);

                    if (requiredPrivileges.Count() == 1)
                        OnLog(string.Format(messagePattern1, Environment.NewLine + privilegesName.First()));
                    else
                        OnLog(string.Format(messagePattern3, Environment.NewLine + string.Join(Environment.NewLine, privilegesName.ToArray())));
                    return false;
                }
            }
        }

        /// <summary>
        /// The volume is routed to a VMS column by the service name. Names not listed here are
        /// ignored. A repeated service overwrites the earlier value.
        /// </summary>
        private void SetVolumeRowValue(DBRow volumeInfoRow, GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods.Houses.VolumeInfo volumeInfo)
        {
            switch (volumeInfo.MunicipalService.Name)
            {
                case "Отопление":
                    volumeInfoRow["VMS_HEATING"] = volumeInfo.Value;
                    break;
                case "Холодное водоснабжение":
                    volumeInfoRow["VMS_COLDWATER"] = volumeInfo.Value;
                    break;
                case "Горячее водоснабжение":
                    volumeInfoRow["VMS_HOTWATER"] = volumeInfo.Value;
                    break;
                case "Отведение сточных вод":
                    volumeInfoRow["VMS_WW"] = volumeInfo.Value;
                    break;
                case "Электроснабжение":
                    // Electricity can carry up to three values. The second and third are written
                    // only when present, so a missing one does not clear a value already in the
                    // row.
                    volumeInfoRow["VMS_ELECTRICITY1"] = volumeInfo.Value;
                    if (volumeInfo.ValueSecond != null)
                        volumeInfoRow["VMS_ELECTRICITY2"] = volumeInfo.ValueSecond;
                    if (volumeInfo.ValueThird != null)
                        volumeInfoRow["VMS_ELECTRICITY3"] = volumeInfo.ValueThird;
                    break;
                case "Газоснабжение":
                    volumeInfoRow["VMS_GAS"] = volumeInfo.Value;
                    break;
                case "Обращение с твердыми коммунальными отходами":
                    volumeInfoRow["VMS_SMW"] = volumeInfo.Value;
                    break;
            }
        }

        /// <summary>
        /// A Boolean result is stored as "Соответствует" or "Не соответствует"; otherwise the text
        /// result is stored. When both are null, nothing is written. A type missing from dic makes
        /// Single throw.
        /// </summary>
        private void SetQualityRowValue(DBRow qualityInfoRow, GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods.Houses.QualityInfo qualityInfo)
        {
            if (qualityInfo.BooleanValue != null)
            {
                if ((bool)qualityInfo.BooleanValue)
                {
                    qualityInfoRow[dic.Where(p => p.Key == qualityInfo.Type).Single().Value] = "Соответствует";
                }
                else
                {
                    qualityInfoRow[dic.Where(p => p.Key == qualityInfo.Type).Single().Value] = "Не соответствует";
                }
            }
            else if (qualityInfo.StringValue != null)
            {
                qualityInfoRow[dic.Where(p => p.Key == qualityInfo.Type).Single().Value] = qualityInfo.StringValue;
            }
        }

        /// <summary>
        /// Writes one MKDSPECIFIED row per non-empty value, taking both the single Value and the
        /// Values list. A null list adds nothing. The row stores the attribute code and, when
        /// given, the request type name.
        /// </summary>
        void SaveEstateObjectParameters(object MKD_ID, List<GisGkhHttp.Model.Houses.EstateObjectParams.EstateObjectParam> objectParams, string type)
        {
            if (objectParams == null) return;
            foreach (var hfd in objectParams)
            {

                var column = ojfScheme.GetColumnByCode(hfd.HousingFundAttributeDescription.Code);
                // Unknown codes are logged only for attributes without children. A row is still
                // written for the value even when no column is found.
                if (column == null && hfd.HousingFundAttributeDescription.HasChildren == false)
                    OnLog("Не найден код  " + hfd.HousingFundAttributeDescription.Code + " - Обратитесь в тех. поддержку", LogLevel.Error);

                var allvalues = new List<GisGkhHttp.Model.Houses.EstateObjectParams.Value>();
                if (hfd.Value != null) allvalues.Add(hfd.Value);
                if (hfd.Values != null) allvalues.AddRange(hfd.Values);


                foreach (var value in allvalues)
                {
                    // Later checks overwrite earlier ones, so the precedence is String, then Real,
                    // Logical, Integer, Enumeration, Data. A value with Integer 5 and String "5
                    // эт." stores "5 эт.". A value with no field set adds no row.
                    object v = null;

                    if (value.Data.HasValue) v = value.Data;

                    if (value.Enumeration != null) v = value.Enumeration.Name;

                    if (value.Integer.HasValue) v = value.Integer.Value;

                    if (value.Logical.HasValue) v = value.Logical.Value ? "Да" : "Нет";

                    if (value.Real.HasValue) v = value.Real;

                    if (value.String != null) v = value.String;

                    if (v != null)
                    {

                        var row = set.NewRow("MKDSPECIFIED", new object[] { "MKD_ID", MKD_ID });
                        row["MKDSPECIFIED_CODE"] = hfd.HousingFundAttributeDescription.Code;
                        row["MKDSPECIFIED_VALUE"] = v;
                        if (type != null) row["MKDSPECIFIED_TYPE"] = type;

                    }
                }

            }

        }

        /// <summary>
        /// Each file is fetched by its content Guid. DownloadFile catches its own errors, so one
        /// failed file does not stop the rest.
        /// </summary>
        void DownloadFiles(GisGkhHttp.GisService service, string context, FileDetails[] fileDetails, string directory)
        {
            foreach (var detail in fileDetails)
            {
                DownloadFile(service, context, detail.ContentGuid, directory);
            }
        }

        /// <summary>
        /// Downloads the file to a local path and asks the service for its name. It then moves the
        /// file into the target directory under that name, and logs any error.
        /// </summary>
        void DownloadFile(GisGkhHttp.GisService service, string context, string contentGuid, string directory)
        {
            try
            {
                string curdir = directory;
                GisGkhHttp.Helpers.Data.FileData file = service.DownloadFile(context, contentGuid);
                FileDetail fileDetail = service.GetFileDetails(contentGuid);
                // A relative directory is taken under the current directory. An absolute one is
                // kept as is, since Path.Combine returns a rooted second part unchanged.
                curdir = Path.Combine(Environment.CurrentDirectory, curdir);
                if (!Directory.Exists(curdir)) Directory.CreateDirectory(curdir);
                // The base path ends with a separator so the prefix test matches whole folders.
                // With a base of "out", a target in "out2" does not pass.
                string baseDir = Path.GetFullPath(curdir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                curdir = Path.GetFullPath(Path.Combine(baseDir, fileDetail.FileName));
                // A name that resolves outside the target directory, for example through "..", is
                // refused. The exception is caught and logged below.
                if (!curdir.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                    throw new InvalidOperationException("Недопустимое имя файла: " + fileDetail.FileName);
                // Any existing file of that name is removed first, since File.Move throws when the
                // destination exists.
                if (File.Exists(curdir)) File.Delete(curdir);
                File.Move(file.LocalPath, curdir);

            }
            catch (Exception ex)
            {
                // Only the message is logged, and the caller carries on with the next file.
                OnLog(ex.Message);
            }
        }

        /// <summary>
        /// Picks the sign-in service by stand kind. The Sit01 and Sit02 stands take an extra stand
        /// login and password. Prod signs in through ESIA by login and password together with the
        /// INN and OGRN. Any other kind throws before a client is created.
        /// </summary>
        static GisGkhHttp.Authorize.AuthorizeService CreateAuthorizeService(Setting_gis_http settings)
        {
            if (settings.StendKind == GisGkhExportSetting.StendKind.Sit01)
            {
                return new GisGkhHttp.Authorize.AuthorizeSit01Service(settings.UserName, settings.UserPassword, settings.SitLogin, settings.SitPassword);
            }
            else if (settings.StendKind == GisGkhExportSetting.StendKind.Sit02)
            {
                return new GisGkhHttp.Authorize.AuthorizeSit02Service(settings.UserName, settings.UserPassword, settings.SitLogin, settings.SitPassword);
            }
            else if (settings.StendKind == GisGkhExportSetting.StendKind.Prod)
            {
                return new GisGkhHttp.Authorize.AuthorizeGeneralService(settings.UserName, settings.UserPassword, EsiaAuthType.UserLoginAndPassword, settings.INN, settings.OGRN);
            }
            else
                throw new ArgumentException(@"Выбранный способ авторизации не поддерживается");
        }

        /// <summary>
        /// True gives "Следующий"; false or null gives "Текущий".
        /// </summary>
        static string ConvertCurrentFollowingName(bool? currentFollowing)
        {
            if (currentFollowing == true)
                return "Следующий";
            else
                return "Текущий";
        }

        /// <summary>
        /// -1 gives "последний день месяца", null stays null, and any other day gives its number as
        /// text, so 25 becomes "25".
        /// </summary>
        static string ConvertDayName(int? day)
        {
            if (day == -1)
                return "последний день месяца";
            else
                return day?.ToString();
        }

        /// <summary>
        /// Only true gives "Да"; false and null both give "Нет".
        /// </summary>
        static string ConvertYesNoName(bool? yesNo)
        {
            if (yesNo == true)
                return "Да";
            else
                return "Нет";
        }

        /// <summary>
        /// True gives the per-contract wording; false and null give the per-housing-object wording.
        /// </summary>
        static string ConvertRsoBy(bool? rsoBy)
        {
            if (rsoBy == true)
                return "в разрезе договора";
            else
                return "в разрезе объектов жилищного фонда";
        }

        /// <summary>
        /// Maps a quality indicator type to its IQPS column. SetQualityRowValue finds the entry
        /// with Single, so each type must appear exactly once here.
        /// </summary>
        private static readonly Dictionary<string, string> dic = new Dictionary<string, string>
        {
            { "COLD_WATER_1", "IQPS_COLDWATER1" },
            { "COLD_WATER_2", "IQPS_COLDWATER2" },
            { "COLD_WATER_3", "IQPS_COLDWATER3" },
            { "COLD_WATER_4", "IQPS_COLDWATER4" },
            { "HOT_WATER_1", "IQPS_HOTWATER1" },
            { "HOT_WATER_2", "IQPS_HOTWATER2" },
            { "HOT_WATER_3", "IQPS_HOTWATER3" },
            { "HOT_WATER_4", "IQPS_HOTWATER4" },
            { "HOT_WATER_5", "IQPS_HOTWATER5" },
            { "HOT_WATER_6", "IQPS_HOTWATER6" },
            { "HOT_WATER_7", "IQPS_HOTWATER7" },
            { "HOT_WATER_8", "IQPS_HOTWATER8" },
            { "HOT_WATER_9", "IQPS_HOTWATER9" },
            { "HOT_WATER_10", "IQPS_HOTWATER10" },
            { "HOT_WATER_11", "IQPS_HOTWATER11" },
            { "HOT_WATER_12", "IQPS_HOTWATER12" },
            { "HOT_WATER_13", "IQPS_HOTWATER13" },
            { "ELECTRICITY_1", "IQPS_ELECTRICITY1" },
            { "ELECTRICITY_2", "IQPS_ELECTRICITY2" },
            { "GAS_1", "IQPS_GAS1" },
            { "GAS_2", "IQPS_GAS2" },
            { "GAS_3", "IQPS_GAS3" },
            { "GAS_4", "IQPS_GAS4" },
            { "HEATING_1", "IQPS_HEATING1" },
            { "HEATING_2", "IQPS_HEATING2" },
            { "HEATING_3", "IQPS_HEATING3" },
            { "HEATING_4", "IQPS_HEATING4" },
            { "HEATING_5", "IQPS_HEATING5" }
        };

        #endregion

        #region Nested Types

        /// <summary>
        /// Keys for GetPrivileges. The numbers are set explicitly from 0 to 18.
        /// </summary>
        private enum DownloadSection
        {
            Agreements = 0,
            ReportContract = 1,
            PaymentContract = 2,
            Houses = 3,
            TechState = 4,
            Nsi = 5,
            HouseManagment = 6,
            AgreementWork = 7,
            Devices = 8,
            Protocols = 9,
            Accounts = 10,
            VolumeAndQuality = 11,
            Breaks = 12,
            Appeals = 13,
            Rso = 14,
            AgreementRent = 15,
            AgreementRentPayment = 16,
            HOAMember = 17,
            InsuranceProducts = 18
        }

        #endregion
    }
}
