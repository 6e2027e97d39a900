/*
 * Pushes a house's inspection journals, entrances and premises from local database rows to the GIS
 * ZhKH service. For each kind of record it compares the local version with the one already
 * exported, then adds, edits, publishes, annuls or skips it. Each import method reads rows from
 * Set by the house key and wraps both local rows and remote records in Data* snapshots, whose
 * Equals decides whether an edit is sent. Progress and errors are reported through Client.OnLog.
 * ImportInspections calls ImportInspectionsTrySyncStatus after most matched or newly added
 * journals, so the remote status follows the local one. ImportPorch and ImportApartment send
 * nothing while the exported house type code is "2", and ImportApartment reads entrances and
 * existing premises from the TemporaryData object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBSetExtension;
using GisGkhHttp.Data.House;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.Houses.Enums;
using GisGkhHttp.Model.Houses.Rooms;
using GisGkhHttp.Model.Houses.TechState;
using GisGkhHttp.Model.HouseManagment;
using FenveVik.Helpers;
using FenveVik.Logging;
using FenveVik.Controls.Elements;

namespace GisGkhHttp
{
    public partial class ProfileDataHelper
    {
        /// <summary>
        /// Выгрузка журналов осмотров
        /// </summary>
        internal void ImportInspections(DBSetExtension.DBRow rowMKD, HouseInfo houseInfo, HouseTechState setting)
        {
            //Проверка на наличие настройки выгрузки Журналов
            var inspections = Set.GetRows("INSPECTIONBOOK", "HOME_ID", rowMKD["HOME_ID"]).ToList();
            // Rows are appended one view at a time, in the order of the checks below, so journals
            // are processed grouped by view rather than in database order.
            var inspectionFiltered = new List<DBRow>();
            // A house with no journal rows returns before any service call is made.
            if (inspections.Count() == 0)
            {
                return;
            }
            // Each flag admits only the rows whose INSPECTIONBOOK_ELEMENT text exactly equals that
            // view's GetText value. Rows of a view whose flag is off are never sent.
            if (setting.InspectionsONE)
            {
                inspectionFiltered.AddRange(inspections
                    .Where(p => p["INSPECTIONBOOK_ELEMENT"].ToString() == TypicalView.ONE.GetText()).ToList());
            }
            if (setting.InspectionsTWO)
            {
                inspectionFiltered.AddRange(inspections
                    .Where(p => p["INSPECTIONBOOK_ELEMENT"].ToString() == TypicalView.TWO.GetText()).ToList());
            }
            if (setting.InspectionsTHREE)
            {
                inspectionFiltered.AddRange(inspections
                    .Where(p => p["INSPECTIONBOOK_ELEMENT"].ToString() == TypicalView.THREE.GetText()).ToList());
            }
            if (setting.InspectionsFOUR)
            {
                inspectionFiltered.AddRange(inspections
                    .Where(p => p["INSPECTIONBOOK_ELEMENT"].ToString() == TypicalView.FOUR.GetText()).ToList());
            }
            if (setting.InspectionsFIVE)
            {
                inspectionFiltered.AddRange(inspections
                    .Where(p => p["INSPECTIONBOOK_ELEMENT"].ToString() == TypicalView.FIVE.GetText()).ToList());
            }
            if (setting.InspectionsSIX)
            {
                inspectionFiltered.AddRange(inspections
                    .Where(p => p["INSPECTIONBOOK_ELEMENT"].ToString() == TypicalView.SIX.GetText()).ToList());
            }
            if (setting.InspectionsSEVEN)
            {
                inspectionFiltered.AddRange(inspections
                    .Where(p => p["INSPECTIONBOOK_ELEMENT"].ToString() == TypicalView.SEVEN.GetText()).ToList());
            }
            if (setting.InspectionsEIGHT)
            {
                inspectionFiltered.AddRange(inspections
                    .Where(p => p["INSPECTIONBOOK_ELEMENT"].ToString() == TypicalView.EIGHT.GetText()).ToList());
            }
            if (setting.InspectionsNINE)
            {
                inspectionFiltered.AddRange(inspections
                    .Where(p => p["INSPECTIONBOOK_ELEMENT"].ToString() == TypicalView.NINE.GetText()).ToList());
            }
            if (setting.InspectionsTEN)
            {
                inspectionFiltered.AddRange(inspections
                    .Where(p => p["INSPECTIONBOOK_ELEMENT"].ToString() == TypicalView.TEN.GetText()).ToList());
            }
            if (setting.InspectionsELEVEN)
            {
                inspectionFiltered.AddRange(inspections
                    .Where(p => p["INSPECTIONBOOK_ELEMENT"].ToString() == TypicalView.ELEVEN.GetText()).ToList());
            }
            if (setting.InspectionsTWELVE)
            {
                inspectionFiltered.AddRange(inspections
                    .Where(p => p["INSPECTIONBOOK_ELEMENT"].ToString() == TypicalView.TWELVE.GetText()).ToList());
            }
            // The remote list is fetched once per house, before the loop. Matching below therefore
            // uses the state at the start of the run, not records added during it.
            var exportedInspectionsData = Service.GetInspectionsList(houseInfo.Guid).InspectionDtos;
            foreach (var row in inspectionFiltered)
            {
                var exportedInspectionsItem = new InspectionDto();
                var dataHouseInspections = new DataHouseInspections(this, row);
                // The IsNullOrEmpty property holds a message text. A non-empty message marks the
                // row as unusable: it is logged and the row is skipped without any service call.
                if (!string.IsNullOrEmpty(dataHouseInspections.IsNullOrEmpty))
                {
                    Client.OnLog(dataHouseInspections.IsNullOrEmpty, true, LogLevel.Info);
                    continue;
                }
                Client.OnLog(
                    $"   Журнал осмотра {dataHouseInspections.Code.GetText()} от {dataHouseInspections.Date} - начало выгрузки...", true, LogLevel.Info);
                // The match uses the row's OldDate rather than Date, together with Code. A journal
                // whose date was changed locally is still found under its previous date. If
                // several records match, the first one is taken.
                exportedInspectionsItem = exportedInspectionsData.Where(
                        p => p.Date == dataHouseInspections.OldDate && p.Code == dataHouseInspections.Code)
                    .FirstOrDefault();
                
                // A matching record without a Guid is handled like no match at all and goes to the
                // create branch.
                if (exportedInspectionsItem?.Guid != null)
                {
                    //Если данные в журнале "Аннулирован" - переходим к следующиму по циклу/дому.
                    if (exportedInspectionsItem.Status == TechStateStatus.ANNULLED)
                    {
                        // A journal already annulled remotely gets neither an edit nor a status
                        // sync.
                        continue;
                    }
                    // The edit payload is built from the existing remote record before the
                    // comparison, but it is only sent in the changed branch.
                    var editInspectionsData = dataHouseInspections.GetCreateData(houseInfo, Client.CurrentUser, exportedInspectionsItem);
                    var exportedData= new DataHouseInspections(this, exportedInspectionsItem);
                    if (dataHouseInspections.Equals(exportedData))
                    {
                        Client.OnLog("      Данные небыли изменены.", true, LogLevel.Info);
                    }
                    else
                    {
                        //Если все ок - добавляем данные
                        if (dataHouseInspections.Details == null || dataHouseInspections.Details?.Count() == 0)
                        {
                            // Changed data without defect details is not sent. The loop still
                            // falls through to the status sync, using the unedited remote record.
                            Client.OnLog("      Ошибка: Для добавления данных необходимо указать как минимум одну информацию о дефекте.", true,
                                LogLevel.Info);
                        }
                        else
                        {
                            // The returned record replaces the match, so the status sync works on
                            // the state the service reports after the edit.
                            exportedInspectionsItem = Service.InspectionsAddandEdit(editInspectionsData);
                            Client.OnLog("      Данные были изменены", true, LogLevel.Info);
                        }
                    }
                }
                else
                {
                    // Passing null as the existing record builds a create request instead of an
                    // edit.
                    var newInspectionsData = dataHouseInspections.GetCreateData(houseInfo, Client.CurrentUser, null);
                    //Если все ок - добавляем данные
                    if (dataHouseInspections.Details == null || dataHouseInspections.Details?.Count() == 0)
                    {
                        Client.OnLog("      Ошибка: Для добавления данных необходимо указать как минимум одну информацию о дефекте.", true,
                            LogLevel.Info);
                        // Nothing was created, so the status sync is skipped for this row.
                        continue;
                    }
                    exportedInspectionsItem = Service.InspectionsAddandEdit(newInspectionsData);
                    Client.OnLog("      Новые данные были добавлены", true, LogLevel.Info);
                }
                //После всего - выставляем статус.
                ImportInspectionsTrySyncStatus(dataHouseInspections, exportedInspectionsItem);
            }
        }

        /// <summary>
        /// Метод обновления статусов у журналов.
        /// </summary>
        /// <param name="dataHouseInspections">Данные для сравнения со статусом.</param>
        /// <param name="inspectionsData">Данные о журнале.</param>
        internal void ImportInspectionsTrySyncStatus(
            DataHouseInspections dataHouseInspections, InspectionDto inspectionsData)
        {
            //Если данные не размещены и пришло "Размещен" - размещаем опять.

            var statusDb = dataHouseInspections.Status;
            // statusDb is the status the local row asks for, and statusExported is the remote
            // record's current status.
            var statusExported = inspectionsData.Status;
            // Equal statuses need no work. A remotely annulled record is also left alone, because
            // neither branch below can move it out of that state.
            if (statusDb == statusExported || statusExported == TechStateStatus.ANNULLED)
            {
                Client.OnLog("      Обновление статуса не требуется.", true, LogLevel.Info);
                return;
            }

            // i counts service passes. Once it exceeds 3 the loop stops silently, so at most three
            // publish or annul calls are made per journal.
            var i = 1;
            while (true)
            {
                //На случай ошибки при обновлении
                if (i > 3)
                {
                    return;
                }

                // The local target status decides which request is sent. A publish pass can hand
                // over to an annul pass by changing statusDb.
                switch (statusDb)
                {
                    case TechStateStatus.PUBLISHED:
                        // On the first pass this cannot hold after the early return. It guards
                        // later passes, where a previous response may have reported ANNULLED.
                        if (statusExported == TechStateStatus.ANNULLED)
                        {
                            Client.OnLog("      Ошибка: Невозможно разместить данные если они Аннулированы", true,
                                LogLevel.Info);
                            return;
                        }
                        Client.OnLog(
                            $"      Обновление статуса - текущий статус \"{statusExported.GetText()}\", отправляем запрос на размещение...",
                            true, LogLevel.Info);
                        // The returned record replaces inspectionsData, so the next pass and the
                        // final log use the latest remote state.
                        inspectionsData = Service.InspectionsPublish(inspectionsData);
                        statusExported = inspectionsData.Status;
                        // This restores the real target after the detour set at the default-status
                        // check. Example: local ANNULLED, remote default. Pass 1 switches statusDb
                        // to PUBLISHED. Pass 2 publishes, and with i == 2 statusDb goes back to
                        // ANNULLED. Pass 3 sends the annul request.
                        if (i == 2 && dataHouseInspections.Status == TechStateStatus.ANNULLED)
                        {
                            statusDb = TechStateStatus.ANNULLED;
                        }
                        break;

                    case TechStateStatus.ANNULLED:
                        // A remote status equal to the enum's default value cannot be annulled
                        // directly. The target is switched to PUBLISHED for one pass, with no
                        // service call, so the record is published first.
                        if (statusExported == default(TechStateStatus))
                        {
                            statusDb = TechStateStatus.PUBLISHED;
                            break;
                        }
                        // Annulment needs a reason. Without one the method stops before calling
                        // the service.
                        if (string.IsNullOrEmpty(dataHouseInspections.Reason))
                        {
                            Client.OnLog(
                                $"      Ошибка: Для перевода данных в статус \"{statusDb.GetText()}\" необходимо указать причину аннулирования",
                                true, LogLevel.Info);
                            return;
                        }
                        Client.OnLog(
                            $"      Обновление статуса - текущий статус \"{statusExported.GetText()}\", отправляем запрос на аннулирования...",
                            true, LogLevel.Info);
                        inspectionsData = Service.InspectionsAnnul(inspectionsData, dataHouseInspections.Reason);
                        statusExported = inspectionsData.Status;
                        break;

                    default:
                        // Any local status other than PUBLISHED or ANNULLED cannot be synced and
                        // ends the method.
                        Client.OnLog("      Обновление статуса не доступен.", true, LogLevel.Info);
                        return;
                }

                // The counter rises only after a pass that stayed in the loop, including the
                // detour pass that made no service call.
                i++;

                //Если статусы совпали - обновлять больше не нужно.
                if (statusDb != statusExported) continue;
                // This is reached only once the remote status equals the target. Otherwise the
                // loop retries until the pass limit ends it.
                Client.OnLog($"      Обновление статуса - текущий статус \"{statusExported.GetText()}\".", true,
                            LogLevel.Info);
                break;
            }
        }


        /// <summary>
        /// Выгрузка подъездов в гис.
        /// </summary>
        /// <param name="rowMKD">Строка дома из базы.</param>
        /// <param name="exportedHouseData">Данные дома из ГИС.</param>
        internal void ImportPorch(DBSetExtension.DBRow rowMKD, HouseData exportedHouseData)
        {
            // This is a 1-based progress counter, incremented inside the log text, shown against
            // the total number of entrance rows.
            var i = 1;
            var porchCollectionDb = Set.GetRows("ENTRANCEMKD", "MKD_ID", rowMKD["MKD_ID"]);
            foreach (var row in porchCollectionDb)
            {
                var porch = new DataHousePorch(this, row);
                Client.OnLog(
                    $"   ({i++}/{porchCollectionDb.Count}) Подъезд №\"{Convert.ToString(porch.PorchNumber)}\" - начало выгрузки...",
                    true,
                    LogLevel.Info);
                // The check does not depend on the row, so for a house of type code "2" the
                // message is logged once per entrance and nothing is sent.
                if (exportedHouseData.HouseType.Code == "2")
                {
                    Client.OnLog("      Невозможно добавить подъезд для дома с типом - Жилой", true,
                        LogLevel.Info);
                    continue;
                }

                // The entrance list is requested from the service again for each row. The first
                // entrance with the same number is taken as the match.
                var exportedPorchData = Service.GetPorches(exportedHouseData.Guid).PorchSummary
                    .FirstOrDefault(p => p.PorchNumber == porch.PorchNumber);
                
                if (exportedPorchData != null)
                {
                    var exportedPorch = new DataHousePorch(this, exportedPorchData);
                    // The local HomeFias value is copied onto the remote snapshot, so that field
                    // is equal on both sides before the comparison.
                    exportedPorch.HomeFias = porch.HomeFias;
                    //Если объект данных актуальный - пропускаем
                    if (porch.Equals(exportedPorch))
                    {
                        // This message prints the raw ENTRANCEMKD_NUM column text rather than the
                        // converted PorchNumber.
                        Client.OnLog("   Подъезд №\"" + Convert.ToString(row["ENTRANCEMKD_NUM"]) + "\" - соответсвует объекту в ГИС ЖКХ.", true, LogLevel.Info);
                        continue;
                    }

                    //иначе - отправляем запрос на изменение
                    var requestData = porch.GetCreateData(exportedHouseData);
                    // The create payload becomes an edit by carrying over the remote Guid and its
                    // ConfirmedBySupplier flag.
                    requestData.Porch.Guid = exportedPorchData.Guid;
                    requestData.Porch.ConfirmedBySupplier = exportedPorchData.ConfirmedBySupplier;
                    Service.PorchEdit(requestData);
                }
                else
                {
                    var requestData = porch.GetCreateData(exportedHouseData);
                    // An entrance with no remote match by number is added as new.
                    Service.PorchAdd(requestData);
                }

                // Rows skipped for house type or for matching data continue before this log, so it
                // appears only after an add or edit request.
                Client.OnLog("   Подъезд №\"" + Convert.ToString(porch.PorchNumber) + "\" - выгрузка завершена.", true,
                    LogLevel.Info);
            }
        }

        
        /// <summary>
        /// Выгрузка помещений в ГИС.
        /// </summary>
        /// <param name="rowMKD">Строка дома из базы.</param>
        /// <param name="exportedHouseData">Данные дома из ГИС.</param>
        /// <param name="tempData">Данные из временной памяти.</param>
        internal void ImportApartment(DBSetExtension.DBRow rowMKD, HouseData exportedHouseData, TemporaryData tempData)
        {
            var i = 1;
            var apartmentCollectionDb = Set.GetRows("PREMISES", "MKD_ID", rowMKD["MKD_ID"]);
            // Rows are sorted by cadastral number as text, so "10" comes before "9".
            foreach (var row in apartmentCollectionDb.OrderBy(p => p["PREMISES_CADASTRALNUM"].ToString()))
            {
                var apartment = new DataHouseApartment(this, row);
                Client.OnLog(
                    $"   ({i++}/{apartmentCollectionDb.Count}) Помещение №\"{Convert.ToString(apartment.Number)}\" - начало выгрузки...",
                    true,
                    LogLevel.Info);
                //Для частного дома - помещения отправлять нельзя. //Комнаты тоже.
                if (exportedHouseData.HouseType.Code == "2")
                {
                    Client.OnLog("   Невозможно добавить помещение для дома с типом - Жилой", true,
                        LogLevel.Info);
                    continue;
                }
                //Получаем данные
                var porches = tempData.GetHousePorches(exportedHouseData.Guid);
                var exportedApartmentCollectionData = tempData.GetHouseApartments(exportedHouseData.Guid);

                if (exportedApartmentCollectionData.Any(p => p.FlatNumber == apartment.Number))
                {
                    //Получаем расширенную информацию о помещении
                    var exportedApartmentLinkData = Service.GetApartment(exportedApartmentCollectionData.Where(p => p.FlatNumber == apartment.Number).Single().Guid);
                    //Делаем слепок
                    var exportedApartment = new DataHouseApartment(this, exportedApartmentLinkData);
                    //Если объект данных актуальный - пропускаем
                    if (apartment.Equals(exportedApartment))
                    {
                        Client.OnLog("   Помещение №\"" + Convert.ToString(apartment.Number) + "\" - соответсвует объекту в ГИС ЖКХ.", true, LogLevel.Info);
                    }
                    else
                    {
                        //если не актуальный - отправляем запрос на обновление
                        var editApartmentData = apartment.GetCreateData(porches, exportedHouseData, exportedApartmentLinkData);
                        // The edit request is built from the local data, the cached entrances and
                        // the fetched remote record.
                        Service.ApartmentEdit(editApartmentData);
                    }

                    //Если нужно удалить помещение - отправляем его на удаление
                    if (!string.IsNullOrEmpty(apartment.CancellationReason))
                    {
                        // Cancellation is handled only for premises that already exist remotely.
                        // The list is read again from tempData after the possible edit.
                        exportedApartmentCollectionData = tempData.GetHouseApartments(exportedHouseData.Guid);
                        var exportedApartmentData =
                            exportedApartmentCollectionData.Where(p => p.FlatNumber == apartment.Number).Single();
                     
                        //Получаем данные об отапливаемом объекте недвижимости.
                        var RAO = apartment.CanceRaoObject(exportedApartmentData.Guid);
                        

                        //Проверка на наличие ПУ
                        if ((exportedApartmentData?.Devices?.Where(p => p.Status == "ACTUAL").Count() ?? 0) != 0)
                        {
                            // Any metering device with status ACTUAL blocks annulment. A null
                            // device list counts as zero. The continue also skips the completion
                            // log for this row.
                            Client.OnLog(
                                "   Помещение №\"" + Convert.ToString(apartment.Number) +
                                "\" - ОШИБКА УДАЛЕНИЯ: У удаляемого помещения существуют активные приборы учета.",
                                true, LogLevel.Info);
                            continue;
                        }

                        //Проверка на наличие ЛС
                        if ((exportedApartmentData?.AccountRefWithBills?.Where(p => p.AccountStatus == "ACTUAL").Count() ?? 0) != 0)
                        {
                            // Any account with status ACTUAL blocks annulment in the same way, and
                            // a null list counts as none.
                            Client.OnLog(
                                "   Помещение №\"" + Convert.ToString(apartment.Number) +
                                "\" - ОШИБКА УДАЛЕНИЯ: У удаляемого помещения существуют активные лицевые счета.",
                                true, LogLevel.Info);
                            continue;
                        }

                        //Проверка на наличие комнат
                        var roomsSearch = new RoomSearchRequest() { ApartmentGuid = exportedApartmentData.Guid };
                        var roomsCollection = Service.GetRoomList(roomsSearch, 100);
                        // Any returned room with status APPROVED blocks annulment. A null response
                        // or null item list counts as zero rooms.
                        if ((roomsCollection?.Items?.Where(p => p.Status == "APPROVED").Count() ?? 0) != 0)
                        {
                            Client.OnLog(
                                    "   Помещение №\"" + Convert.ToString(apartment.Number) +
                                    "\" - ОШИБКА УДАЛЕНИЯ: У удаляемого помещения существуют актуальные комнаты.",
                                    true, LogLevel.Info);
                            continue;
                        }

                        Client.OnLog("   Помещение №\"" + Convert.ToString(apartment.Number) + "\" - Аннулирование...", true, LogLevel.Info);


                        //Посылаем запрос на аннулирование помещения если не возникло ошибок.
                        if (Service.RemovalApartment(exportedApartmentData.Guid) != null)
                        {
                            // The linked object is cancelled only when the removal call returns a
                            // non-null result, yet the annulled message below is logged either
                            // way.
                            Service.CanceRaoObject(RAO);
                        }
                        Client.OnLog("   Помещение №\"" + Convert.ToString(apartment.Number) + "\" - Аннулирован.",
                            true, LogLevel.Info);
                    }

                }
                else
                {
                    // Passing null as the remote record builds a create request. A cancellation
                    // reason is not checked on this path.
                    var newApartmentData = apartment.GetCreateData(porches, exportedHouseData, null);
                    Service.ApartmentAdd(newApartmentData);
                }

                // Rows stopped by the house-type check or by any blocking annulment check never
                // reach this completion log.
                Client.OnLog(
                    "   Помещение №\"" + Convert.ToString(apartment.Number) + "\" - выгрузка завершена.",
                    true, LogLevel.Info);
            }
        }
    }
}
