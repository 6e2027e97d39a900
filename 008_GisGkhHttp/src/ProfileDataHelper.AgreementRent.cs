/*
 * Synchronises rent agreements and their payment records from local database rows with the records
 * held by the GIS service, then moves their statuses toward the status stored locally.
 * ImportAgreementRent and ImportAgreementRentPayment each build a data object from a DBRow and
 * look for the matching GIS agreement in a preloaded list by number, sign date and house code.
 * Depending on what they find, they create, edit or leave the record, and they return the GIS
 * object and the local data object through out parameters. The matching TrySyncStatus method takes
 * those two outputs and issues an approve, terminate or archive call only from an allowed starting
 * status; otherwise it logs why the status cannot change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBSetExtension;
using GisGkhHttp.Data.AgreementRent;
using GisGkhHttp.Helpers;
using GisGkhHttp.Model.AgreementRent;
using GisGkhHttp.Model.AgreementRent.AdditionalClasses.Enums;
using GisGkhHttp.Model.Enums;
using FenveVik.Helpers;

namespace GisGkhHttp
{
    /// <summary>
    /// Методы для загрузки профилей
    /// </summary>
    public partial class ProfileDataHelper
    {
        /// <summary>
        /// Both outs start as null and stay null on every early return and when no agreement
        /// matches, so AgreementRentPaymentTrySyncStatus, which returns at once on null input, does
        /// nothing for those rows.
        /// </summary>
        internal void ImportAgreementRentPayment(DBRow rowAGREEMENTRENTPAY, List<AgreementRent> agreementRentList, out RentAgreementPaymentDTO rentAgreementPaymentDTO, out DataAgreementRentPayment dataAgreementRentPayment)
        {
            rentAgreementPaymentDTO = null;
            dataAgreementRentPayment = null;

            // The overlap checks below read PeriodFrom and PeriodTo with .Value, so both must be
            // set whenever the found agreement already has payments.
            var dataPayment = new DataAgreementRentPayment(this, rowAGREEMENTRENTPAY);

            // The prefix built here starts every log line for this payment, so all messages for
            // one row can be told apart.
            var strLog = $"Оплата для ДОИ №\"{dataPayment.AgreementRentNumber}\" от \"{dataPayment.AgreementRentSignDate?.ToString("dd.MM.yyy")}\" за период \"{dataPayment.PeriodFrom?.ToString("dd.MM.yyy")}-{dataPayment.PeriodTo?.ToString("dd.MM.yyy")}\"";

            Client.OnLog($"{strLog} - начало выгрузки...");

            // An agreement matches only when number, sign date and house code all agree; if two
            // GIS agreements match, SingleOrDefault on the next line throws
            // InvalidOperationException.
            if (agreementRentList.Any(p => p.Number == dataPayment.AgreementRentNumber && p.SignDate == dataPayment.AgreementRentSignDate && p.Address.HouseRef.Code == dataPayment.AgreementRentFias))
            {
                var rentAgreementFromGis = agreementRentList.Where(p => p.Number == dataPayment.AgreementRentNumber && p.SignDate == dataPayment.AgreementRentSignDate && p.Address.HouseRef.Code == dataPayment.AgreementRentFias).SingleOrDefault();
                // The list entry is used only for its Guid. The full agreement is fetched because
                // its status and its payment list are needed below.
                var agreementRent = Service.GetAgreementRent(rentAgreementFromGis.Guid);
                // A non-editable agreement gets no payment written, and the out parameters remain
                // null.
                if (!agreementRent.IsEditable())
                {
                    Client.OnLog($"{strLog} - не доступна для изменения. Статус договора \"{agreementRent.AgreementStatus.GetText()}\".");
                    return;
                }

                // Проверяем для договора колизии периодов
                if (agreementRent.RentAgreementPaymentDTOList.Any(p => AgreementRentPaymentHelper.PeriodOverlap(
                            p.DatePeriod.From.Value,
                            p.DatePeriod.To.Value,
                            dataPayment.PeriodFrom.Value,
                            dataPayment.PeriodTo.Value)))
                {
                    // Список оплат по договору, пересекающихся по периоду
                    var rentAgreementPaymentList = agreementRent.RentAgreementPaymentDTOList.Where(p => AgreementRentPaymentHelper.PeriodOverlap(
                        p.DatePeriod.From.Value,
                        p.DatePeriod.To.Value,
                        dataPayment.PeriodFrom.Value,
                        dataPayment.PeriodTo.Value)).ToList();

                    // Выбираем у договора оплату аналогичную нашей
                    var rentAgreementPayment = rentAgreementPaymentList.Where(p => p.RentAgreementPaymentStatus != RentAgreementPaymentStatus.TERMINATED).SingleOrDefault();

                    // Only overlapping payments are looked at. The single non-terminated pick
                    // above throws if two live payments overlap the new period. This lazy sequence
                    // of terminated ones is evaluated only in the check further down.
                    var rentAgreementPaymentListTerminated =
                        rentAgreementPaymentList.Where(p => p.RentAgreementPaymentStatus == RentAgreementPaymentStatus.TERMINATED);

                    // Платеж есть и период полностью совпадает
                    if (rentAgreementPayment != null
                        && rentAgreementPayment.DatePeriod.Equals(dataPayment.GetDatePeriod()) )
                    {
                        // Получаем полную информацию по случаю (именно полную)
                        var gisDataAgreementRentPayment = new DataAgreementRentPayment(this, rentAgreementPayment, agreementRent);

                        // The local data is compared with data built from the full GIS payment.
                        // When they are equal, the existing payment is reused and its version Guid
                        // is recorded for status sync. The method then returns without the
                        // completion log.
                        if (dataPayment.Equals(gisDataAgreementRentPayment))
                        {
                            Client.OnLog($"{strLog} - Соотвествует объекту в ГИС ЖКХ.");
                            rentAgreementPaymentDTO = rentAgreementPayment;
                            dataPayment.VersionGuid = rentAgreementPayment.VersionInfoDTO.Guid;
                            dataAgreementRentPayment = dataPayment;
                            return;
                        }
                        else
                        {
                            // The payload is built the same way as for creation and is then given
                            // the existing Guid, LastUpdate and VersionInfoDTO from GIS, so the
                            // edit targets that payment.
                            var updateData = dataPayment.GetCreateData(agreementRent.Guid);
                            updateData.LastUpdate = rentAgreementPayment.LastUpdate;
                            updateData.Guid = rentAgreementPayment.Guid;
                            updateData.VersionInfoDTO = rentAgreementPayment.VersionInfoDTO;
                            Service.EditAgreementRentPayment(updateData);

                            // The payment is re-read after the edit to get its current version
                            // Guid, which ApproveAgreementRentPayment later receives.
                            rentAgreementPaymentDTO = Service.GetAgreementPayment(updateData.Guid);
                            dataPayment.VersionGuid = rentAgreementPaymentDTO.VersionInfoDTO.Guid;
                            dataAgreementRentPayment = dataPayment;
                        }
                    }
                    else
                    {
                        // Если есть какие-либо аннулированные платежи которые совпадают по периоду
                        // ЗАПРЕЩАЕМ вносить до того как статус платежа поменяется на разрешенный или тот, который позволяет изменения
                        if (rentAgreementPaymentListTerminated.Count() > 0 && rentAgreementPaymentListTerminated.Any(p => p.DatePeriod.Equals(dataPayment.GetDatePeriod())))
                        {
                            // This line is reached when a terminated payment has exactly the input
                            // period. For example, a terminated 01.01–31.01 payment blocks input
                            // 01.01–31.01, but input 01.01–15.01 passes this check.
                            Client.OnLog($"{strLog} - не доступна для изменения. Статус оплаты \"{RentAgreementPaymentStatus.TERMINATED.GetText()}\".");
                            return;
                        }

                        // A null here means every overlapping payment is terminated and none has
                        // the same period, so a new payment is added next to them.
                        if (rentAgreementPayment == null)
                        {
                            // Передаём на создание запись
                            var createData = dataPayment.GetCreateData(agreementRent.Guid);
                            var newGuid = Service.AddAgreementRentPayment(createData);
                            rentAgreementPaymentDTO = Service.GetAgreementPayment(newGuid);
                            dataPayment.VersionGuid = rentAgreementPaymentDTO.VersionInfoDTO.Guid;
                            dataAgreementRentPayment = dataPayment;
                        }
                        else
                        {
                            // A live payment overlaps but its period differs. For example, GIS
                            // holds 01.01–31.03 and the input is 01.02–28.02, so nothing is
                            // written and the outs stay null.
                            Client.OnLog($"{strLog} - Указанный период внесения платы пересекается с уже имеющейся в системе информацией. Скорректируйте значения.");
                            return;
                        }
                    }
                }
                else
                {
                    // Записи для договора не существуют вообще
                    var createData = dataPayment.GetCreateData(agreementRent.Guid);
                    // The agreement has no payments at all, or none of them overlaps the input
                    // period, so the payment is created and re-read to get its version Guid.
                    var newGuid = Service.AddAgreementRentPayment(createData);
                    rentAgreementPaymentDTO = Service.GetAgreementPayment(newGuid);
                    dataPayment.VersionGuid = rentAgreementPaymentDTO.VersionInfoDTO.Guid;
                    dataAgreementRentPayment = dataPayment;
                }
            }
            else
            {
                // Не найден договор для открытия
                Client.OnLog($"{strLog} - Не найден договор №\"{dataPayment.AgreementRentNumber}\" от \"{dataPayment.AgreementRentSignDate?.ToString("dd.MM.yyy")}\"");
            }

            // Only the create, edit and not-found paths reach this line; every other path returned
            // earlier.
            Client.OnLog($"{strLog} - выгрузка завершена.");
        }

        /// <summary>
        /// Expects the two outputs of ImportAgreementRentPayment, and does nothing when that method
        /// left them null.
        /// </summary>
        internal void AgreementRentPaymentTrySyncStatus(RentAgreementPaymentDTO rentAgreementPaymentDTO, DataAgreementRentPayment dataAgreementRentPayment)
        {
            if (rentAgreementPaymentDTO == null || dataAgreementRentPayment == null)
                return;

            Client.OnLog("Обновление статуса - начало...");

            // The local status text is converted to the same enum that the GIS DTO uses, so the
            // two can be compared directly.
            RentAgreementPaymentStatus dataStatus = dataAgreementRentPayment.Status.ToEnumValue<RentAgreementPaymentStatus>();
            RentAgreementPaymentStatus gisStatus = rentAgreementPaymentDTO.RentAgreementPaymentStatus;

            if (dataStatus != gisStatus)
            {
                switch (dataStatus)
                {
                    // Approval is possible only from PROJECT and is addressed by the version Guid
                    // that ImportAgreementRentPayment stored, not by the payment Guid.
                    case RentAgreementPaymentStatus.APPROVED:
                        if (gisStatus == RentAgreementPaymentStatus.PROJECT)
                            Service.ApproveAgreementRentPayment(dataAgreementRentPayment.VersionGuid);
                        else
                            Client.OnLog($"Обновление статуса - для перевода в требуемый статус \"{dataStatus.GetText()}\" оплата должен быть в статусе \"{RentAgreementPaymentStatus.PROJECT.GetText()}\".");
                        // Each case ends with break, so at most one service call is made per
                        // invocation.
                        break;
                    // A TERMINATED target is reached through the archive call with GetAchiveData,
                    // and only from APPROVED.
                    case RentAgreementPaymentStatus.TERMINATED:
                        if (gisStatus == RentAgreementPaymentStatus.APPROVED)
                            Service.AchiveAgreementRentPayment(dataAgreementRentPayment.GetAchiveData());
                        else
                            Client.OnLog($"Обновление статуса - для перевода в требуемый статус \"{dataStatus.GetText()}\" оплата должен быть в статусе \"{RentAgreementPaymentStatus.APPROVED.GetText()}\".");
                        break;
                    // Any other target lands here. For example, a local PROJECT against a GIS
                    // APPROVED cannot be moved back.
                    default:
                        Client.OnLog($"Обновление статуса - перевод в требуемый статус не доступен.");
                        break;
                }
            }
            else
            {
                // Equal statuses need no service call.
                Client.OnLog($"Обновление статуса - текщий статус соотвествует требуемому. Операция не требуется.");
            }
            Client.OnLog("Обновление статуса - завершено.");
        }

        /// <summary>
        /// Unlike the payment import, this method assigns both out parameters on every path,
        /// including the non-editable ones, so status sync can still run for them.
        /// </summary>
        internal void ImportAgreementRent(DBRow rowAGREEMENTRENT, List<AgreementRent> agreementRentList, out AgreementRent gisAgreement, out DataAgreementRent dataAgreementRent)
        {
            // The match key below uses HomeFias from this object, along with its number and sign
            // date.
            var agreementRent = new DataAgreementRent(this, rowAGREEMENTRENT);

            Client.OnLog($"Договор общего имущества №\"{agreementRent.Number}\" от \"{agreementRent.SignDate?.ToString("dd.MM.yyy")}\" - начало выгрузки...");

            if (agreementRentList.Any(p => p.Number == agreementRent.Number && p.SignDate == agreementRent.SignDate && p.Address.HouseRef.Code == agreementRent.HomeFias))
            {
                // SingleOrDefault throws InvalidOperationException if more than one GIS agreement
                // shares the key.
                var rentAgreementFromGis = agreementRentList.Where(p => p.Number == agreementRent.Number && p.SignDate == agreementRent.SignDate && p.Address.HouseRef.Code == agreementRent.HomeFias).SingleOrDefault();

                var getItem = Service.GetAgreementRent(rentAgreementFromGis.Guid);

                // When the agreement is not editable, its contents are left alone, but the GIS
                // object and Guid are still returned. This lets AgreementRentTrySyncStatus, for
                // example, terminate or archive it.
                if (!getItem.IsEditable())
                {
                    Client.OnLog($"Договор общего имущества №\"{agreementRent.Number}\" от \"{agreementRent.SignDate?.ToString("dd.MM.yyy")}\" - не доступен для изменения. Текущий статус договора \"{getItem.AgreementStatus.GetText()}\".");
                    gisAgreement = getItem;
                    agreementRent.Guid = gisAgreement.Guid;
                    dataAgreementRent = agreementRent;
                    return;
                }
                else if (!getItem.IsLocked())
                {
                    Client.OnLog($"Договор общего имущества №\"{agreementRent.Number}\" от \"{agreementRent.SignDate?.ToString("dd.MM.yyy")}\" - не доступен для изменения через HTTP.");
                    gisAgreement = getItem;
                    agreementRent.Guid = gisAgreement.Guid;
                    dataAgreementRent = agreementRent;
                    return;
                }
                else
                {
                    // The fetched agreement is turned into the same data type as the local row so
                    // that Equals can compare them field by field.
                    var gisDataAgreement = new DataAgreementRent(this, getItem);

                    if (!agreementRent.Equals(gisDataAgreement))
                    {
                        // The new payload comes from local data. Guid, VersionInfoDTO, Source and
                        // CreatorRootGuid are copied from the GIS record so the edit applies to
                        // that agreement.
                        AgreementRent editData = agreementRent.GetCreateData();
                        editData.Guid = getItem.Guid;
                        editData.VersionInfoDTO = getItem.VersionInfoDTO;
                        editData.Source = getItem.Source;
                        editData.CreatorRootGuid = getItem.CreatorRootGuid;
                        Service.EditAgreementRent(editData);
                        // The agreement is re-fetched so that status sync sees the status after
                        // the edit.
                        gisAgreement = Service.GetAgreementRent(editData.Guid);
                        agreementRent.Guid = editData.Guid;
                        dataAgreementRent = agreementRent;
                    }
                    else
                    {
                        // Nothing differs, so the existing GIS agreement is returned and the
                        // completion log is skipped.
                        Client.OnLog($"Договор общего имущества №\"{agreementRent.Number}\" от \"{agreementRent.SignDate?.ToString("dd.MM.yyy")}\" - соотвествует объекту в ГИС ЖКХ.");
                        gisAgreement = getItem;
                        agreementRent.Guid = getItem.Guid;
                        dataAgreementRent = agreementRent;
                        return;
                    }
                }
            }
            else
            {
                // No match was found, so the agreement is created, and its new Guid is kept for
                // later approve, terminate or archive calls.
                var createData = agreementRent.GetCreateData();
                var newGuid = Service.AddAgreementRent(createData);
                gisAgreement = Service.GetAgreementRent(newGuid);
                agreementRent.Guid = newGuid;
                dataAgreementRent = agreementRent;
            }

            Client.OnLog($"Договор общего имущества №\"{agreementRent.Number}\" от \"{agreementRent.SignDate?.ToString("dd.MM.yyy")}\" - выгрузка завершена.");
        }

        /// <summary>
        /// Has no null check, because it relies on ImportAgreementRent always filling both
        /// arguments.
        /// </summary>
        internal void AgreementRentTrySyncStatus(AgreementRent agreementRent, DataAgreementRent dataAgreementRent)
        {
            Client.OnLog("Обновление статуса - начало...");

            var status = dataAgreementRent.Status.ToEnumValue<RentAgreementStatus>();

            // The current GIS status decides which transitions are allowed.
            RentAgreementStatus stageStatus = agreementRent.AgreementStatus;

            if (status != stageStatus)
            {
                switch (status)
                {
                    // Approval works only from DRAFT and uses the agreement Guid, not a version
                    // Guid as payments do.
                    case RentAgreementStatus.RUNNING:
                        if (stageStatus == RentAgreementStatus.DRAFT)
                            Service.ApproveAgreementRent(dataAgreementRent.Guid);
                        else
                            Client.OnLog($"Обновление статуса - Для перевода в требуемый статус \"{status.GetText()}\" договор должен быть в статусе \"{RentAgreementStatus.DRAFT.GetText()}\".");
                        break;
                    // Termination is allowed from RUNNING, EXPIRED or NOT_RUNNING; from DRAFT it
                    // only logs.
                    case RentAgreementStatus.TERMINATED:
                        if (stageStatus == RentAgreementStatus.RUNNING
                            || stageStatus == RentAgreementStatus.EXPIRED
                            || stageStatus == RentAgreementStatus.NOT_RUNNING)
                            Service.TerminateAgreementRent(dataAgreementRent.GetTerminateData());
                        else
                            Client.OnLog($"Обновление статуса - Для перевода в требуемый статус \"{status.GetText()}\" договор должен быть в одном из следующих статусов: \"{RentAgreementStatus.RUNNING.GetText()}\",\"{RentAgreementStatus.EXPIRED.GetText()}\", \"{RentAgreementStatus.NOT_RUNNING.GetText()}\".");
                        break;
                    // Archiving also accepts TERMINATED. For example, a local ARCHIVED against a
                    // GIS TERMINATED archives it, but against DRAFT it only logs.
                    case RentAgreementStatus.ARCHIVED:
                        if (stageStatus == RentAgreementStatus.RUNNING
                            || stageStatus == RentAgreementStatus.EXPIRED
                            || stageStatus == RentAgreementStatus.NOT_RUNNING
                            || stageStatus == RentAgreementStatus.TERMINATED)
                            Service.AchiveAgreementRent(dataAgreementRent.GetAchiveData());
                        else
                            Client.OnLog($"Обновление статуса - Для перевода в требуемый статус \"{status.GetText()}\" договор должен быть в одном из следующих статусов: \"{RentAgreementStatus.RUNNING.GetText()}\",\"{RentAgreementStatus.EXPIRED.GetText()}\", \"{RentAgreementStatus.NOT_RUNNING.GetText()}\", \"{RentAgreementStatus.TERMINATED.GetText()}\".");
                        break;
                    // Other targets cannot be requested. For example, a local DRAFT against a GIS
                    // RUNNING never moves back.
                    default:
                        Client.OnLog($"Обновление статуса - перевод в требуемый статус не доступен.");
                        break;
                }
            }
            else
            {
                // Matching statuses need no service call.
                Client.OnLog($"Обновление статуса - текщий статус соотвествует требуемому. Операция не требуется.");
            }
            Client.OnLog("Обновление статуса - завершено.");
        }
    }
}
