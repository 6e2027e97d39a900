/*
 * Pushes a management agreement's local reports and housing payment records to the portal service,
 * and registers insurance products from files on disk. For each local report or payment row, the
 * portal record whose period overlaps it is found and then left as is, edited or added. The
 * matching TrySync method then moves its portal status towards the local one, rereading the record
 * after each status request. The Import methods call TrySync themselves after the add or edit
 * step, so the Guid it reads is the one found or just created. Validation failures are written
 * through Client.OnLog rather than thrown.
 */
using GisGkhHttp.Data;
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.Enums;
using GisGkhHttp.Model.Managment.Agreement.AgreementData;
using GisGkhHttp.Model.Managment.Agreement.Payment;
using GisGkhHttp.Model.Managment.Agreement.Report;
using GisGkhHttp.Model.Nsi;
using FenveVik.Export;
using FenveVik.Helpers;
using FenveVik.Logging;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AgreementPaymentType = GisGkhHttp.Model.Managment.Agreement.Enums.ManagementPaymentType;

namespace GisGkhHttp
{
    public partial class ProfileDataHelper
    {
        /// <summary>
        /// Works on one management-firm row. The portal report list is fetched once and reused for
        /// every local AGREEMENTREPORT row of that firm, so reports added during the loop are not
        /// in it. Nothing happens when the firm has no report rows.
        /// </summary>
        internal void ImportAgreementReports(DBSetExtension.DBRow rowMKDMANAGEFIRM, DataAgreement agreement, ref AgreementData currentGisAgreement)
        {
            AgreementReportSearchResult gisListagreementReport = Service.GetAgreementReportList(currentGisAgreement.Guid);
            // Rows are selected by the firm id read from the main table of the given row.
            List<DBSetExtension.DBRow> rowsReports = Set.GetRows("AGREEMENTREPORT", new object[]
            {
                        "MKDMANAGEFIRM_ID",
                        rowMKDMANAGEFIRM["MKDMANAGEFIRM_ID", DBSetExtension.DBRowFieldMode.GetFromMainTable]
            }).ToList<DBSetExtension.DBRow>();
            if (rowsReports.Count >= 1)
            {
                foreach (DBSetExtension.DBRow rowReport in rowsReports)
                {
                    AgreementReportData data = new AgreementReportData();
                    // The local report built from the row supplies the Period, Status, Guid and
                    // cancellation comment that drive the rest of this pass.
                    DataAgreementReport agreementReport = new DataAgreementReport(this, rowReport);
                    Client.OnLog("    Отчёты о выполнении договора периода " + agreementReport.Period.GetPeriod() + " - начало выгрузки...");
                    // A local period is matched with a portal report whose period overlaps it. When
                    // several overlap, e.g. a cancelled one and its replacement, one not cancelled is
                    // taken first.
                    AgreementReportData gisAgreementreport = gisListagreementReport.Items.Where(p => p.Period.IsInRange(agreementReport.Period.From, agreementReport.Period.To)).OrderBy(p => p.Status == ManagementStatus.TERMINATED).FirstOrDefault();
                    if (gisAgreementreport != null)
                    {
                        // Copying the portal Guid makes the later edit and status sync address the
                        // existing portal record instead of creating one.
                        agreementReport.Guid = gisAgreementreport.Guid;
                        // The full record is reread because the list item is only used for
                        // matching. GetCreateData receives it so the edit payload starts from the
                        // current portal data.
                        data = Service.GetAgreementReportData(agreementReport.Guid, currentGisAgreement.Guid);
                        AgreementReportNew fieldsData = agreementReport.GetCreateData(agreement, data);
                        // A second DataAgreementReport is built from the portal data so that
                        // Equals compares objects of the same kind; when they are equal nothing is
                        // sent.
                        DataAgreementReport gisDataAgreementReport = new DataAgreementReport(this, data);
                        if (agreementReport.Equals(gisDataAgreementReport))
                        {
                            Client.OnLog("        Данные небыли изменены");
                        }
                        else if (gisListagreementReport.Items.Where(p => p.Period.IsInRange(agreementReport.Period.From, agreementReport.Period.To) && p.Guid != agreementReport.Guid).Count() != 0)
                        {
                            Client.OnLog("        Ошибка: Необходимо чтобы даты не пересекались с датами других Отчётов");
                        }
                        else if (data.Status.ToString() == ManagementStatus.TERMINATED.ToString())
                        {
                            Client.OnLog("        Ошибка: Нельзя изменить Отчёт, т.к. он аннулирована");
                        }
                        else if (fieldsData.Reports.Count() == 0)
                        {
                            Client.OnLog("        Ошибка: Для добавления нового Отчёта необходим как минимум один прикрепленные файлы.");
                        }
                        else
                        {
                            Service.AgreementReportEdit(fieldsData);
                            Client.OnLog("        Данные были изменены");
                        }
                    }
                    else
                    {
                        AgreementReportNew fieldsData = agreementReport.GetCreateData(agreement, null);
                        if (gisListagreementReport.Items.Where(p => p.Period.IsInRange(agreementReport.Period.From, agreementReport.Period.To)).Count() != 0)
                        {
                            Client.OnLog("        Ошибка: Необходимо чтобы даты не пересекались с датами других Отчётов");
                        }
                        else if (fieldsData.Reports.Count() == 0)
                        {
                            Client.OnLog("        Ошибка: Для добавления нового Отчёта необходим как минимум один прикрепленные файлы.");
                        }
                        else
                        {
                            // The Guid returned for the new report is kept so the status sync
                            // below reads the created record.
                            agreementReport.Guid = Service.AgreementReportAdd(fieldsData);
                            Client.OnLog("        Новые данные были добавлены");
                        }
                    }
                    // The status sync runs for every row, whatever the outcome of the edit or add
                    // above, and reads the portal record by agreementReport.Guid.
                    ImportAgreementReportsTrySyncStatus(agreementReport, currentGisAgreement);
                }
            }
        }

