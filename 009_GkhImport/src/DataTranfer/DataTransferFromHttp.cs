/*
 * Copies records fetched through GisGkhHttpClient into DBSet tables: meter devices with their
 * accounts, rooms and base readings; payment documents with their charges, debts, capital-repair
 * contributions and penalties; and account records with grounds, a payer link and premises.
 * TranferDevice is static and uses the client's tempData reference lists to turn GUIDs into names.
 * The payment and account methods are instance methods that share the optional _writer trace.
 * AddPaymentDocServices writes a document header and sends it down either the debt path or the
 * current-charges path, and the current-charges path looks up recalculation, reference and
 * piecemeal details by service GUID. Child rows are linked to their parents by DEVICE_ID,
 * ACCOUNTDATA_ID or the payment document number.
 */
using System;
using System.IO;
using System.Linq;
using DBSetExtension;
using GisGkhHttp;
using GisGkhHttp.Data;
using GisGkhHttp.Model.Device;
using GisGkhHttp.Model.Nsi.Result;
using GisGkhHttp.Model.Payment.PaymentServices;
using GkhImport.Form;
using FenveVik.AppSettings;
using FenveVik.Controls.Enums;
using FenveVik.Helpers;
using FenveVik.Logging;
using GisGkhHttp.Model.Accounts;
using GisGkhHttp.Model.Accounts.AdditionalClasses;
using GisGkhHttp.Model.Payment.Enums;

namespace GkhImport.DataTranfer
{
    /// <summary>
    /// Holds no state apart from _writer, so TranferDevice can be called without an instance, while
    /// the payment and account methods need one.
    /// </summary>
    public class DataTransferFromHttp
    {
        /// <summary>
        /// Fills a DEVICE row from currentDevice and adds ACCOUNT, DEVICEROOM and DEVICERES child
        /// rows keyed by that row's DEVICE_ID. client.tempData must already hold the device type,
        /// calibration interval and resource-unit reference lists, because names are resolved from
        /// them by GUID. With checkExist false, no lookup happens and NewRow is requested every
        /// time.
        /// </summary>
        public static void TranferDevice(GisGkhHttpClient client, Device currentDevice, DBSet set, bool checkExist = false) {
            DBRow row = null;
            if (checkExist) {
                // Existing devices are matched on serial number first and then on DEVICE_MODEL, so
                // two meters that share a serial but differ in model stay separate. If several
                // rows match both, FirstOrDefault takes the first.
                var devices = set.GetRows("DEVICE", "DEVICE_SERIALNUMBER", currentDevice.DeviceNumber);
                if (devices != null && devices.Count > 0)    {
                    row = devices.FirstOrDefault(x => (string)x["DEVICE_MODEL"] == currentDevice.DeviceModelNumber);
                }
            }

            // Set only when an existing row is reused, and it decides whether AddRows runs at the
            // end.
            bool update = false;

            if (row == null) {
                row = set.NewRow("DEVICE", true);
            } else {
                update = true;
            }

            //Тип прибора учета: Индивидуальный, Коллективный (общедомовой)
            var deviceType = client.tempData.DeviceTypes.Single(p => p.Guid == currentDevice.DeviceType.Guid).DeviceTypeName;
            // deviceType comes from Single over tempData.DeviceTypes, which throws when the
            // device's type GUID appears zero times or more than once in that list. The name is
            // compared below against the literal Russian labels, so it must match them exactly.
            row["DEVICE_TYPE"] = deviceType;
            // Address data comes from the first linked house only. First throws if Houses is
            // empty, so each device must carry at least one house.
            row["DEVICE_FIAS"] = currentDevice.Houses.First().Address.House.HouseGuid;
            row["DEVICE_ADDRESS"] = currentDevice.Houses.First().Address.FormattedAddress;
            // Only the first apartment's flat number is stored, and a null or empty Apartments
            // list leaves null here.
            row["DEVICE_APARTMENT"] = currentDevice.Apartments?.FirstOrDefault()?.FlatNumber;
            row["DEVICE_STATUS"] = currentDevice.Status.GetText();
            // The archiving reason is written only for annulled devices, and for any other status
            // this column is not touched.
            if (currentDevice.Status == GisGkhHttp.Model.Device.Enums.DeviceStatus.Annulled) row["DEVICE_ANNULMENTREASON"] = currentDevice.ArchivingReason?.DeviceArchivingReason;
            // Only individual meters get a house type: HouseType code "1" gives "Многоквартирный",
            // and any other code, for example "2", gives "Жилой".
            if (deviceType == "Индивидуальный") row["DEVICE_HOUSETYPE"] = (currentDevice.Houses.First().HouseType.Code == "1") ? "Многоквартирный" : "Жилой";
            row["DEVICE_SERIALNUMBER"] = currentDevice.DeviceNumber;
            row["DEVICE_MARK"] = currentDevice.DeviceBrand;
            row["DEVICE_MODEL"] = currentDevice.DeviceModelNumber;
            // Each date chain yields null when any link is missing, and .Date drops the time part,
            // so a 14:30 timestamp is stored as midnight of the same day.
            row["DEVICE_DATESEAL"] = currentDevice.SealingDateTime?.RawDateTime?.Date;

            //Дата установки
            row["DEVICE_DATEINSTALL"] = currentDevice.InstallationDateTime?.RawDateTime?.Date;
            row["DEVICE_DATESTART"] = currentDevice.OperationDateTime?.RawDateTime?.Date;
            row["DEVICE_REMOTE"] = currentDevice.RemoteMeteringInfo;
            // Only a true value gives "Да"; every other value gives "Нет".
            row["DEVICE_VOLUMEAUTOCALC"] = (currentDevice.VolumeAutoCalc == true) ? "Да" : "Нет";

            //если прибор учета:
            if (deviceType == "Индивидуальный" || deviceType == "Коллективный (общедомовой)") {
                //типом прибора учета: многотарифный (указывает на то, что прибор учета ведет раздельный учет по зонам тарифного дня)
                row["DEVICE_MULTIRES"] = DataBase.IsTrue(currentDevice.ResourcesAmountIsDefinedByDevices);
                // Together with DEVICE_MULTIRES above, these are written only for individual and
                // collective meters. Other device types skip the multi-tariff flag, the
                // installation place and the transformation ratio.
                row["DEVICE_MULTIRESPLACE"] = currentDevice.InstallationPlace.GetText();
                row["DEVICE_COEF"] = currentDevice.TransformationRatio;
            }

            //Метаданные датчиков температуры/давления
            row["DEVICE_TEMP"] = currentDevice.TemperatureSensingElementInfo;
            row["DEVICE_PRESS"] = currentDevice.PressureSensingElementInfo;
            row["DEVICE_DATELASTCHECK"] = currentDevice.LastCalibrationDateTime?.RawDateTime?.Date;

            // When the device's interval GUID is not in tempData.CalibrationIntervals,
            // FirstOrDefault yields null and the column gets null rather than an exception. A
            // device with no interval leaves the column untouched.
            if (currentDevice.DeviceCalibrationInterval != null)
                row["DEVICE_CHECKINTERVAL"] = client.tempData.CalibrationIntervals.Where(p => p.Guid == currentDevice.DeviceCalibrationInterval.Guid)
                    .FirstOrDefault()?.CalibrationInterval;

            //если лицевые счета есть то
            if (currentDevice.Accounts != null && currentDevice.Accounts.Count() > 0) {
                // Adds one ACCOUNT row per linked account, tied to the device through the
                // DEVICE_ID value read from row, with the account type stored as display text.
                foreach (var accounts in currentDevice.Accounts) {
                    set.NewRow("ACCOUNT",
                        "DEVICE_ID", row["DEVICE_ID"],
                        "ACCOUNT_NUMBER", accounts.AccountNumber,
                        "ACCOUNT_TYPE", accounts.AccountType.GetText());
                }
            }
            
            //если комнаты есть то
            if (currentDevice.RoomRefList != null && currentDevice.RoomRefList.Count() > 0) {
                // Only room numbers are kept, and each one, duplicates included, gets its own
                // NewRow call.
                var roomList = currentDevice.RoomRefList.Select(p => p.RoomNumber).ToList();
                foreach (var roomNumbers in roomList) {
                    set.NewRow("DEVICEROOM",
                        "DEVICE_ID", row["DEVICE_ID"],
                        "DEVICEROOM_NUMBER", roomNumbers);
                }
            }
            
            //показания
            foreach (var baseMetering in currentDevice.BaseMeteringList) {
                // Every base reading adds a DEVICERES row typed "BASE". BaseMeteringList is
                // iterated without a null check, so it must not be null.
                var res = set.NewRow("DEVICERES",
                    "DEVICE_ID", row["DEVICE_ID"]);
                res["DEVICERES_TYPE"] = "BASE";
                // The resource name and unit come from the first resource-unit link whose resource
                // GUID matches the reading's; with no match, both columns get null.
                var filterValue = client.tempData.MunicipalResourceAndMeteringDeviceOkeiUnitLink
                    .Where(p => p.MunicipalResource.Guid == baseMetering.MunicipalResourceAndOkeiLink.MunicipalResource.Guid)
                    .FirstOrDefault();
                
                res["DEVICERES_RES"] = filterValue?.MunicipalResource.MunicipalResourceName;
                res["DEVICERES_RESNAMESYMBOL"] = filterValue?.Okei.Name;
                // T1 to T3 hold the per-zone readings, and which of them are filled decides the
                // tariff type below.
                res["DEVICERES_T1"] = baseMetering.CustomMetering1;
                res["DEVICERES_T2"] = baseMetering.CustomMetering2;
                res["DEVICERES_T3"] = baseMetering.CustomMetering3;
                //для одно/двух/трёх-тарифных приборов (тариф указывается в форме прибора учета)
                if (res["DEVICERES_RES"].ToString() == "Электрическая энергия"){
                    // Applies only to electricity readings. T1 alone gives single-tariff, T1 and
                    // T2 give two-tariff, and all three give three-tariff; for example, 120.5,
                    // 80.0, null gives "Двухтарифный". Other patterns, such as T2 without T1,
                    // leave DEVICE_TARIFFTYPE unchanged. When there are several electricity
                    // readings, the last one decides.
                    if(baseMetering.CustomMetering1 != null && baseMetering.CustomMetering2 == null && baseMetering.CustomMetering3 == null)
                        row["DEVICE_TARIFFTYPE"] = "Однотарифный";
                    else if(baseMetering.CustomMetering1 != null && baseMetering.CustomMetering2 != null &&
                            baseMetering.CustomMetering3 == null)
                        row["DEVICE_TARIFFTYPE"] = "Двухтарифный";
                    else if(baseMetering.CustomMetering1 != null && baseMetering.CustomMetering2 != null &&
                            baseMetering.CustomMetering3 != null)
                        row["DEVICE_TARIFFTYPE"] = "Трехтарифный";
                }
            }

            // Only a reused row is passed to AddRows here; a row created by NewRow above is not
            // handed to it in this method.
            if (update) {
                set.AddRows(row, true);
            }
        }

