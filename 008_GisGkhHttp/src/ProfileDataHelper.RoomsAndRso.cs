/*
 * Pushes locally stored rows to the remote ГИС ЖКХ service so that the remote records match them,
 * creating, editing or cancelling records as needed. ImportRoom walks the rooms of one house and
 * matches each to a remote room through its apartment. ImportRso creates or edits the supplier
 * agreement. ImportRsoHouse does the same for the agreement's housing objects, using
 * ImportRsoHouseEdit to compare and update them. Quality metrics and temperature schedules go
 * through ImportRsoMetric and ImportRsoTemperature: ImportRso calls them once when
 * MetricsByAgreement is true, and ImportRsoHouse calls them for each house when it is false. The
 * shared RsoData record is passed along, and its Update(this) runs after each remote write.
 */
using GisGkhHttp.Data.House;
using GisGkhHttp.Data.Rso;
using GisGkhHttp.Model.HouseManagment;
using GisGkhHttp.Model.Rso;
using GisGkhHttp.Model.Rso.House;
using GisGkhHttp.Model.Rso.Metric;
using GisGkhHttp.Model.Rso.PVAFM;
using FenveVik.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhHttp
{
    public partial class ProfileDataHelper
    {
        /// <summary>
        /// Импорт помещений
        /// </summary>
        internal void ImportRoom(DBSetExtension.DBRow rowMKD, GisGkhHttp.Model.Houses.HouseData exportedHouseData, TemporaryData tempData)
        {
            // One-based position used only in the progress message. The post-increment at the
            // first log makes the first room print as (1/N).
            int count = 1;

            // Only rooms whose MKD_ID equals the given house row's MKD_ID are processed.
            DBSetExtension.DBRowCollection rowsRooms = Set.GetRows("ROOM", new object[] { "MKD_ID", rowMKD["MKD_ID"] });

            // Rooms are sorted by cadastral number as text, so the order is by characters and not
            // by number: "10" comes before "9".
            foreach (DBSetExtension.DBRow rowRoom in rowsRooms.OrderBy(p => p["ROOM_CADASTRALNUM"].ToString()))
            {
                //Объект грузимый из БД
                DataHouseRoom room = new DataHouseRoom(this, rowRoom);

                Client.OnLog($@"   ({count++}/{rowsRooms.Count}) Комната №""{Convert.ToString(room.RoomNumber)}"" - начало выгрузки...", true, LogLevel.All);

                //Получаем квартиру
                GisGkhHttp.Model.Houses.Apartment.ApartmentInfo apartment = tempData.GetHouseApartments(exportedHouseData.Guid).Where(p => p.FlatNumber == room.ApartmentNumber).Single();
                //Получаем помещения по Guid
                GisGkhHttp.Model.Houses.Rooms.RoomInfo[] rooms = tempData.GetHouseRooms(exportedHouseData.Guid, apartment.Guid);

                // The apartment lookup above uses Single, so it throws when no flat, or more than
                // one flat, matches room.ApartmentNumber. A room counts as existing remotely only
                // if a room with the same RoomNumber exists inside that matched apartment.
                if (rooms.Any(p => p.RoomNumber == room.RoomNumber))
                {
                    //Получаем помещения по Guid
                    GisGkhHttp.Model.Houses.Rooms.RoomData roomResult = Service.GetRoom(rooms.Where(p => p.RoomNumber == room.RoomNumber).Single().Guid);

                    //Объект закачаный из Web-сервиса
                    DataHouseRoom roomMaster = new DataHouseRoom(this, roomResult);

                    //Если данные не изменились, ...
                    if (room.Equals(roomMaster))
                        Client.OnLog($@"   Комната №""{room.RoomNumber}"" - соответсвует объекту в ГИС ЖКХ.", true, LogLevel.All);
                    //... или иначе производим внесе5ние изминений
                    else
                    {
                        // Unlike the add branch, this passes the fetched remote room, so the edit
                        // model is built against the existing record.
                        GisGkhHttp.Model.Houses.Rooms.RoomNew modelRoom = room.GetCreateData(apartment, exportedHouseData, roomResult);

                        // An edit is sent only when the local and remote room objects differ by
                        // Equals. An unchanged room sends no request.
                        Service.RoomEdit(modelRoom);
                    }

                    //Если помещения необходимо аннулировать, ...
                    if (!string.IsNullOrEmpty(room.CancellationReason))
                    {
                        //Получаем помещения по Guid
                        GisGkhHttp.Model.Houses.Rooms.RoomData roomResult2 = Service.GetRoom(rooms.Where(p => p.RoomNumber == room.RoomNumber).Single().Guid);

                        //Аннулируем Помещение 
                        GisGkhHttp.Model.HouseManagment.CanceRaoObject modelCancellationRoom = room.CanceRaoObject(roomResult2.Guid);

                        // Cancellation is checked after any edit, and the room is fetched again
                        // first, so the cancel model uses the Guid from the current remote state.
                        // The cancel request is sent only when RemovalRoom returns a non-null
                        // result.
                        Client.OnLog("   Комната №\"" + room.RoomNumber + "\" - Аннулирование...", true, LogLevel.All);

                        //Производим удаление
                        if (Service.RemovalRoom(rooms.Where(p => p.RoomNumber == room.RoomNumber).Single().Guid) != null)
                        {
                            //Аннулируем
                            Service.CanceRaoObject(modelCancellationRoom);
                        }
                        // This message is written whether or not the removal call returned a
                        // result.
                        Client.OnLog("   Комната №\"" + room.RoomNumber + "\" - Аннулирован.", true, LogLevel.All);
                    }
                }
                //Если же данных не будет, то
                else
                {
                    // Passing null builds a create model with no remote record behind it. A new
                    // room is never checked for CancellationReason in this pass.
                    GisGkhHttp.Model.Houses.Rooms.RoomNew modelRoom = room.GetCreateData(apartment, exportedHouseData, null);

                    Service.RoomAdd(modelRoom);
                }

                // Logged for every room, whichever branch ran.
                Client.OnLog($@"   Комната №""{room.RoomNumber}"" - выгрузка завершена.", true, LogLevel.All);
            }
        }

        /// <summary>
        /// Импорт РСО
        /// </summary>
        internal void ImportRso(DBSetExtension.DBRow rowSRC, ref DataRso rso, ref RsoData rsoData)
        {
            // rsoData and rso are passed by ref. A null rsoData means the agreement is not yet
            // known remotely, and after this method the caller holds the fetched record and the
            // Guid it received.
            if (rsoData != null)
            {
                //Получить по Guid запись РСО
                DataRso rsoServer = new DataRso(this, rsoData);

                // The local object is compared with one built from the server record. Any
                // difference triggers a full edit of the general data together with the planned
                // volumes.
                if (!rso.Equals(rsoServer))
                {
                    Client.OnLog($@"  Общая информация - Изменения данных...", true, LogLevel.All);

                    // Service rows linked to this supplier through SRC_ID.
                    DBSetExtension.DBRowCollection rows = Set.GetRows("SRCCS", new object[] { "SRC_ID", rowSRC["SRC_ID"] });

                    // This stays an empty object, not null, when the volume condition below fails.
                    // The edit request then carries a PlannedVolumesAndFeedMode with no
                    // AgreementGuid and no FeedModeDTOs.
                    PlannedVolumesAndFeedMode modelRSO_PVAFM = new PlannedVolumesAndFeedMode();
                    List<FeedModeDTO> feedModeDTOList = new List<FeedModeDTO>();

                    //Заголовок раздела 2. Плановые объемы и режимы подачи коммунальных ресурсов
                    RsoNew modelRSO_general = rso.GetCreateData();

                    // Both conditions must hold: at least one service row, and SRC_VOLUMEBY equal
                    // to the exact text "в разрезе договора". The string comparison is
                    // case-sensitive, so any other text leaves the planned volumes empty.
                    if (rows.ToList().Count() >= 1 && rowSRC["SRC_VOLUMEBY"].ToString() == "в разрезе договора")
                    {
                        //Заходим в загрузку показаний
                        foreach (DBSetExtension.DBRow rowService in rows)
                        {
                            // Each service row produces exactly one FeedModeDTO.
                            DataRsoService rsoService = new DataRsoService(this, rowService);
                            FeedModeDTO modelRSO_FeedModeDTO = rsoService.GetCreateData();
                            feedModeDTOList.Add(modelRSO_FeedModeDTO);
                        }

                        // Because each row adds one DTO, this is true whenever the outer condition
                        // passed.
                        if (feedModeDTOList.Count >= 1)
                        {
                            // The planned-volume object is replaced only here, and its
                            // AgreementGuid is set from the server record.
                            Client.OnLog($@"  Плановый объем и режим подачи - Изменения данных...", true, LogLevel.All);
                            modelRSO_PVAFM = new PlannedVolumesAndFeedMode
                            {
                                //Guid РСО
                                AgreementGuid = rsoData.Guid,
                                //Данные ресурсов в договоре
                                FeedModeDTOs = feedModeDTOList
                            }; 
                        }
                    }

                    // The edit request bundles the general agreement data with the planned volumes
                    // and identifies the agreement by the server Guid and LastUpdate.
                    RsoEdit modelRSO = new RsoEdit()
                    {
                        AgreementGuid = rsoData.Guid,
                        LastUpdate = rsoData.LastUpdate,

                        Agreement = modelRSO_general,

                        //Данные ресурсов в договоре
                        PlannedVolumesAndFeedMode = modelRSO_PVAFM
                    };
                    // Version info, LastUpdate and RegionCode are taken from the server record,
                    // overwriting whatever GetCreateData put in those fields of the general model.
                    modelRSO.Agreement.VersionInfoDTO = rsoData.VersionInfoDTO;
                    modelRSO.Agreement.LastUpdate = rsoData.LastUpdate;
                    modelRSO.Agreement.RegionCode = rsoData.RegionCode;

                    //Отправляем POST в ГИС ЖКХ
                    Service.PutRsoEdit(modelRSO);

                    //Обновляем запись о РСО
                    rsoData.Update(this);
                }
                else
                {
                    // No request is sent when nothing changed. The Guid assignment and Update
                    // below still run.
                    Client.OnLog($@"  Общая информация - Данные небыли изменёны.", true, LogLevel.All);
                }
            }
            //Иначе добавляем запись
            else
            {
                // New agreement path: only the general data is created. Planned volumes are not
                // sent in this call.
                Client.OnLog($@"  Общая информация - Добавления новых данных...", true, LogLevel.All);

                //Заголовок раздела 2. Плановые объемы и режимы подачи коммунальных ресурсов
                RsoNew modelRSO_general = rso.GetCreateData();

                // The create call returns only an AgreementGuid. The full record is then fetched
                // by that Guid and replaces rsoData through the ref parameter.
                RsoResult modelRSO_general_result = Service.PostRsoCreate(modelRSO_general);
                rsoData = Service.GetRso(modelRSO_general_result.AgreementGuid);
            }

            // Runs after all three paths (edited, unchanged, created), so rso always leaves this
            // method carrying the remote Guid.
            rso.Guid = rsoData.Guid;
            rsoData.Update(this);

            //Загружаем показатели
            if (rsoData.MetricsByAgreement)
            {
                // Metrics and temperatures are loaded here only when they are kept per agreement.
                // Otherwise ImportRsoHouse loads them for each housing object.
                ImportRsoMetric(rowSRC, rso, rsoData);
                ImportRsoTemperature(rowSRC, rso, rsoData);
            }
        }

        /// <summary>
        /// Импорт показателей РСО
        /// </summary>
        internal void ImportRsoMetric(DBSetExtension.DBRow rowSRC, DataRso rso, RsoData rsoData, RsoHouseData rsoHouseData = null)
        {
            //Заголовок раздела 6.1. Показатели качества коммунальных ресурсов
            List<DBSetExtension.DBRow> rowMetricList = Set.GetRows("SRCQUAL", new object[] { "SRC_ID", rowSRC["SRC_ID"] }).ToList();

            // Without quality rows for this supplier, nothing is sent and rsoData is not updated.
            if (rowMetricList.Count >= 1)
            {
                // Local metrics are split by MetricType. Only "GENERAL" and "CUSTOM" are kept, and
                // any other value is dropped.
                List<RsoMetricData> modelRSO_MetricList = new List<RsoMetricData>();
                // General metrics are saved together in a single request. Custom metrics are
                // matched and saved one at a time.
                List<RsoMetricData> modelRSO_MetricGeneralList = new List<RsoMetricData>();

                //Заходим в загрузку показаний
                foreach (DBSetExtension.DBRow rowMetric in rowMetricList)
                {
                    //Заголовок раздела 6.1. Показатели качества коммунальных ресурсов
                    DataRsoMetric rsoMetric = new DataRsoMetric(this, rowMetric);
                    // rsoHouseData defaults to null and is only dereferenced when
                    // MetricsByAgreement is false, so per-house callers must pass it.
                    RsoMetricData modelRSO_Metric = rsoMetric.GetCreateData();
                    
                    // For per-house metrics, each metric is bound to the house through its
                    // RootEntityGuid.
                    if (!rsoData.MetricsByAgreement)
                        modelRSO_Metric.RsoHouseRootGuid = rsoHouseData.RootEntityGuid;

                    //Общие
                    if (modelRSO_Metric.MetricType == "GENERAL")
                        modelRSO_MetricGeneralList.Add(modelRSO_Metric);

                    //Иные
                    if (modelRSO_Metric.MetricType == "CUSTOM")
                        modelRSO_MetricList.Add(modelRSO_Metric);
                }

                //Сохраняем общие
                if (modelRSO_MetricGeneralList.Count() >= 1)
                {
                    // All general metrics go in a single request.
                    Client.OnLog($@"    Показатели качества коммунальных ресурсов - Изменения данных...", true, LogLevel.All);

                    //Если показатели в разрезе объекта
                    if (rsoData.MetricsByAgreement)
                    {
                        // For per-agreement metrics, the edit carries only the identifying Guid,
                        // LastUpdate and the quality metrics.
                        RsoEdit modelRSO = new RsoEdit()
                        {
                            AgreementGuid = rsoData.Guid,
                            LastUpdate = rsoData.LastUpdate,

                            QualityMetrics = modelRSO_MetricGeneralList
                        };

                        //Отправляем POST в ГИС ЖКХ
                        Service.PutRsoEdit(modelRSO);
                    }
                    else
                    {
                        // For per-house metrics, the house record's GeneralMetrics list is
                        // replaced by the local list, and the whole house record is sent as an
                        // edit.
                        rsoHouseData.GeneralMetrics = modelRSO_MetricGeneralList;

                        Service.PutRsoHouseEdit(rsoData.Guid, rsoHouseData);
                    }

                    //Обновляем запись о РСО
                    rsoData.Update(this);
                }

                //Сохраняем иные
                if (modelRSO_MetricList.Count() >= 1)
                {
                    // Custom metrics are matched against the remote list one by one to decide
                    // between create and update.
                    Client.OnLog($@"    Показатели качества коммунальных ресурсов (Иные) - Изменения данных...", true, LogLevel.All);

                    foreach (RsoMetricData modelRSO_Metric_ in modelRSO_MetricList)
                    {
                        // Set true when any remote CUSTOM metric for this agreement version and
                        // house has the same service code, resource code and ValueType. The remote
                        // list is fetched again for every local metric.
                        bool thereIs = false;
                        //Ищем такой показатель в ГИС ЖКХ
                        foreach (RsoMetricData metricData in Service.GetRsoMetricList(rsoData.Guid, rsoData.VersionInfoDTO.VersionNumber, "CUSTOM", modelRSO_Metric_.RsoHouseRootGuid).ElementList)
                        {
                            if (modelRSO_Metric_.MunicipalService.Code == metricData.MunicipalService.Code && modelRSO_Metric_.MunicipalResource.Code == metricData.MunicipalResource.Code && modelRSO_Metric_.ValueType == metricData.ValueType)
                                thereIs = true;
                        }

                        if (!thereIs)
                        {
                            // The Guid is cleared before posting so the metric is sent as a new
                            // record.
                            modelRSO_Metric_.Guid = null;
                            Service.PostRsoMetric(modelRSO_Metric_, rsoData.Guid);
                        }
                        else
                        {
                            // A matching remote metric exists, so the local metric is sent as an
                            // update.
                            Service.PutRsoMetric(modelRSO_Metric_, rsoData.Guid);
                        }
                    }

                    //Обновляем запись о РСО
                    rsoData.Update(this);
                }
            }
        }

        /// <summary>
        /// Импорт параметров температурных графиков
        /// </summary>
        internal void ImportRsoTemperature(DBSetExtension.DBRow rowSRC, DataRso rso, RsoData rsoData, RsoHouseData rsoHouseData = null)
        {
            //Заголовок раздела 6.2. Информация о температурном графике
            List<DBSetExtension.DBRow> rowMetricList = Set.GetRows("SRCTEMP", new object[] { "SRC_ID", rowSRC["SRC_ID"] }).ToList();

            // Without temperature rows for this supplier, nothing is sent.
            if (rowMetricList.Count >= 1)
            {
                List<TemperatureDataDTO> modelRSO_MetricList = new List<TemperatureDataDTO>();

                //Заходим в загрузку показаний
                foreach (DBSetExtension.DBRow rowMetric in rowMetricList)
                {
                    //Заголовок раздела 6.2. Информация о температурном графике
                    DataRsoTemperature rsoMetric = new DataRsoTemperature(this, rowMetric);
                    // Each temperature row becomes one DTO, and all of them are sent together
                    // below.
                    TemperatureDataDTO modelRSO_Metric = rsoMetric.GetCreateData();

                    // Unlike ImportRsoMetric, which checks rsoData.MetricsByAgreement and uses
                    // RootEntityGuid, this decides from the SRC_METRICSBY text and binds to
                    // rsoHouseData.Guid. rsoHouseData is needed whenever the text is "в разрезе
                    // объектов жилищного фонда".
                    if (rowSRC["SRC_METRICSBY"].ToString() == "в разрезе объектов жилищного фонда")
                        modelRSO_Metric.RsoHouseRootGuid = rsoHouseData.Guid;

                    modelRSO_MetricList.Add(modelRSO_Metric);
                }

                //Сохраняем запись
                if (modelRSO_MetricList.Count() >= 1)
                {
                    // All temperature rows for the supplier go in one request addressed by the
                    // agreement Guid.
                    Client.OnLog($@"    Информация о температурном графике - Изменения данных...", true, LogLevel.All);

                    //Заголовок раздела 6.2. Информация о температурном графике
                    RsoTemperatureEdit modelRSO = new RsoTemperatureEdit()
                    {
                        AgreementGuid = rsoData.Guid,
                        TemperatureDataDTOs = modelRSO_MetricList
                    };

                    //Отправляем POST в ГИС ЖКХ
                    Service.PostRsoEditTemperature(modelRSO);

                    //Обновляем запись о РСО
                    rsoData.Update(this);
                }
            }
        }

        /// <summary>
        /// Объекты жилищного фонда
        /// </summary>
        internal void ImportRsoHouse(DBSetExtension.DBRow rowSRC, ref DataRso rso, ref RsoData rsoData)
        {
            //Заголовок раздела 5. Объекты жилищного фонда
            List<DBSetExtension.DBRow> rowHouseList = Set.GetRows("SRCOJF", new object[] { "SRC_ID", rowSRC["SRC_ID"] }).ToList();

            // Housing-object rows linked to this supplier through SRC_ID. Each row is handled on
            // its own.
            if (rowHouseList.Count() >= 1)
            {
                //Заходим в загрузку объекта жилищного фонда
                foreach (DBSetExtension.DBRow rowHouse in rowHouseList)
                {
                    //Заголовок раздела 5. Объекты жилищного фонда
                    DataRsoHouse rsoHouse = new DataRsoHouse(this, rowHouse);
                    // Placeholder only. Both branches below replace it with a record from the
                    // remote house list.
                    RsoHouseData rsoHouseData = new RsoHouseData();

                    // A non-null local Guid means the house is treated as already registered. It
                    // is looked up in the agreement version's house list by FIAS house Guid, and
                    // the first match is taken.
                    if (rsoHouse.Guid != null)
                    {
                        //Ищем объект жилищного фонда по Guid ФИАС
                        rsoHouseData = Service.GetRsoHouseList(rsoData.VersionInfoDTO.Guid).ElementList.Where(p => p.FiasHouseAddress.HouseRef.Guid == rsoHouse.FiasHouse).FirstOrDefault();

                        // When no remote house matches, the row is skipped: no edit, no Update
                        // calls and no per-house metrics.
                        if(rsoHouseData != null)
                        //Метод сравнения заполненных данных
                        ImportRsoHouseEdit(rowSRC, rsoHouse, rsoHouseData, rsoData);
                        else
                        {
                            Client.OnLog($@"  Ошибка: Не найден объекты жилищного фонда.", true, LogLevel.All);
                            continue;
                        }
                    }
                    else
                    {
                        // New house path: a create request is sent with a single-element list for
                        // this house.
                        Client.OnLog($@"  Объекты жилищного фонда - Добавления новых данных...", true, LogLevel.All);

                        //Заголовок раздела 5. Объекты жилищного фонда
                        List<ElementList> rsoHouseList = new List<ElementList>
                        {
                            rsoHouse.GetCreateData()
                        };

                        //Модель раздела 5. Объекты жилищного фонда
                        RsoHouseCreate modelRSO = new RsoHouseCreate
                        {
                            AgreementGuid = rsoData.Guid,
                            ManagedObjectList = new ManagedObjectList
                            {
                                ElementList = rsoHouseList
                            }
                        };

                        //Отправляем POST в ГИС ЖКХ
                        var houseCreateResult = Service.PostRsoHouseCreate(rsoData.Guid, modelRSO);
                        // The result of this create call supplies the house Guid, which is
                        // then replaced from the house list lookup below.
                        rsoHouse.Guid = houseCreateResult.Data.FiasHouseGuid;

                        //Обновляем запись о РСО
                        rsoData.Update(this);

                        // The house list is read again after creation, and the house is found by
                        // its FIAS Guid to get the full remote record.
                        rsoHouseData = Service.GetRsoHouseList(rsoData.VersionInfoDTO.Guid).ElementList.Where(p => p.FiasHouseAddress.HouseRef.Guid == rsoHouse.FiasHouse).FirstOrDefault();

                        // The remote Guid and RootEntityGuid are copied onto the local object so
                        // that the comparison in ImportRsoHouseEdit sees the remote identifiers.
                        rsoHouse.Guid = rsoHouseData.Guid;
                        rsoHouse.RootEntityGuid = rsoHouseData.RootEntityGuid;

                        //Метод сравнения заполненных данных
                        ImportRsoHouseEdit(rowSRC, rsoHouse, rsoHouseData, rsoData);
                    }

                    //Обновляем запись о РСО
                    rsoData.Update(this);

                    //Обновляем запись о РСО
                    rsoHouseData.Update(this, rsoData.VersionInfoDTO.Guid);

                    // Per-house metrics and temperatures run only when metrics are not kept per
                    // agreement, which complements the check in ImportRso.
                    if (!rsoData.MetricsByAgreement)
                    {
                        //Загружаем показатели
                        ImportRsoMetric(rowSRC, rso, rsoData, rsoHouseData);
                        ImportRsoTemperature(rowSRC, rso, rsoData, rsoHouseData);
                    }
                }
            }
        }
        /// <summary>
        /// Метод сравнения заполненных данных объекта жилищного фонда
        /// </summary>
        internal void ImportRsoHouseEdit(DBSetExtension.DBRow rowSRC, DataRsoHouse rsoHouse, RsoHouseData rsoHouseData, RsoData rsoData)
        {
            // The remote house record is wrapped so it can be compared with the local one by
            // Equals.
            DataRsoHouse rsoHouseMaster = new DataRsoHouse(this, rsoHouseData);

            // An edit is sent only on a difference.
            if (!rsoHouse.Equals(rsoHouseMaster))
            {
                Client.OnLog($@"  Объекты жилищного фонда - Изменения данных...", true, LogLevel.All);

                // The edit model is built from local data.
                RsoHouseData modelRSO = rsoHouse.GetEditData();
                // LastUpdate and the annulment flag are carried over from the remote record.
                // DifferentMetrics is true exactly when metrics are kept per house rather than per
                // agreement.
                modelRSO.LastUpdate = rsoHouseData.LastUpdate;
                modelRSO.DifferentMetrics = !rsoData.MetricsByAgreement;
                modelRSO.AnnuledInHomeManagement = rsoHouseData.AnnuledInHomeManagement;

                //Отправляем POST в ГИС ЖКХ
                Service.PutRsoHouseEdit(rsoData.Guid, modelRSO);
            }
            else
            {
                // Nothing is sent for an unchanged house.
                Client.OnLog($@"  Объекты жилищного фонда - Данные небыли изменёны.", true, LogLevel.All);
            }
        }
    }
}