        /// <summary>
        /// Moves the portal status of one report towards the local status, one request per loop
        /// pass, and rereads the record after each request. A report that is already cancelled on
        /// the portal, or already has the wanted status, is left alone. Example with local
        /// TERMINATED and portal DRAFT: pass 1 switches the target to APPROVED instead of annulling
        /// the draft directly. Pass 2 sends approval and, because repeat is 2, sets the target back
        /// to TERMINATED. Pass 3 sends annulment, and the loop ends once the reread status equals
        /// TERMINATED.
        /// </summary>
        internal void ImportAgreementReportsTrySyncStatus(DataAgreementReport agreementReport, AgreementData currentGisAgreement)
        {
            //statuses
            AgreementReportData zeroGisData = Service.GetAgreementReportData(agreementReport.Guid, currentGisAgreement.Guid);

            ManagementStatus requireStatus = agreementReport.Status;
            ManagementStatus gisStatus = zeroGisData.Status;
            // repeat counts loop passes from 1, and only the APPROVED case reads it.
            int repeat = 1;
            if (requireStatus != gisStatus && gisStatus.ToString() != ManagementStatus.TERMINATED.ToString())
            {
                do
                {
                    // Statuses are matched by their enum names.
                    switch (requireStatus.ToString())
                    {
                        case "TERMINATED":
                            if (gisStatus.ToString() == ManagementStatus.DRAFT.ToString())
                            {
                                requireStatus = ManagementStatus.APPROVED;
                            }
                            else
                            {
                                // Annulment needs a reason comment. Without one the sync stops and
                                // the portal status stays as it was.
                                if (string.IsNullOrEmpty(agreementReport.CancellationReasonComment))
                                {
                                    Client.OnLog("        Ошибка: Для перевода Отчёта в статус \"" + requireStatus.GetText() + "\" необходимо указать причину аннулирования");
                                    return;
                                }
                                else
                                {
                                    Client.OnLog("        Обновление статуса - текущий статус \"" + gisStatus.GetText() + "\", отправляем запрос на аннулирования...");
                                    Service.AgreementReportAnnuled(zeroGisData, currentGisAgreement, agreementReport.CancellationReasonComment);
                                    // The reread refreshes gisStatus, which the while condition
                                    // compares with the target.
                                    zeroGisData = Service.GetAgreementReportData(agreementReport.Guid, currentGisAgreement.Guid);
                                    gisStatus = zeroGisData.Status;
                                }
                            }
                            break;
                        case "APPROVED":
                            if (gisStatus.ToString() != ManagementStatus.TERMINATED.ToString())
                            {
                                // Placing needs at least one attached file in the portal record,
                                // so a report without files stops the sync here.
                                if (zeroGisData.Reports.Count() == 0)
                                {
                                    Client.OnLog("        Ошибка: Для перевода в статус \"" + requireStatus.GetText() + "\" необходим как минимум один прикрепленные файлы.");
                                    return;
                                }
                                else
                                {
                                    Client.OnLog("        Обновление статуса - текущий статус \"" + gisStatus.GetText() + "\", отправляем запрос на размещение...");
                                    Service.AgreementReportApproval(zeroGisData, currentGisAgreement);
                                    zeroGisData = Service.GetAgreementReportData(agreementReport.Guid, currentGisAgreement.Guid);
                                    gisStatus = zeroGisData.Status;
                                    // repeat is 2 on the pass after TERMINATED was switched to
                                    // APPROVED, so this restores the cancellation target once the
                                    // report has been placed.
                                    if (repeat == 2)
                                    {
                                        requireStatus = ManagementStatus.TERMINATED;
                                    }
                                }
                            }
                            else
                            {
                                Client.OnLog("        Ошибка: Невозможно разместить Отчёт если он Аннулирован или Расторгнут");
                            }
                            break;

                        default:
                            Client.OnLog("        Обновление статуса не доступен.");
                            // The target status cannot be reached from here, so the sync stops
                            // on this path.
                            return;

                    }
                    repeat++;
                } while (requireStatus != gisStatus);
            }
            else
            {
                // This path also covers reports already cancelled on the portal; no request is
                // sent for them.
                Client.OnLog("        Обновление статуса не требуется.");
                return;
            }
            // Reached only when the loop ends with the target and portal statuses equal.
            Client.OnLog("        Обновление статуса - текущий статус \"" + gisStatus.GetText() + "\".");
        }
        /// <summary>
        /// Works like the report import, but for MKDMANAGEFIRMPAY rows: the portal list is fetched
        /// once per firm and each row is matched by overlapping period. Unlike reports, edits are
        /// not refused for overlapping periods. New records are created only for agreements of type
        /// MANAGEMENT or REGULATION; for other types nothing is added, yet the status sync still
        /// runs.
        /// </summary>
        internal void ImportAgreementPayments(DBSetExtension.DBRow rowMKDMANAGEFIRM, DataAgreement agreement, ref AgreementData currentGisAgreement)
        {
            AgreementPaymentSearchResult gisListAgreementpayment = Service.GetAgreementPaymentList(currentGisAgreement.Guid);
            List<DBSetExtension.DBRow> rowsPayment = Set.GetRows("MKDMANAGEFIRMPAY", new object[]
            {
                        "MKDMANAGEFIRM_ID",
                        rowMKDMANAGEFIRM["MKDMANAGEFIRM_ID", DBSetExtension.DBRowFieldMode.GetFromMainTable]
            }).ToList<DBSetExtension.DBRow>();

            if (rowsPayment.Count >= 1)
            {
                foreach (DBSetExtension.DBRow rowPayment in rowsPayment)
                {
                    AgreementPaymentData data = new AgreementPaymentData();
                    DataAgreementPayment agreementPayment = new DataAgreementPayment(this, rowPayment);
                    Client.OnLog("    Информация о размере платы за жилое помещение периода " + agreementPayment.Period.GetPeriod() + " - начало выгрузки...");
                    // Matching is by overlapping period, the same as for reports, a record not
                    // cancelled first when more than one portal record overlaps.
                    AgreementPaymentData gisAgreementpayment = gisListAgreementpayment.Items.Where(p => p.Period.IsInRange(agreementPayment.Period.From, agreementPayment.Period.To)).OrderBy(p => p.Status == ManagementStatus.TERMINATED).FirstOrDefault();
                    if (gisAgreementpayment != null)
                    {
                        // Taking the portal Guid ties both the edit and the status sync to the
                        // matched record.
                        agreementPayment.Guid = gisAgreementpayment.Guid;
                        data = Service.GetAgreementPaymentData(agreementPayment.Guid, currentGisAgreement.Guid);
                        AgreementPaymentNew fieldsData = agreementPayment.GetCreateData(agreement, data);
                        // The portal data is wrapped in the same type as the local payment so
                        // Equals can decide whether an edit is needed.
                        DataAgreementPayment gisDataAgreementPayment = new DataAgreementPayment(this, data);
                        if (agreementPayment.Equals(gisDataAgreementPayment))
                        {
                            Client.OnLog("        Данные небыли изменены");
                        }
                        else if (data.Status.ToString() == ManagementStatus.TERMINATED.ToString())
                        {
                            Client.OnLog("        Ошибка: Нельзя изменить Информацию, т.к. она аннулирована");
                        }
                        else if (fieldsData.Type.ToString() == AgreementPaymentType.BY_PROTOCOL.ToString() && fieldsData.ManagementProtocols.Count() == 0)
                        {
                            Client.OnLog("        Ошибка: Для добавления новой Информации необходим как минимум один прикрепленные файлы.");
                        }
                        else if (fieldsData.ManagementWorkPaymentInfo.Count() == 0)
                        {
                            Client.OnLog("        Ошибка: Для добавления новой Информации необходим как минимум одина работа(услуга).");
                        }
                        else
                        {
                            // Unlike the report edit, the payment edit and add also take the
                            // agreement Guid alongside the payload.
                            Service.AgreementPaymentEdit(fieldsData, currentGisAgreement.Guid);
                            Client.OnLog("        Данные были изменены");
                        }
                    }
                    else
                    {
                        //Create Only Managment or Regulation
                        if (currentGisAgreement.AgreementType.ToString() == AgreementType.MANAGEMENT.ToString() ||
                            currentGisAgreement.AgreementType.ToString() == AgreementType.REGULATION.ToString())
                        {
                            AgreementPaymentNew fieldsData = agreementPayment.GetCreateData(agreement, null);
                            if (fieldsData.Type.ToString() == AgreementPaymentType.BY_PROTOCOL.ToString() && fieldsData.ManagementProtocols.Count() == 0)
                            {
                                Client.OnLog("        Ошибка: Для добавления новой Информации необходим как минимум один прикрепленные файлы.");
                            }
                            else if (fieldsData.ManagementWorkPaymentInfo.Count() == 0)
                            {
                                Client.OnLog("        Ошибка: Для добавления новой Информации необходим как минимум одина работа(услуга).");
                            }
                            else
                            {
                                // The returned Guid is kept so the status sync below reads the new
                                // record.
                                agreementPayment.Guid = Service.AgreementPaymentAdd(fieldsData, currentGisAgreement.Guid);
                                Client.OnLog("        Новые данные были добавлены");
                            }
                        }
                    }
                    // Runs for every row, including rows whose add or edit was refused or skipped.
                    ImportAgreementPaymentsTrySyncStatus(agreementPayment, currentGisAgreement);
                }
            }
        }
        /// <summary>
        /// Follows the same status walk as the report sync, including the DRAFT to APPROVED to
        /// TERMINATED detour driven by repeat. The differences are that placement checks mirror the
        /// edit checks (protocol files for BY_PROTOCOL, at least one work line), and that the
        /// annulment and approval requests take only the payment record and comment, not the
        /// agreement.
        /// </summary>
        internal void ImportAgreementPaymentsTrySyncStatus(DataAgreementPayment agreementPayment, AgreementData currentGisAgreement)
        {
            //statuses
            AgreementPaymentData zeroGisData = Service.GetAgreementPaymentData(agreementPayment.Guid, currentGisAgreement.Guid);

            ManagementStatus requireStatus = agreementPayment.Status;
            ManagementStatus gisStatus = zeroGisData.Status;
            int repeat = 1;
            if (requireStatus != gisStatus && gisStatus.ToString() != ManagementStatus.TERMINATED.ToString())
            {
                do
                {
                    switch (requireStatus.ToString())
                    {
                        case "TERMINATED":
                            if (gisStatus.ToString() == ManagementStatus.DRAFT.ToString())
                            {
                                requireStatus = ManagementStatus.APPROVED;
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(agreementPayment.CancellationReasonComment))
                                {
                                    Client.OnLog("        Ошибка: Для перевода Отчёта в статус \"" + requireStatus.GetText() + "\" необходимо указать причину аннулирования");
                                    return;
                                }
                                else
                                {
                                    Client.OnLog("        Обновление статуса - текущий статус \"" + gisStatus.GetText() + "\", отправляем запрос на аннулирования...");
                                    Service.AgreementPaymentAnnuled(zeroGisData, agreementPayment.CancellationReasonComment);
                                    zeroGisData = Service.GetAgreementPaymentData(agreementPayment.Guid, currentGisAgreement.Guid);
                                    gisStatus = zeroGisData.Status;
                                }
                            }
                            break;
                        case "APPROVED":
                            if (gisStatus.ToString() != ManagementStatus.TERMINATED.ToString())
                            {
                                // The placement checks read the reread portal record, not the
                                // local payment, so they test what the portal actually holds.
                                if (zeroGisData.Type.ToString() == AgreementPaymentType.BY_PROTOCOL.ToString() && zeroGisData.ManagementProtocols.Count() == 0)
                                {
                                    Client.OnLog("        Ошибка: Для перевода Информации в статус \"" + requireStatus.GetText() + "\" необходим как минимум один прикрепленные файлы.");
                                    return;
                                }
                                else if (zeroGisData.ManagementWorkPaymentInfo.Count() == 0)
                                {
                                    Client.OnLog("        Ошибка: Для перевода Информации в статус \"" + requireStatus.GetText() + "\" необходим как минимум одина работа(услуга).");
                                    return;
                                }
                                else
                                {
                                    Client.OnLog("        Обновление статуса - текущий статус \"" + gisStatus.GetText() + "\", отправляем запрос на размещение...");
                                    Service.AgreementPaymentApproval(zeroGisData);
                                    zeroGisData = Service.GetAgreementPaymentData(agreementPayment.Guid, currentGisAgreement.Guid);
                                    gisStatus = zeroGisData.Status;
                                    // As in the report sync, pass 2 of a DRAFT to TERMINATED walk
                                    // restores the cancellation target after placement.
                                    if (repeat == 2)
                                    {
                                        requireStatus = ManagementStatus.TERMINATED;
                                    }
                                }
                            }
                            else
                            {
                                Client.OnLog("        Ошибка: Невозможно разместить Информацию если он Аннулирован или Расторгнут");
                            }
                            break;

                        default:
                            Client.OnLog("        Обновление статуса не доступен.");
                            // The target status cannot be reached from here, so the sync stops.
                            return;

                    }
                    repeat++;
                } while (requireStatus != gisStatus);
            }
            else
            {
                Client.OnLog("        Обновление статуса не требуется.");
                return;
            }
            Client.OnLog("        Обновление статуса - текущий статус \"" + gisStatus.GetText() + "\".");
        }