        /// <summary>
        /// Optional trace output for the payment and account methods. Every use goes through ?., so
        /// leaving it null turns tracing off, while errors still reach the application log through
        /// LogDebug.
        /// </summary>
        public TextWriter _writer = null;
        /// <summary>
        /// Creates one PAYMENTDOC row, fills the header and then adds the per-service rows through
        /// the debt or current path. Receiver BIK and account come from the first entry of
        /// PaymentReceiverWithServicesDTOList, and First throws if that list is empty. That
        /// failure, and any other header failure, propagates to the caller, unlike failures inside
        /// the service methods.
        /// </summary>
        public void AddPaymentDocServices(DBSet dbSet, PaymentDoc paymentServices)
        {
            var paymentRow = dbSet.NewRow("PAYMENTDOC", true);

            LogDebug("Обрабатываем платежку " + paymentServices.PaymentDocumentNumber);
            paymentRow["PAYMENTDOC_NUMBER"] = paymentServices.PaymentDocumentNumber;
            paymentRow["ACCOUNTDATA_NUMBER"] = paymentServices.AccountNumber;
            paymentRow["ACCOUNTDATA_TYPE"] = paymentServices.Account.AccountType.GetText();
            paymentRow["PAYMENTRECEIVER_BIK"] = 
                paymentServices.PaymentReceiverWithServicesDTOList.First().PaymentInformation.Bik;
            paymentRow["PAYMENTDOC_MONTH"] = paymentServices.Month;
            paymentRow["PAYMENTDOC_YEAR"] = paymentServices.Year;
            paymentRow["PAYMENTRECEIVER_ACCOUNT"] =
                paymentServices.PaymentReceiverWithServicesDTOList.First().PaymentInformation
                    .OperatingAccountNumber;
            paymentRow["PAYMENTDOC_STATE"] = paymentServices.Status;
            paymentRow["PAYMENTDOC_PICEMALPAY"] = paymentServices.TotalWithDebtAndAdvance;
            paymentRow["PAYMENTDOC_TOTALSQUARE"] = paymentServices.TotalSquare;
            paymentRow["PAYMENTDOC_RESIDENTALSQUARE"] = paymentServices.ResidentialSquare;
            paymentRow["PAYMENTDOC_HEATEDSQUARE"] = paymentServices.HeatedSquare;
            paymentRow["PAYMENTDOC_LIVINGCOUNT"] = paymentServices.LivingCount;
            paymentRow["PAYMENTDOC_DOCUMENTID"] = paymentServices.PaymentDocumentId;
            paymentRow["PAYMENTDOC_ALREADYPAYED"] = paymentServices.AlreadyPayed;
            // PaymentReferenceInformation is dereferenced directly here, so it must be present,
            // whereas the service methods reach it only with ?.
            paymentRow["PAYMENTDOC_PERIODPAYREG"] = paymentServices.PaymentReferenceInformation.PeriodPaymentsRegistration;
            paymentRow["PAYMENTDOC_LASTPAYDATE"] = paymentServices.LastPaymentDate;
            if (string.IsNullOrEmpty(paymentServices.Type) || !paymentServices.Type.ToUpper().Contains("DEF"))
            {
                // A Type that is null, empty or lacks "DEF" in any letter case is treated as a
                // debt document. For example, "Debt" becomes "DEBT" and comes here, while
                // "default" becomes "DEFAULT" and takes the current branch.
                try
                {
                    // The pay type is set before the debt rows are built, so it stays on the
                    // header even when AddPaymentServicesDebt throws. The exception is only logged
                    // at Debug level, and the header is still added below.
                    paymentRow["PAYMENTDOC_PAYTYPE"] = "Долговой";
                    this._writer?.WriteLine($"PAYMENTDOC_PAYTYPE = {paymentRow["PAYMENTDOC_PAYTYPE"]} ({paymentServices.Type})");
                    AddPaymentServicesDebt(dbSet, paymentServices);
                }
                catch (Exception e)
                {
                    LogDebug(e);
                }
            }
            else
            {
                try
                {
                    // Same handling as the debt branch: the label is fixed first, and a failure in
                    // AddPaymentServicesNormal is logged without stopping the header from being
                    // added.
                    paymentRow["PAYMENTDOC_PAYTYPE"] = "Текущий";
                    this._writer?.WriteLine($"PAYMENTDOC_PAYTYPE = {paymentRow["PAYMENTDOC_PAYTYPE"]} ({paymentServices.Type})");
                    AddPaymentServicesNormal(dbSet, paymentServices);
                }
                catch (Exception e)
                {
                    LogDebug(e);
                }
            }
            // The header is added last, after its service rows, whether or not the service step
            // failed.
            dbSet.AddRows(paymentRow, true);
        }

