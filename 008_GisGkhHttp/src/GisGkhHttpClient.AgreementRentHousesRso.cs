/*
 * Uploads local database rows to the GIS ZhKH service: rent agreements for common property, their
 * payments, apartment buildings with their parts, and resource-supply contracts, and it also
 * resolves one agreement for PDF export. Each import method logs a header, loads its source rows
 * (narrowed in demo mode to the first entry of FiasHouseList), fetches the matching remote list
 * once, and then walks the rows. Each row gets a new ProfileDataHelper, which imports the row and
 * then syncs its status. A per-row try/catch logs the message and, at Debug level, the stack
 * trace, and the loop goes on with the next row. GetAgreementInfo caches the remote agreement
 * lists by type in agreementListFull.
 */
using GisGkhHttp.Data.Common;
using GisGkhHttp.Data.Rso;
using GisGkhHttp.Model;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.Rso;
using FenveVik.Controls.Elements;
using FenveVik.Export;
using FenveVik.Helpers;
using FenveVik.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GisGkhHttp
{
    using GisGkhHttp.Model.AgreementRent.AdditionalClasses.Enums;
    using Model.AgreementRent;

    public partial class GisGkhHttpClient
    {
        #region GISGKH

        #region AgreementRent
        /// <summary>
        /// Every row is matched against the same remote list, fetched once before the loop.
        /// ImportAgreementRent hands its two out values to AgreementRentTrySyncStatus, so the
        /// import must run before the status sync.
        /// </summary>
        public void ImportAgreementRent()
        {

            OnLog(string.Empty, true);
            OnLog("Выгрузка Договоров общего имущества", true);

            var filePathHelper = new GisGkhFilePathHelper(CurrentUser.Inn);

            // Copies the configured page size onto the shared service before the remote list is
            // requested below.
            Service.AgreementItemPerPage = (int)Settings.ItemsPerPageContract;

            var agreementRentList = Set.GetRows("AGREEMENTRENT", null, null, DBSetExtension.DBSelectMode.All).ToList();
            // Demo mode replaces the full table with the rows whose AGREEMENTRENT_FIAS equals the
            // first house in FiasHouseList.
            if (IsDemoMode)
            {
                agreementRentList = Set.GetRows("AGREEMENTRENT", new object[] { "AGREEMENTRENT_FIAS", FiasHouseList.FirstOrDefault() }).ToList();
            }

            var exportedAgreementRentList = Service.GetAgreementRentList(CurrentUser.OrgRootGuid, "ORGANIZATION", FiasHouseList);

            // Progress counter that starts at 1. The post-increment inside the log call prints
            // "(1/N)", "(2/N)" and so on.
            var i = 1;
            foreach (var rowAgreementRent in agreementRentList)
            {
                // A failure here only skips this row. The error text goes to the normal log and
                // the stack trace goes to the Debug level.
                try
                {
                    OnLog(string.Empty);
                    OnLog(string.Format($"({i++}/{agreementRentList.Count}) Выгрузка \"Договор общего имущества\""), true);

                    var profileDataHelper = new ProfileDataHelper(this, filePathHelper);

                    profileDataHelper.ImportAgreementRent(rowAgreementRent, exportedAgreementRentList, out var agreementRent, out var dataAgreementRent);

                    profileDataHelper.AgreementRentTrySyncStatus(agreementRent, dataAgreementRent);

                }
                catch (Exception ex)
                {
                    OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message);
                    OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
                }
            }
        }
        #endregion

        #region AgreementRentPayment
        /// <summary>
        /// Works like ImportAgreementRent, but first sorts the payment rows by status so they are
        /// processed in a fixed status order.
        /// </summary>
        public void ImportAgreementRentPayments()
        {

            OnLog(string.Empty, true);
            OnLog("Выгрузка Оплат договоров общего имущества", true);

            var filePathHelper = new GisGkhFilePathHelper(CurrentUser.Inn);

            // Maps an enum value to a sort key and reverses the first three values: status 0 gets
            // key 2, status 1 gets key 1, and status 2 gets key 0. So rows with enum value 2 are
            // processed first and rows with value 0 last. Every status must convert to 0, 1 or 2.
            // The sort runs outside the per-row try, so an exception here stops the whole method.
            int[] map = { 2, 1, 0 };

            var aggrementRentPayList = Set.GetRows("AGREEMENTRENTPAY", null, null, DBSetExtension.DBSelectMode.All).ToList();
            if (IsDemoMode)
            {
                aggrementRentPayList = Set.GetRows("AGREEMENTRENTPAY", new object[] { "AGREEMENTRENT_FIAS", FiasHouseList.FirstOrDefault() }).ToList();
            }

            // The AGREEMENTRENTPAY_STATUS text is parsed into RentAgreementPaymentStatus, and its
            // integer value indexes map. OrderBy is stable, so rows with the same status keep
            // their database order.
            var orderedRentAgreementPaymentList = aggrementRentPayList.OrderBy(x =>
                    map[(int) ((string) x["AGREEMENTRENTPAY_STATUS", DBSetExtension.DBRowFieldMode.Original]).ToString()
                        .ToEnumValue<RentAgreementPaymentStatus>()])
                .ToList();

            var exportedAgreementRentList = Service.GetAgreementRentList(CurrentUser.OrgRootGuid, "ORGANIZATION", FiasHouseList);

            foreach (var rowAgreementRentPayment in orderedRentAgreementPaymentList)
            {
                try
                {
                    OnLog(string.Empty);

                    // Passes null instead of a file path helper, unlike the other import loops.
                    var profileDataHelper = new ProfileDataHelper(this, null);
                    profileDataHelper.ImportAgreementRentPayment(rowAgreementRentPayment, exportedAgreementRentList, out var rentAgreementPaymentDTO, out var dataAgreementRenPayment);

                    profileDataHelper.AgreementRentPaymentTrySyncStatus(rentAgreementPaymentDTO, dataAgreementRenPayment);

                }
                catch (Exception ex)
                {
                    OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message);
                    OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
                }
            }
        }

        #endregion
        #region Houses
        /// <summary>
        /// Uploads each apartment building. Every later step is switched on or off by a flag in
        /// Settings.House. The house is created or updated first, and then its description,
        /// porches, apartments, rooms and inspections follow.
        /// </summary>
        public void ImportHouses()
        {

            var houseControl = Settings.House;
            var filePathHelper = new GisGkhFilePathHelper(CurrentUser.Inn);

            var rows = Set.GetRows("MKD", null, null, DBSetExtension.DBSelectMode.All).ToList();
            if (IsDemoMode)
            {
                // In demo mode, looks up the HOME row for the first FIAS house, then loads its MKD
                // rows by HOME_ID. This runs outside the per-row try.
                var home = Set.GetRow("HOME", new object[] { "HOME_FIAS", FiasHouseList.FirstOrDefault() });
                rows = Set.GetRows("MKD", new object[] { "HOME_ID", home["HOME_ID", DBSetExtension.DBRowFieldMode.Original] }).ToList();
            }


            var i = 1;
            OnLog("Получение списка ОЖФ с ГИС ЖКХ", true);
            // Fetched once and shared with every row below.
            var exportedHouses = GetHouseList();


            #region Выгрузка МКД
            foreach (var rowMkd in rows)
            {
                try
                {
                    var rowHOME = Set.GetRow("HOME", new object[] { "HOME_ID", rowMkd["HOME_ID", DBSetExtension.DBRowFieldMode.Original] });
                    OnLog(string.Format($"({i++}/{rows.Count}) Выгрузка \"{((string)rowHOME["HOME_ADDRESS", DBSetExtension.DBRowFieldMode.Original]).ToString()}\""), true);

                    var profileDataHelper = new ProfileDataHelper(this, filePathHelper);

                    // Created once per building and given to both the apartment and the room
                    // import, so they share it within that building only.
                    var temporaryData = new TemporaryData(this);

                    // Compares the text forms of the remote house GUID and the local HOME_FIAS,
                    // which avoids a type mismatch. String interpolation turns a null into empty
                    // text.
                    var expHouse = exportedHouses
                        .FirstOrDefault(p => $"{p.Address.House.HouseGuid}".Equals($"{rowHOME["HOME_FIAS", DBSetExtension.DBRowFieldMode.Original]}"));

                    // A house not yet found on the remote side (null) passes this check, because
                    // both null-conditional comparisons are false.
                    if (expHouse?.ReadOnly == true || expHouse?.CanAdd == false)
                    {
                        OnLog("    ОЖФ доступен только для чтения.", true);
                        continue;
                    }

                    if (houseControl.Houses)
                    {
                        // expHouse is passed by ref, so the import can fill it with the created or
                        // updated remote house. If the Houses flag is off and no remote house
                        // matched, the check below skips the row.
                        profileDataHelper.ImportHouse(rowMkd, ref expHouse);
                    }

                    if (expHouse == null)
                    {
                        continue;
                    }

                    // Porches, apartments and rooms are imported against this fetched house, while
                    // the description and inspections use the list entry expHouse.
                    var importedHouse = Service.GetHouse(expHouse);

                    if (houseControl.HouseDescription.Equals())
                    {
                        profileDataHelper.ImportDescriptionHouse(rowMkd, expHouse, houseControl.HouseDescription);
                    }

                    if (houseControl.Porches)
                    {
                        profileDataHelper.ImportPorch(rowMkd, importedHouse);
                    }

                    if (houseControl.Apartment)
                    {
                        profileDataHelper.ImportApartment(rowMkd, importedHouse, temporaryData);
                    }

                    if (houseControl.Room)
                    {
                        profileDataHelper.ImportRoom(rowMkd, importedHouse, temporaryData);
                    }

                    if (houseControl.HouseTechState.EqualsInspections())
                    {
                        profileDataHelper.ImportInspections(rowMkd, expHouse, houseControl.HouseTechState);
                    }
                }
                catch (Exception ex)
                {
                    OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message);
                    OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
                }
            }
            #endregion
        }
        #endregion

        #region Rso
        /// <summary>
        /// Finds each local contract on the remote side, by GUID when it has one and otherwise by
        /// number. It then imports the contract and its houses and always tries to sync the status.
        /// </summary>
        public void ImportRsos()
        {

            OnLog(string.Empty, true);
            OnLog("Выгрузка Договоров ресурсоснабжения", true);

            var filePathHelper = new GisGkhFilePathHelper(CurrentUser.Inn);

            var rsoList = Set.GetRows("SRC", null, null, DBSetExtension.DBSelectMode.All).ToList();
            if (IsDemoMode)
            {
                // In demo mode, collects the SRC contracts linked through SRCOJF to the first FIAS
                // house.
                rsoList = new List<DBSetExtension.DBRow>();

                foreach (var rowHOME in Set.GetRows("SRCOJF", new object[] { "HOME_FIAS", FiasHouseList.FirstOrDefault() }))
                {
                    var rows = Set.GetRows("SRC", new object[] { "SRC_ID", rowHOME["SRC_ID", DBSetExtension.DBRowFieldMode.Original] }).ToList();

                    if (!rows.IsNullOrEmptyList())
                    {
                        rsoList.AddRange(rows);
                    }
                }
            }

            // Fetched once and shared with every contract below.
            var exportedList = Service.GetRsoList(FiasHouseList);

            //Договора ресурсоснабжения
            foreach (var rowRso in rsoList)
            {
                try
                {
                    OnLog(string.Empty);

                    var profileDataHelper = new ProfileDataHelper(this, filePathHelper);

                    var rso = new DataRso(profileDataHelper, rowRso);

                    OnLog($"Договор ресурсоснабжения №\"{rso.Number}\" - начало выгрузки...", true);

                    // This initial value is always overwritten by one of the branches below.
                    RsoInfo orderedRso = new RsoInfo();

                    // SingleOrDefault throws if several remote contracts share the GUID. That
                    // exception is caught and logged for this row.
                    if (rso.Guid != null)
                    {
                        orderedRso = exportedList.Where(p => (p.Guid == rso.Guid)).SingleOrDefault();
                    }
                    else
                    {
                        // Without a GUID, the contract number must identify at most one remote
                        // contract. If no contract has the number, orderedRso becomes null and the
                        // contract is treated as new.
                        if (exportedList.Where(p => (p.Number == rso.Number)).Count() > 1)
                        {
                            throw new Exception("По указанному уникальному номеру найдено более одного договора управления");
                        }

                        orderedRso = exportedList.Where(p => (p.Number == rso.Number)).SingleOrDefault();
                    }

                    RsoData expRso;

                    if (orderedRso != null)
                    {
                        expRso = Service.GetRso(orderedRso.Guid);
                    }
                    else
                    {
                        expRso = null;
                    }

                    // Compares the status names as text. Archived or terminated contracts are not
                    // edited, but their status sync below still runs.
                    if (expRso?.AgreementStatus.ToString() == RsoAgreementStatus.ARCHIVED.ToString()
                        || expRso?.AgreementStatus.ToString() == RsoAgreementStatus.TERMINATED.ToString())
                    {
                        OnLog("  Аннулированный или Расторгнутый договор нельзя редактировать.", true);
                    }
                    else
                    {
                        // Both calls take rso and expRso by ref. ImportRsoHouse therefore sees any
                        // remote contract that ImportRso created or replaced, so this order must
                        // be kept.
                        profileDataHelper.ImportRso(rowRso, ref rso, ref expRso);
                        profileDataHelper.ImportRsoHouse(rowRso, ref rso, ref expRso);
                    }

                    profileDataHelper.TrySyncRsoStatus(rowRso, ref rso, ref expRso);

                    // The "yyy" format pads the year to at least three digits, so four-digit years
                    // print in full.
                    OnLog($"Договор ресурсоснабжения №\"{rso.Number}\" от {rso.SignDate?.ToString("dd.MM.yyy")} - выгрузка завершена.", true);
                }
                catch (Exception ex)
                {
                    OnLog("ОШИБКА ВЫГРУЗКИ: " + ex.Message);
                    OnLog("ПОДРОБНЕЕ ОБ ОШИБКИ: " + Environment.NewLine + ex.StackTrace, false, LogLevel.Debug);
                }
            }
        }
        #endregion

        #endregion

        #region ExportToPDF

        /// <summary>
        /// Builds the export model for one local AGREEMENT row from the remote record that matches
        /// it. It throws if the type is missing or no remote record matches.
        /// </summary>
        public GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.AgreementInfo GetAgreementInfo(string agreementID)
        {
            var row = Set.GetRow("AGREEMENT", new object[] { "AGREEMENT_ID", agreementID });

            var agreementGuid = ((string)row["AGREEMENT_GUID", DBSetExtension.DBRowFieldMode.Original]).ToString();
            var agreementNumber = ((string)row["AGREEMENT_NUMBER", DBSetExtension.DBRowFieldMode.Original]).ToString();
            // The value "Да" means the number is not unique. In that case the match below uses the
            // agreement number instead of its GUID.
            var isOldNumber = ((string)row["AGREEMENT_ISNUMUNIC", DBSetExtension.DBRowFieldMode.Original]).ToString(); //Признак того что номер не уникальный

            if (String.IsNullOrEmpty(((string)row["AGREEMENT_TYPE", DBSetExtension.DBRowFieldMode.Original]).ToString()))
            {
                throw new Exception("Не указан тип договора");
            }

            AgreementType agreementType = ((string)row["AGREEMENT_TYPE", DBSetExtension.DBRowFieldMode.Original]).ToString().ToEnumValue<AgreementType>();

            var agreementInfo = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.AgreementInfo();

            #region TYPE_MANAGEMENT TYPE_SERVICE TYPE_REGULATION
            // Management and regulation agreements share one lookup. Each type's list is fetched
            // once and then reused from agreementListFull on later calls.
            if (agreementType == AgreementType.MANAGEMENT || agreementType == AgreementType.REGULATION)
            {
                if (!agreementListFull.ContainsKey(agreementType))
                {
                    agreementListFull[agreementType] = Service.GetAgreementList(FiasHouseList);
                }
                var list = agreementListFull[agreementType] as GisGkhHttp.Model.AgreementInfo.AgreementInfo[];

                var agreement = new GisGkhHttp.Model.AgreementInfo.AgreementInfo();

                // FirstOrDefault takes the first match when several remote agreements share the
                // number.
                if (isOldNumber == "Да")
                {
                    agreement = list.Where(p => p.Number == agreementNumber).FirstOrDefault();
                }
                else
                {
                    agreement = list.Where(p => p.Guid == agreementGuid).FirstOrDefault();
                }

                if (agreement != null)
                {
                    agreementInfo.AgreementSignDate = agreement.SignDate;
                    agreementInfo.AgreementType = agreementType;
                    agreementInfo.FirstSideGuid = agreement.ManagementOrgGuid;
                    agreementInfo.FirstSideRootGuid = agreement.ManagementOrgRootGuid;
                    agreementInfo.Guid = agreement.Guid;
                    agreementInfo.LastUpdate = agreement.LastUpdate;
                    agreementInfo.Number = agreement.Number;
                }
                else
                {
                    throw new Exception("Не найден " + agreementType.GetText() + " №\"" + agreementNumber + "\"");
                }
            }
            #endregion
            #region TYPE_RSO
            else if (agreementType == AgreementType.RSO_AGREEMENT)
            {
                if (!agreementListFull.ContainsKey(agreementType))
                {
                    agreementListFull[agreementType] = Service.GetRsoList(FiasHouseList);
                }
                var list = agreementListFull[agreementType] as GisGkhHttp.Model.Rso.RsoInfo[];

                var agreement = new GisGkhHttp.Model.Rso.RsoInfo();

                if (isOldNumber == "Да")
                {
                    agreement = list.Where(p => p.Number == agreementNumber).FirstOrDefault();
                }
                else
                {
                    agreement = list.Where(p => p.Guid == agreementGuid).FirstOrDefault();
                }

                if (agreement != null)
                {
                    agreementInfo.AgreementSignDate = agreement.SignDate;
                    agreementInfo.AgreementType = AgreementType.RSO_AGREEMENT;
                    agreementInfo.Guid = agreement.Guid;
                    agreementInfo.LastUpdate = agreement.LastUpdate;
                    agreementInfo.Number = agreement.Number;
                }
                else
                {
                    throw new Exception("Не найден " + agreementType.GetText() + " №\"" + agreementNumber + "\"");
                }
            }
            #endregion

            // For an agreement type that neither branch handles, an AgreementInfo with only its
            // default values is returned.
            return agreementInfo;
        }

        #endregion

    }
}