        /// <summary>
        /// Registers one insurance product on the portal from a database row. The insurer is
        /// searched in the portal's insurance registry by name, and by INN only when the name is
        /// empty. When both are empty, org stays null and only the not-found message is logged. The
        /// first search hit is used when several match.
        /// </summary>
        internal void ImportInsuranceProduct(DBSetExtension.DBRow insuranceRow) {
            var orgName = insuranceRow["INSURANCE_ORGNAME", DBSetExtension.DBRowFieldMode.GetFromMainTable] as string;
            var orgInn = insuranceRow["INSURANCE_ORGINN", DBSetExtension.DBRowFieldMode.GetFromMainTable] as string;
            Model.OrgSearch.OrgSearchResult org = null;
            if (!string.IsNullOrEmpty(orgName))
            {
                org = Service.OrgaRegSearch(new Model.Search.OrgSearchParams { OrganizationName = orgName }, "/insurance/list");
            }
            else if (!string.IsNullOrEmpty(orgInn))
            {
                org = Service.OrgaRegSearch(new Model.Search.OrgSearchParams { Inn = orgInn }, "/insurance/list");
            }
            if (org != null && org.Items?.Length > 0)
            {
                var organizationGuid = org.Items[0].Guid;
                var productId = insuranceRow["INSURANCE_PRODUCTID", DBSetExtension.DBRowFieldMode.GetFromMainTable] as string;
                var insuranceContractNumber = insuranceRow["INSURANCE_INTNUMBER", DBSetExtension.DBRowFieldMode.GetFromMainTable] as string;
                // The files folder is keyed by contract number when it is not null, otherwise by
                // product id. An empty contract number still wins, because only null is tested.
                var key = insuranceContractNumber != null ? insuranceContractNumber : productId;
                var folder = FileHelper.GetInsuranceFolder(key);
                var allFiles =  new List<string>();
                // Directory.GetFiles lists only the files directly in the folder, not its
                // subfolders, and throws when the folder does not exist.
                allFiles.AddRange(Directory.GetFiles(folder));
                if (allFiles.Count > 0)
                {
                    // All files are sent in one call. The returned product id and validity dates
                    // are then written back into the row, so a row without a contract number will
                    // later be keyed by the new product id.
                    var insurance = Service.AddInsuranceProduct(organizationGuid, allFiles);
                    insuranceRow["INSURANCE_PRODUCTID", DBSetExtension.DBRowFieldMode.GetFromMainTable] = insurance.InsuranceProductId;
                    insuranceRow["INSURANCE_DATEFROM", DBSetExtension.DBRowFieldMode.GetFromMainTable] = insurance.DateFrom;
                    insuranceRow["INSURANCE_DATETO", DBSetExtension.DBRowFieldMode.GetFromMainTable] = insurance.DateTo;
                    // The files are copied to the folder of the returned product id so they can be
                    // found under the new key. The copy is skipped when that folder is the one
                    // just read, for example when the key already was that product id.
                    var uploadedFolder = FileHelper.GetInsuranceFolder(insurance.InsuranceProductId);
                    if (uploadedFolder != folder)
                    {
                        try
                        {
                            var gisFiles = Directory.GetFiles(folder);
                            foreach (var file in gisFiles)
                            {
                                var filePath = Path.Combine(uploadedFolder, Path.GetFileName(file));
                                var spFilePath = Path.Combine(folder, file);
                                // A same-named file is deleted first because File.Copy without the
                                // overwrite flag throws when the target exists.
                                if (File.Exists(filePath))
                                {
                                    File.Delete(filePath);
                                }
                                File.Copy(spFilePath, filePath);
                            }
                        }
                        catch (Exception exc)
                        {
                            // A copy error is only logged: the upload and the row changes above
                            // stay in place.
                            Client.OnLog("Error: " + exc.Message);
                        }
                    }
                }
                else
                {
                    Client.OnLog("Не удалось найти файлы для страхового продукта " + productId + "/"  + insuranceContractNumber + " в директории " + folder);
                    return;
                }
            }
            else
            {
                // Both the name and the INN are logged, because either one may have been the
                // search key.
                Client.OnLog("Не удалось найти на сайте организацию " + orgName + " / " + orgInn);
            }
        }
    }
}