        /// <summary>
        /// Writes two Debug entries, the message and then the stack trace. A null StackTrace, as on
        /// an exception that was never thrown, is logged as an empty string.
        /// </summary>
        private void LogDebug(Exception exception)
        {
            AppContextHelper.Context.LogSystem.Log("Error: " + exception.Message + "; call stack:", LogLevel.Debug);
            AppContextHelper.Context.LogSystem.Log(exception.StackTrace??"", LogLevel.Debug);
        }

        private void LogDebug(string msg)
        {
            AppContextHelper.Context.LogSystem.Log(msg, LogLevel.Debug);
        }

        /// <summary>
        /// Walks four debt groups: housing, additional, municipal resource and main municipal. Each
        /// group may be absent, and each service whose Debts is null is skipped. Every debt row
        /// carries a DebtServiceTypes value naming its group, and housing capital-repair
        /// contributions are split out as HousingServiceCapDebt by CheckCapRepair.
        /// </summary>
        private void AddPaymentServicesDebt(DBSet dbSet, PaymentDoc paymentServices)
        {
            if (paymentServices.PaymentDocumentServiceDebts?.HousingServiceDebts != null)
            {
                foreach (var serviceInfo in paymentServices.PaymentDocumentServiceDebts.HousingServiceDebts)
                {
                    var serviceName = serviceInfo.Service.HousingServiceName;
                    var serviceType = DebtServiceTypes.HousingServiceDebt;
                    LogDebug("Найдена долговая услуга " + serviceInfo.Service.HousingServiceName +
                                    " в HousingServiceCharges");
                    if (CheckCapRepair(serviceName))
                    {
                        serviceType = DebtServiceTypes.HousingServiceCapDebt;
                    }

                    // The service is logged before the Debts check, so services without debts
                    // still appear in the log.
                    if (serviceInfo.Debts == null) continue;
                    AddDebtsInPayment(dbSet, paymentServices.PaymentDocumentNumber, serviceInfo.Debts, serviceType, serviceName);
                }
            }

            if (paymentServices.PaymentDocumentServiceDebts?.AdditionalServiceTypeDebts != null)
            {
                var serviceType = DebtServiceTypes.AdditionalServiceTypeDebt;
                foreach (var serviceInfo in paymentServices.PaymentDocumentServiceDebts.AdditionalServiceTypeDebts)
                {
                    var serviceName = serviceInfo.Service.AdditionalServiceType.AdditionalServiceTypeName;
                    LogDebug(
                        "Найдена долговая услуга " + serviceInfo.Service.AdditionalServiceType.AdditionalServiceTypeName +
                        " в additionalServiceDebt");
                    if (serviceInfo.Debts == null) continue;
                    AddDebtsInPayment(dbSet, paymentServices.PaymentDocumentNumber, serviceInfo.Debts, serviceType, serviceName);
                }
            }

            if (paymentServices.PaymentDocumentServiceDebts?.MunicipalResourceDebts != null)
            {
                var serviceType = DebtServiceTypes.MunicipalResourceDebt;
                foreach (var serviceInfo in paymentServices.PaymentDocumentServiceDebts?.MunicipalResourceDebts)
                {
                    var serviceName = serviceInfo.MunicipalResource.MunicipalResourceName;
                    LogDebug("Найдена долговая услуга " + serviceInfo.MunicipalResource.MunicipalResourceName + " в MunicipalResourceDebts");

                    if (serviceInfo.Debts == null) continue;
                    AddDebtsInPayment(dbSet, paymentServices.PaymentDocumentNumber, serviceInfo.Debts, serviceType, serviceName);
                }

            }

            if (paymentServices.PaymentDocumentServiceDebts?.MainMunicipalServiceDebts != null)
            {
                var serviceType = DebtServiceTypes.MainMunicipalServiceDebts;

                foreach (var serviceInfo in paymentServices.PaymentDocumentServiceDebts.MainMunicipalServiceDebts)
                {
                    var serviceName = serviceInfo.Service.MainMunicipalServiceName;
                    LogDebug("Найдена долговая услуга " + serviceInfo.Service.MainMunicipalServiceName + " в MainMunicipalServiceDebts");
                    if (serviceInfo.Debts == null) continue;
                    AddDebtsInPayment(dbSet, paymentServices.PaymentDocumentNumber, serviceInfo.Debts, serviceType, serviceName);
                }
            }
        }

        /// <summary>
        /// Adds one PAYMENTDOCDEBT row per entry in debts. For example, entries for months 1 and 2
        /// give two rows with the same type and service name. Rows are linked to the header by
        /// document number rather than by a row id.
        /// </summary>
        private void AddDebtsInPayment(DBSet dbSet, string documentNumber, Debt[] debts, string serviceType, string serviceName)
        {
            foreach (var serviceInfo in debts)
            {
                LogDebug($"Долг за период {serviceInfo.PeriodYear}-{serviceInfo.PeriodMonth} = {serviceInfo.Value}; тип = {serviceType}; услуга = {serviceName}");
                var debtRow = dbSet.NewRow("PAYMENTDOCDEBT", true);
                debtRow["PAYMENTDOC_NUMBER"] = documentNumber;
                debtRow["PAYMENTDOCDEBT_TYPE"] = serviceType;
                debtRow["PAYMENTDOCDEBT_SERVICE"] = serviceName;
                debtRow["PAYMENTDOCDEBT_MONTH"] = serviceInfo.PeriodMonth;
                debtRow["PAYMENTDOCDEBT_YEAR"] = serviceInfo.PeriodYear;
                debtRow["PAYMENTDOCDEBT_TOTALPAY"] = serviceInfo.Value;
                dbSet.AddRows(debtRow, true);
            }

        }

        /// <summary>
        /// Builds rows for the current charges. Housing charges go to PAYMENTCAP when
        /// CheckCapRepair matches the name and to PAYMENTDOCSERVICES otherwise. Main municipal,
        /// municipal resource and additional charges go to PAYMENTDOCSERVICES, and penalties go to
        /// PAYMENTPENALTY. Recalculations are always looked up in
        /// MainMunicipalRecalculationPaymentServiceInformation by service GUID, whatever the charge
        /// group.
        /// </summary>
        private void AddPaymentServicesNormal(DBSet dbSet, PaymentDoc paymentServices)
        {
            if (paymentServices.PaymentServiceCharges?.HousingServiceCharges != null)
            {
                foreach (var serviceInfo in paymentServices.PaymentServiceCharges.HousingServiceCharges)
                {
                    var serviceName = serviceInfo.Service.HousingServiceName;
                    this._writer?.Write($"Найдена услуга {serviceInfo.Service.HousingServiceName} в HousingServiceCharges");
                    var serviceGuid = serviceInfo.Service.Guid;
                    // Capital-repair contributions get their own table with a smaller set of
                    // columns than ordinary services.
                    if (CheckCapRepair(serviceName))
                    {
                        this._writer?.WriteLine(" -- капитальный ремонт");
                        //Капремонт
                        var serviceRow = dbSet.NewRow("PAYMENTCAP", true);
                        serviceRow["PAYMENTDOC_NUMBER"] = paymentServices.PaymentDocumentNumber;
                        serviceRow["PAYMENTCAP_PERIODTOTAL"] = serviceInfo.Charged;

                        var recalcInfo = FindRecalcInfo(
                            paymentServices.PaymentRecalculationInformation?.MainMunicipalRecalculationPaymentServiceInformation,
                            serviceGuid);

                        serviceRow["PAYMENTCAP_RECALCULATIONS"] = recalcInfo?.Sum;
                        if (recalcInfo != null) this._writer?.WriteLine($"  Перерасчеты: {recalcInfo.Sum} за {recalcInfo.RecalculationReason}");
                        serviceRow["PAYMENTCAP_CONTRIBUTION"] = serviceInfo.Tariff;
                        // This assignment replaces the one above. The stored recalculation is the
                        // matching entry's Sum, falling back to the charge's Adjustment when the
                        // lookup gives null; for example, with no entry and an Adjustment of
                        // 15.20, 15.20 is stored.
                        serviceRow["PAYMENTCAP_RECALCULATIONS"] = recalcInfo?.Sum ?? serviceInfo.Adjustment;
                        serviceRow["PAYMENTCAP_DISCOUNT"] = serviceInfo.Grant;
                        serviceRow["PAYMENTCAP_TOTALPAY"] = serviceInfo.Total;
                        // Receiver and LegalEntity are dereferenced directly. If either is null,
                        // the exception ends the whole current-charges pass and is logged by
                        // AddPaymentDocServices.
                        serviceRow["PAYMENTCAP_ORGID"] = paymentServices.Receiver.LegalEntity.FullName;
                        serviceRow["PAYMENTDOC_NUMBER"] = paymentServices.PaymentDocumentNumber;
                        dbSet.AddRows(serviceRow, true);
                    }
                    else
                    {
                        this._writer?.WriteLine(" -- обычная услуга");
                        //Обычная услуга
                        var serviceRow = dbSet.NewRow("PAYMENTDOCSERVICES", true);
                        serviceRow["PAYMENTDOC_NUMBER"] = paymentServices.PaymentDocumentNumber;
                        serviceRow["PAYMENTDOC_SERVICENAME"] = serviceInfo.Service.HousingServiceName;
                        var recalcInfo = FindRecalcInfo(
                            paymentServices.PaymentRecalculationInformation?.MainMunicipalRecalculationPaymentServiceInformation,
                            serviceGuid);
                        serviceRow["PAYMENTDOC_RECALBASE"] = recalcInfo?.RecalculationReason;
                        serviceRow["PAYMENTDOC_RECALCULATION"] = recalcInfo?.Sum;
                        if (recalcInfo != null) this._writer?.WriteLine($"  Перерасчеты: {recalcInfo.Sum} за {recalcInfo.RecalculationReason}");
                        // The recalculation basis ends up holding ChargeCause, which overwrites
                        // the recalculation reason written a few lines above.
                        serviceRow["PAYMENTDOC_RECALBASE"] = serviceInfo.ChargeCause;
                        serviceRow["PAYMENTDOC_CALCEXPLANATION"] = serviceInfo.CalculationProcedure;
                        serviceRow["PAYMENTDOC_TOTALPAY"] = serviceInfo.Total;
                        serviceRow["PAYMENTDOC_ACCOUNTTOTAL"] = serviceInfo.Charged;
                        // As in the capital-repair branch, the Sum of a matching recalculation
                        // takes precedence over Adjustment.
                        serviceRow["PAYMENTDOC_RECALCULATION"] = recalcInfo?.Sum ?? serviceInfo.Adjustment;
                        serviceRow["PAYMENTDOC_DISCOUNT"] = serviceInfo.Grant;
                        serviceRow["PAYMENTDOC_INDPAYSUM"] = serviceInfo.IndividualConsumptionTotal;
                        serviceRow["PAYMENTDOC_TOTALSERVGEN"] = serviceInfo.HouseOverallNeedsTotal;
                        serviceRow["PAYMENTDOC_PAYMENTRATE"] = serviceInfo.PaymentRate;
                        serviceRow["PAYMENTDOC_OVERPAY"] = serviceInfo.OverpaymentAmount;
                        serviceRow["PAYMENTDOC_RATE"] = serviceInfo.Tariff;
                        dbSet.AddRows(serviceRow, true);

                    }
                }
            }

            //ОДПУ
            if (paymentServices.PaymentServiceCharges?.MainMunicipalServiceCharges != null)
            {
                // Main municipal charges carry the fullest row: volumes, consumption types and
                // payment sizes, plus reference readings and piecemeal details matched by the same
                // service GUID.
                foreach (var serviceInfo in paymentServices.PaymentServiceCharges.MainMunicipalServiceCharges)
                {
                    var serviceRow = dbSet.NewRow("PAYMENTDOCSERVICES", true);
                    this._writer?.WriteLine($"Найдена услуга {serviceInfo.Service.MainMunicipalServiceName} в MainMunicipalServiceCharges");
                    var serviceGuid = serviceInfo.Service.Guid;
                    serviceRow["PAYMENTDOC_NUMBER"] = paymentServices.PaymentDocumentNumber;
                    serviceRow["PAYMENTDOC_SERVICENAME"] = serviceInfo.Service.MainMunicipalServiceName;
                    var recalcInfo = FindRecalcInfo(
                        paymentServices.PaymentRecalculationInformation?.MainMunicipalRecalculationPaymentServiceInformation,
                        serviceGuid);

                    serviceRow["PAYMENTDOC_RECALBASE"] = recalcInfo?.RecalculationReason;
                    serviceRow["PAYMENTDOC_RECALCULATION"] = recalcInfo?.Sum;
                    if (recalcInfo != null) this._writer?.WriteLine($"  Перерасчеты: {recalcInfo.Sum} за {recalcInfo.RecalculationReason}");
                    // Unlike the housing branch, the basis keeps the recalculation reason when one
                    // was found and falls back to ChargeCause only when there is none.
                    serviceRow["PAYMENTDOC_RECALBASE"] = recalcInfo?.RecalculationReason ?? serviceInfo.ChargeCause;
                    serviceRow["PAYMENTDOC_CALCEXPLANATION"] = serviceInfo.CalculationProcedure;
                    serviceRow["PAYMENTDOC_RATE"] = serviceInfo.Tariff;
                    serviceRow["PAYMENTDOC_TOTALPAY"] = serviceInfo.Total;
                    serviceRow["PAYMENTDOC_ACCOUNTTOTAL"] = serviceInfo.Charged;
                    serviceRow["PAYMENTDOC_RECALCULATION"] = recalcInfo?.Sum ?? serviceInfo.Adjustment;
                    serviceRow["PAYMENTDOC_DISCOUNT"] = serviceInfo.Grant;
                    serviceRow["PAYMENTDOC_COMPAYSUM"] = serviceInfo.HouseOverallNeedsTotal;
                    serviceRow["PAYMENTDOC_INDSUMMVOL"] = serviceInfo.IndividualConsumption;
                    serviceRow["PAYMENTDOC_INDPAYSUM"] = serviceInfo.IndividualConsumptionTotal;
                    serviceRow["PAYMENTDOC_MUNSUMMVOL"] = serviceInfo.HouseOverallNeeds;
                    serviceRow["PAYMENTDOC_BOARDSIZEIND"] = serviceInfo.IndividualConsumptionPayment;
                    // The ?. on the consumption types lets a missing type write null instead of
                    // throwing.
                    serviceRow["PAYMENTDOC_INDCONSTYPE"] = serviceInfo?.IndividualConsumptionType?.GetText();
                    serviceRow["PAYMENTDOC_MUNCONSTYPE"] = serviceInfo?.HouseOverallNeedsType?.GetText();
                    serviceRow["PAYMENTDOC_BOARDSIZEGEN"] = serviceInfo.HouseOverallNeedsTotalPayment;

                    // Reference and piecemeal details are optional. Any exception in either fill
                    // is swallowed, so the service row is still added, possibly with only part of
                    // those columns set.
                    try
                    {
                        FillReferenceInfo(paymentServices.PaymentReferenceInformation?.MainMunicipalPaymentReferenceInformation, serviceGuid, serviceRow);
                    }
                    catch
                    {

                    }

                    try
                    {
                        FillPiecemealInfo(paymentServices.PiecemealPaymentInformation?.MainMunicipalPiecemealPaymentServiceInformation, serviceGuid, serviceRow);

                    }
                    catch
                    {

                    }

                    dbSet.AddRows(serviceRow, true);
                }
            }

            if (paymentServices.PaymentServiceCharges?.MunicipalResourceCharges != null)
            {
                foreach (var serviceInfo in paymentServices.PaymentServiceCharges.MunicipalResourceCharges)
                {
                    // Municipal resource charges get reference details but no piecemeal details.
                    this._writer?.WriteLine($"Найдена услуга {serviceInfo.MunicipalResourceName} в MunicipalResourceCharges");
                    var serviceRow = dbSet.NewRow("PAYMENTDOCSERVICES", true);
                    var serviceGuid = serviceInfo.Service.Guid;
                    var recalcInfo =
                        FindRecalcInfo(
                            paymentServices.PaymentRecalculationInformation?
                                .MainMunicipalRecalculationPaymentServiceInformation, serviceGuid);
                    serviceRow["PAYMENTDOC_RECALBASE"] = recalcInfo?.RecalculationReason;
                    serviceRow["PAYMENTDOC_RECALCULATION"] = recalcInfo?.Sum;
                    serviceRow["PAYMENTDOC_NUMBER"] = paymentServices.PaymentDocumentNumber;
                    serviceRow["PAYMENTDOC_SERVICENAME"] = serviceInfo.MunicipalResource.MunicipalResourceName;
                    serviceRow["PAYMENTDOC_CALCEXPLANATION"] = serviceInfo.CalculationProcedure;
                    serviceRow["PAYMENTDOC_RATE"] = serviceInfo.Tariff;
                    serviceRow["PAYMENTDOC_TOTALPAY"] = serviceInfo.Total;
                    serviceRow["PAYMENTDOC_ACCOUNTTOTAL"] = serviceInfo.Charged;
                    // This stores Adjustment regardless of the recalculation lookup and replaces
                    // the Sum written above; only the basis column keeps the lookup's result.
                    serviceRow["PAYMENTDOC_RECALCULATION"] = serviceInfo.Adjustment;
                    serviceRow["PAYMENTDOC_DISCOUNT"] = serviceInfo.Grant;
                    serviceRow["PAYMENTDOC_COMPAYSUM"] = serviceInfo.HouseOverallNeedsTotal;
                    serviceRow["PAYMENTDOC_MUNSUMMVOL"] = serviceInfo.HouseOverallNeeds;
                    serviceRow["PAYMENTDOC_MUNCONSTYPE"] = serviceInfo?.HouseOverallNeedsType?.GetText();
                    serviceRow["PAYMENTDOC_BOARDSIZEGEN"] = serviceInfo.HouseOverallNeedsTotalPayment;

                    try
                    {
                        FillReferenceInfo(
                            paymentServices.PaymentReferenceInformation?
                                .MunicipalResourcePaymentReferenceInformation, serviceGuid, serviceRow);
                    }
                    catch
                    {

                    }
                    dbSet.AddRows(serviceRow, true);

                }
            }

            if (paymentServices.PaymentServiceCharges?.AdditionalServiceTypeCharges != null)
            {
                foreach (var serviceInfo in paymentServices.PaymentServiceCharges.AdditionalServiceTypeCharges)
                {
                    // Additional service charges are written without reference or piecemeal
                    // details, and their recalculation falls back to Adjustment as in the other
                    // groups.
                    this._writer?.WriteLine($"Найдена услуга {serviceInfo.Service.AdditionalServiceTypeName} в AdditionalServiceTypeCharges");
                    var serviceRow = dbSet.NewRow("PAYMENTDOCSERVICES", true);
                    var serviceGuid = serviceInfo.Service.Guid;
                    var recalcInfo =
                        FindRecalcInfo(
                            paymentServices.PaymentRecalculationInformation?
                                .MainMunicipalRecalculationPaymentServiceInformation, serviceGuid);
                    serviceRow["PAYMENTDOC_RECALBASE"] = recalcInfo?.RecalculationReason;
                    serviceRow["PAYMENTDOC_RECALCULATION"] = recalcInfo?.Sum;
                    serviceRow["PAYMENTDOC_NUMBER"] = paymentServices.PaymentDocumentNumber;
                    serviceRow["PAYMENTDOC_SERVICENAME"] = serviceInfo.Service.AdditionalServiceTypeName;
                    serviceRow["PAYMENTDOC_RATE"] = serviceInfo.Tariff;
                    serviceRow["PAYMENTDOC_TOTALPAY"] = serviceInfo.Total;
                    serviceRow["PAYMENTDOC_ACCOUNTTOTAL"] = serviceInfo.Charged;
                    serviceRow["PAYMENTDOC_RECALCULATION"] = recalcInfo?.Sum ?? serviceInfo.Adjustment;
                    serviceRow["PAYMENTDOC_DISCOUNT"] = serviceInfo.Grant;
                    serviceRow["PAYMENTDOC_INDPAYSUM"] = serviceInfo.IndividualConsumptionTotal;
                    serviceRow["PAYMENTDOC_COMPAYSUM"] = serviceInfo.HouseOverallNeedsTotal;
                    serviceRow["PAYMENTDOC_INDSUMMVOL"] = serviceInfo.IndividualConsumption;
                    serviceRow["PAYMENTDOC_MUNSUMMVOL"] = serviceInfo.HouseOverallNeeds;
                    serviceRow["PAYMENTDOC_BOARDSIZEIND"] = serviceInfo.IndividualConsumptionPayment;
                    serviceRow["PAYMENTDOC_BOARDSIZEGEN"] = serviceInfo.HouseOverallNeedsTotalPayment;
                    serviceRow["PAYMENTDOC_PAYMENTRATE"] = serviceInfo.PaymentRate;
                    serviceRow["PAYMENTDOC_OVERPAY"] = serviceInfo.OverpaymentAmount;

                    dbSet.AddRows(serviceRow, true);
                }
            }

            if (paymentServices.PaymentServiceCharges?.PenaltiesServiceCharges != null)
            {
                foreach (var serviceInfo in paymentServices.PaymentServiceCharges.PenaltiesServiceCharges)
                {
                    // Each penalty becomes a PAYMENTPENALTY row holding only its charge type,
                    // cause and total.
                    this._writer?.WriteLine($"Найдена услуга {serviceInfo.PenaltiesService.ChargeType} в PenaltiesServiceCharges");
                    var serviceRow = dbSet.NewRow("PAYMENTPENALTY", true);
                    serviceRow["PAYMENTDOC_NUMBER"] = paymentServices.PaymentDocumentNumber;
                    serviceRow["PAYMENTPENALTY_TYPE"] = serviceInfo.PenaltiesService.ChargeType;
                    serviceRow["PAYMENTPENALTY_REASON"] = serviceInfo.ChargeCause;
                    serviceRow["PAYMENTPENALTY_SUM"] = serviceInfo.Total;
                    dbSet.AddRows(serviceRow, true);
                }
            }
        }

        /// <summary>
        /// Detects capital-repair contributions by name: the upper-cased name must contain "ВЗНОС",
        /// "КАПИТАЛЬНЫЙ" and "РЕМОНТ" in any order. So "Взнос на капитальный ремонт" matches, while
        /// "Капитальный ремонт" does not. ToUpper uses the current culture, and a null name throws.
        /// </summary>
        public static bool CheckCapRepair(string serviceName)
        {
            var name = serviceName.ToUpper();
            return name.Contains("ВЗНОС") && name.Contains("КАПИТАЛЬНЫЙ") && name.Contains("РЕМОНТ");
        }

        /// <summary>
        /// Copies the five piecemeal amounts of the first entry whose service GUID matches into the
        /// row. A null argument or no match writes nothing. Only main municipal charges call this
        /// method.
        /// </summary>
        private void FillPiecemealInfo(MainMunicipalPiecemealPaymentServiceInformation[] collection, string guidService, DBRow serviceRow)
        {
            if (collection != null && guidService != null && serviceRow != null)
            {
                var info = collection.FirstOrDefault(x => x.Service.Guid == guidService);
                if (info != null)
                {
                    LogDebug(
                        $"Найдена рассрочка для {info.Service.Name} : ({info.ServiceInformation.PiecemealPaymentPercent})");
                    serviceRow["PAYMENTDOC_PICPAYSUM"] =
                        info.ServiceInformation.PaymentPeriodPiecemealPaymentSum;
                    serviceRow["PAYMENTDOC_PASTPICPAY"] =
                        info.ServiceInformation.PastPaymentPeriodPiecemealPaymentSum;
                    serviceRow["PAYMENTDOC_PERPICRUB"] =
                        info.ServiceInformation.PiecemealPaymentPercentRub;
                    serviceRow["PAYMENTDOC_PERPIC"] =
                        info.ServiceInformation.PiecemealPaymentPercent;
                    serviceRow["PAYMENTDOC_SUMMINST"] =
                        info.ServiceInformation.PiecemealPaymentSum;
                }
            }
        }

        /// <summary>
        /// Copies six reference values of the first entry with a matching service GUID into the
        /// row. Null inputs or no match leave the row unchanged.
        /// </summary>
        private void FillReferenceInfo(PaymentReferenceInformaionItem[] collection, string guidService, DBRow serviceRow)
        {
            if (collection != null && guidService != null && serviceRow != null)
            {
                var referenceInfo = collection.FirstOrDefault(x => x.Service.Guid == guidService);
                if (referenceInfo != null)
                {
                    this._writer?.Write("Найдена справка для " + referenceInfo.Service.Guid);
                    // sum adds up whichever of the six values are present, and it only goes to the
                    // trace, never to the row. For example, 2.5 and 3 with the rest null appends "
                    // sum=5.5" to the "Найдена справка" line that Write left open.
                    double sum = 0;

                    serviceRow["PAYMENTDOC_INDCURVALUE"] = referenceInfo.ServiceInformation.IndividualConsumptionCurrentValue;
                    if (referenceInfo.ServiceInformation.IndividualConsumptionCurrentValue != null)
                        sum += (double)referenceInfo.ServiceInformation.IndividualConsumptionCurrentValue.Value;

                    serviceRow["PAYMENTDOC_MUNCURVALUE"] = referenceInfo.ServiceInformation.HouseOverallNeedsCurrentValue;
                    if (referenceInfo.ServiceInformation.HouseOverallNeedsCurrentValue != null)
                        sum += (double)referenceInfo.ServiceInformation.HouseOverallNeedsCurrentValue.Value;


                    serviceRow["PAYMENTDOC_INDNORM"] = referenceInfo.ServiceInformation.IndividualConsumptionNorm;
                    if (referenceInfo.ServiceInformation.IndividualConsumptionNorm != null)
                        sum += (double)referenceInfo.ServiceInformation.IndividualConsumptionNorm.Value;


                    serviceRow["PAYMENTDOC_MUNNORM"] = referenceInfo.ServiceInformation.HouseOverallNeedsNorm;
                    if (referenceInfo.ServiceInformation.HouseOverallNeedsNorm != null)
                        sum += (double)referenceInfo.ServiceInformation.HouseOverallNeedsNorm.Value;


                    serviceRow["PAYMENTDOC_TOTALSERVIND"] = referenceInfo.ServiceInformation.HouseTotalIndividualConsumption;
                    if (referenceInfo.ServiceInformation.HouseTotalIndividualConsumption != null)
                        sum += (double)referenceInfo.ServiceInformation.HouseTotalIndividualConsumption.Value;

                    serviceRow["PAYMENTDOC_TOTALSERVGEN"] = referenceInfo.ServiceInformation.HouseTotalHouseOverallNeeds;
                    if (referenceInfo.ServiceInformation.HouseTotalHouseOverallNeeds != null)
                        sum += (double)referenceInfo.ServiceInformation.HouseTotalHouseOverallNeeds.Value;

                    this._writer?.WriteLine($" sum={sum}");
                }
            }
        }

        /// <summary>
        /// Returns the ServiceInformation of the first recalculation entry whose service GUID
        /// equals serviceGuid. It returns null when the collection is null or nothing matches, and
        /// callers treat null as no recalculation.
        /// </summary>
        private ServiceInformation FindRecalcInfo(MainMunicipalRecalculationPaymentServiceInformation[] collection, string serviceGuid)
        {
            var result = collection?.FirstOrDefault(x => x.Service.Guid == serviceGuid);
            return result?.ServiceInformation;
        }

        /// <summary>
        /// Obtains the ACCOUNTDATA row through GetRowOrNew by account number and type text, then
        /// refreshes its fields and adds grounds, a payer link and one ACCOUNTDATAHOME row per
        /// premise. The house GUID and address fall back to the premises when the account's own
        /// house data lacks them.
        /// </summary>
        public void AccountDataTransfer(DBSet set, AccountData accountData, AccountManagementType accountManagementType)
        {
            DBRow accountRow = null;
            this._writer?.WriteLine($"Перенос ЛС {accountData.AccountNumber}");
            accountRow = set.GetRowOrNew("ACCOUNTDATA", "ACCOUNTDATA_NUMBER", accountData.AccountNumber, "ACCOUNTDATA_TYPE", accountData.AccountType.GetText());
            accountRow["ACCOUNTDATA_NUMBERGISHCS"] = accountData.AccountNumberGisHcs;
            accountRow["ACCOUNTDATA_SERVICESID"] = accountData.AccountServicesId;
            // Nullable numbers are written only when present, so a row that already holds area or
            // resident values keeps them when the new data lacks them.
            if (accountData.TotalSquare.HasValue) accountRow["ACCOUNTDATA_TOTALSQUARE"] = accountData.TotalSquare; 
            if (accountData.LivingCount.HasValue) accountRow["ACCOUNTDATA_LIVECNT"] = accountData.LivingCount;
            if (accountData.HeatedSquare.HasValue) accountRow["ACCOUNTDATA_HEATQUARE"] = accountData.HeatedSquare; 
            if (accountData.ResidentialSquare.HasValue) accountRow["ACCOUNTDATA_LIVESQUARE"] = accountData.ResidentialSquare;
            // In the management-organization mode, the stored type depends on the agreement: an
            // actual agreement keeps "УправляющаяОрганизация", and a missing or non-actual one
            // records direct management. Any other mode is stored as passed.
            if (accountManagementType == AccountManagementType.УправляющаяОрганизация)
            {
                if (accountData.AgreementManagementInfo?.Actual == true) 
                    accountRow["ACCOUNTDATA_MANAGEMENTTYPE"] = AccountManagementType.УправляющаяОрганизация.GetText();
                else
                    accountRow["ACCOUNTDATA_MANAGEMENTTYPE"] = AccountManagementType.НепосредственноеУправление.GetText();
            }
            else accountRow["ACCOUNTDATA_MANAGEMENTTYPE"] = accountManagementType.GetText();

            //собственник
            var payerRow = FormHelper.FindPayer(set, accountData.Payer);

            //основания
            if (accountData?.AgreementManagementInfo != null) FormHelper.AddGround(set, accountRow["ACCOUNTDATA_ID"], accountData.AgreementManagementInfo, "Договор управления");
            // As with the management agreement above, each agreement that is present adds one
            // ground under ACCOUNTDATA_ID with its Russian label, and absent agreements add
            // nothing.
            if (accountData?.CapitalRepairDocumentInfo != null) FormHelper.AddGround(set, accountRow["ACCOUNTDATA_ID"], accountData.CapitalRepairDocumentInfo, "Формирование фонда капитального ремонта");
            if (accountData?.AgreementRsoInfo != null) FormHelper.AddGround(set, accountRow["ACCOUNTDATA_ID"], accountData.AgreementRsoInfo, "Договор ресурсоснабжения");
            if (accountData?.SocialRentAgreementInfo != null) FormHelper.AddGround(set, accountRow["ACCOUNTDATA_ID"], accountData.SocialRentAgreementInfo, "Договор социального найма");

            //дом
            string houseGuid = accountData.House?.Address?.House?.HouseGuid;
            // The account's own house GUID is stored in both HOUSEGUID and FIAS. When it is
            // missing, the premises loop takes the first premise house GUID it finds.
            string address = accountData.House?.Address?.FormattedAddress;
            if (houseGuid != null)
            {
                accountRow["ACCOUNTDATA_HOUSEGUID"] = houseGuid;
                accountRow["ACCOUNTDATA_FIAS"] = houseGuid;
            }
            if (address != null)
            {
                accountRow["ACCOUNTDATA_ADDRESS"] = address;
            }

            //14.3.2 Задаем привязку между ЛС и потребителем (собственником)
            var toPayerRow = set.NewRow("ACCOUNTTOPAYER", true);
            // Links the account to the payer row found above, and a link row is requested on every
            // call.
            toPayerRow["PAYER_ID"] = payerRow["PAYER_ID"];
            toPayerRow["ACCOUNTDATA_ID"] = accountRow["ACCOUNTDATA_ID"];

            // AccountSharePremises is iterated without a null check, and each premise gets its own
            // ACCOUNTDATAHOME row.
            foreach (var premise in accountData.AccountSharePremises)
            {
                var roomsRow = set.NewRow("ACCOUNTDATAHOME", true);
                roomsRow["ACCOUNTDATA_ID"] = accountRow["ACCOUNTDATA_ID"];
                // houseGuid and address are local fallbacks, so once either is set, later premises
                // no longer change it.
                if (houseGuid == null)
                {
                    houseGuid = premise.House?.Address?.House?.HouseGuid;
                    if (houseGuid != null)
                    {
                        accountRow["ACCOUNTDATA_HOUSEGUID"] = houseGuid;
                        accountRow["ACCOUNTDATA_FIAS"] = houseGuid;
                    }
                }
                // The UID column is written in the order house, apartment, room, so the most
                // specific unit present wins. For example, a premise with both an apartment and a
                // room stores the room's UID.
                if (premise.House?.HouseUid != null)
                {
                    roomsRow["ACCOUNTDATAHOME_UID"] = premise.House?.HouseUid;
                }
                if(premise.Apartment?.FlatNumber != null) roomsRow["ACCOUNTDATAHOME_PREMISENUM"] = premise.Apartment.FlatNumber;
                if(premise.ShareSize?.SizePct != null)  roomsRow["ACCOUNTDATAHOME_SHARE"] = premise.ShareSize.SizePct;
                // The category code is parsed as an integer. A non-numeric code makes int.Parse
                // throw FormatException, which ends the transfer of this account.
                if(premise.Apartment?.ApartmentCategory?.Code != null) 
                    roomsRow["ACCOUNTDATAHOME_CATEGORY"] = 
                        int.Parse(premise.Apartment?.ApartmentCategory?.Code);
                if (premise.Apartment?.ApartmentUid != null)
                {
                    roomsRow["ACCOUNTDATAHOME_UID"] = premise.Apartment?.ApartmentUid;
                }

                if (premise.Room?.RoomNumber != null)
                {
                    roomsRow["ACCOUNTDATAHOME_ROOMNUM"] = premise.Room.RoomNumber;
                    roomsRow["ACCOUNTDATAHOME_UID"] = premise.Room.RoomUid;
                }

                if (address == null)
                {
                    // If neither the account nor an earlier premise supplied an address, the
                    // premise's formatted address is used, or else its apartment UID. If both are
                    // null, the next premise is tried.
                    address = premise?.FormattedAddress ?? premise.Apartment?.ApartmentUid;
                    accountRow["ACCOUNTDATA_ADDRESS"] = address;
                }
            }
        }
    }
}
