/*
 * Fills a metering-device Excel template from a DBSet. The constructors open the workbook and find
 * its sheets and header columns. Add writes one main-sheet row for each usable DEVICE row, plus
 * extra rows on the auxiliary account, resource and room sheets. FillTemplate strips the helper
 * header rows and saves. Each sheet is found by either of two name spellings, with a fixed index
 * as fallback, and each column by matching a regex from the column descriptions against the
 * template header. Auxiliary rows are tied to their device through a ten-digit reference number
 * taken from a running counter; the number is cleared again when a device has nothing on those
 * sheets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using DBSetExtension;

using GisGkhHttp.ExportData;

using FenveVik.Excel;

namespace GisGkhHttp.ExcelTemplate
{
    /// <summary>
    /// Generic over DBSet, but Add still takes any T and rejects at runtime every item that is not
    /// a DBSet.
    /// </summary>
    public class DeviceMeteringExcelTemplate : ExcelTemplate<DBSetExtension.DBSet>
    {
        #region Fields

        /// <summary>
        /// Read-only sheet indexes. Each stays -1 until Initiliaze has looked up its sheet. When
        /// Initiliaze stops early at a failed lookup, the sheets after it keep their previous
        /// value.
        /// </summary>
        public int wsMainInformation => _wsMainInformation;
        public int wsAuxServices => _wsAuxServices;
        public int wsAuxAccounts => _wsAuxAccounts;
        public int wsAuxRooms => _wsAuxRooms;
        public int wsLinkedDevices => _wsLinkedDevices;
        public int wsChekingInterval => _wsChekingInterval;
        private int _wsMainInformation = -1;
        private int _wsAuxServices = -1;
        private int _wsAuxAccounts = -1;
        private int _wsAuxRooms = -1;
        private int _wsLinkedDevices = -1;
        private int _wsChekingInterval = -1;
        /// <summary>
        /// Number of device rows Add has written to the main sheet, summed over all calls.
        /// </summary>
        public int count;
        /// <summary>
        /// Running counter for reference numbers. Add formats it as ten digits and increments it
        /// for every device with an id, even when the number is later cleared on that device's row.
        /// </summary>
        public int ReferenceNumber;
        /// <summary>
        /// Per-device counts of extra service and account rows. FillDevRes and FillDevAccount reset
        /// and fill them, and Add reads them right after those two calls.
        /// </summary>
        public int wsAuxServicesCount = 0;
        public int wsAuxAccountsCount = 0;

        /// <summary>
        /// Sheet names in the order main, services, accounts, rooms, linked devices, check
        /// interval; the Init methods index both arrays by this position.
        /// </summary>
        private readonly string[] _listNames    = new string[] { "Сведения о ПУ", "Доп. комм. ресурсы", "Доп. лицевые счета ПУ", "Доп. комнаты ПУ", "Доп. ПУ для связи с текущим ПУ", "Межповерочный интервал" };
        /// <summary>
        /// The same names spelled without the dot after "Доп", tried only when the first spelling
        /// is not found.
        /// </summary>
        private readonly string[] _listNames2   = new string[] { "Сведения о ПУ", "Доп комм. ресурсы", "Доп лицевые счета ПУ", "Доп комнаты ПУ", "Доп ПУ для связи с текущим ПУ", "Межповерочный интервал" };        
        /// <summary>
        /// House data used to turn FIAS guids into house, apartment and room identifiers. Add
        /// replaces a null list with an empty one, so lookups then just fall back to the raw guid.
        /// </summary>
        List<HouseExportData> _houseDataList = null;

        /// <summary>
        /// Check-interval captions keyed by the numeric interval; only ReadCheckIntervalText fills
        /// it, so it is empty unless Prepare has run.
        /// </summary>
        private Dictionary<int, string> intervalText = new Dictionary<int, string>();

        #endregion

        #region Properties

        /// <summary>
        /// These start with the default column positions and are replaced by the header-matched
        /// lists in the Init methods.
        /// </summary>
        public List<ColumnDescription> ColumnsAuxServices { get;  private set; } = ColumnsAuxServicesDescriptions();
        public List<ColumnDescription> ColumnsMainInfo { get;  private set; } = ColumnsMainInfoDescriptions();
        public List<ColumnDescription> ColumnsAuxRooms { get;  private set; } = ColumnsAuxRoomsDescriptions();
        public List<ColumnDescription> ColumnsAuxAccounts { get;  private set; } = ColumnsAuxAccountsDescriptions();
        
        #endregion

        #region Methods

        /// <summary>
        /// Classifies the device-type text, ignoring case, and returns only 1, 2 or 3.
        /// </summary>
        static int GetDevType(string devType)
        {
            // Null or empty text, or text containing "индивидуал" or "квартир", gives 2. Otherwise
            // text containing "комнат" gives 3, and anything else gives 1. Because the flat test
            // runs first, a text holding both "квартир" and "комнат" yields 2.
            if (String.IsNullOrEmpty(devType) || devType.ToLower().Contains("индивидуал") || devType.ToLower().Contains("квартир"))
                return 2;
            else if (devType.ToLower().Contains("комнат"))
                return 3;
            else
                return 1;
        }

        /// <summary>
        /// Writes one main-sheet row for each DEVICE row that has a serial number, is not
        /// "Архивирован" and has a DEVICE_ID. The writer parameter receives only the row count;
        /// every other log line goes to the Writer property.
        /// </summary>
        public override void Add<T>(T item, int sheet = 0, System.IO.TextWriter writer = null)
        {
            var set = item as DBSet;
            // Any item that is not a DBSet fails here, before anything is written.
            if (set == null)
                throw new ArgumentException("Аргумент должен быть тыпа DBSet");
            if (_houseDataList == null)
            {
                _houseDataList = new List<HouseExportData>();
            }
            var rows = set.GetRows("DEVICE");
            // In demo mode, only devices whose DEVICE_FIAS equals the first entry of
            // Client.FiasHouseList are taken.
            if (Client.IsDemoMode)
                rows = set.GetRows("DEVICE", "DEVICE_FIAS", Client.FiasHouseList.FirstOrDefault());
            writer?.WriteLine(string.Format("Данных в БД:{0}", rows.Count));
            foreach (DBRow dr in rows)
            {
                var deviceSerialnumber = dr["DEVICE_SERIALNUMBER"] as string;
                var deviceStatus = dr.Get<string>("DEVICE_STATUS");
                // Rows without a serial number and archived rows add nothing to any sheet and do
                // not advance the reference counter.
                if (String.IsNullOrEmpty(deviceSerialnumber) || deviceStatus == "Архивирован")
                    continue;
                {
                    var deviceId = dr["DEVICE_ID"] as long?;
                    Writer?.WriteLine(String.Format("device#{0} {1}", deviceId, deviceSerialnumber));
                    {
                        // An empty tariff type is written back into the DB row as "Однотарифный",
                        // so SetRowValues later puts that value in the sheet. This happens even
                        // for rows that are then skipped for lacking an id.
                        if (String.IsNullOrEmpty(dr["DEVICE_TARIFFTYPE"] as string))
                            dr["DEVICE_TARIFFTYPE"] = "Однотарифный";
                    }
                    // A device without an id is left out entirely: no reference number, no
                    // auxiliary rows, no main row.
                    if (deviceId != null)
                    {
                        var devtype = dr["DEVICE_TYPE"] as string;
                        {
                            // Assigned before the auxiliary sheets are filled, because
                            // FillDevAccount and FillDevRes copy it from the device row onto every
                            // auxiliary row. Example: a counter of 41 writes "0000000041" and
                            // leaves the counter at 42.
                            dr["DEVICE_REFERENCENUMBER"] = ReferenceNumber++.ToString("D10");
                        }
                        // Each call first writes its first account or resource onto the current
                        // main-sheet row, then puts the remaining distinct ones on its auxiliary
                        // sheet and sets the counter the next test reads.
                        FillDevAccount(set, deviceId.Value, dr);
                        FillDevRes(set, deviceId.Value, dr);
                        // The reference is kept only when another sheet refers to it. That is the
                        // case when there is at least one extra account or resource row, or when a
                        // room device has more than one room, since FillRoomId sends the extra
                        // rooms to the rooms sheet. Example: a flat device with one account and
                        // one resource has both counts at 0 and gets an empty reference.
                        if (wsAuxServicesCount == 0 && wsAuxAccountsCount == 0
                            && !(GetDevType(devtype) == 3 && set.GetRows("DEVICEROOM", "DEVICE_ID", deviceId.Value)?.Count > 1))
                        {
                            dr["DEVICE_REFERENCENUMBER"] = null;
                        }
                        // The device values go onto the same row after the first account and
                        // resource, so shared columns end with the device's value.
                        SetRowValues(Worker[_wsMainInformation], dr, ColumnsMainInfo);
                        var nDevType = 0;
                        // Each case writes the matching identifier column ($DEVICE_FIAS1, 2 or 3)
                        // and the address for the row.
                        switch (nDevType = GetDevType(devtype))
                        {
                            case 1:
                                Writer?.WriteLine("Коллективный");
                                FillHouseId(dr);
                                break;
                            case 2:
                                Writer?.WriteLine("Квартирный/индивидуальный");
                                FillFlatId(dr);
                                break;
                            case 3:
                                Writer?.WriteLine("Комнатный");
                                FillRoomId(set, dr);
                                break;
                            default:
                                Writer?.WriteLine("Ошибочный тип прибора");
                                break;
                        }
                        // These run after the type-specific step and fill the computed
                        // check-interval, sensor and multi-resource columns of the same row.
                        FillCheckInterval(dr);
                        FillSensorsAndRc(dr);
                        FillMultiRes(dr);
                        // Called only once the whole row is written. Prepare sets this sheet's
                        // limit to 5000 through SetLimit.
                        NextRowWithLimit(_wsMainInformation);
                        count++;
                    }
                }
            }
        }

        /// <summary>
        /// For a room device, the first DEVICEROOM row gives the room identifier on the main row,
        /// and every further room becomes a row on the rooms sheet carrying the device values. The
        /// cast of DEVICE_ID to long holds because Add has already read it as a boxed long.
        /// </summary>
        private void FillRoomId(DBSet set, DBRow device)
        {
            var houseGuid = (string)device["DEVICE_FIAS"];
            var deviceId = (long)device["DEVICE_ID"];
            Writer?.WriteLine($"Поиск комнат по id={deviceId}");
            var devicerooms = set.GetRows("DEVICEROOM", "DEVICE_ID", deviceId);
            if (devicerooms!=null && devicerooms.Count > 0)
            {
                Writer?.WriteLine($"Найдено: {devicerooms.Count} комнат");
                var flatNumber = (string)device["DEVICE_APARTMENT"];

                // The first room decides the main row. When no house data matches, the raw FIAS
                // guid goes in the identifier column and the address is written as null.
                var roomNumber = (string)devicerooms[0]["DEVICEROOM_NUMBER"];
                Writer?.WriteLine("Осн комната " + roomNumber);
                var houseData = GetRoomUid(houseGuid, flatNumber, roomNumber);
                Worker[_wsMainInformation].SetCellValue("$DEVICE_FIAS3", houseData == null ? houseGuid : houseData.RoomUid);
                Worker[_wsMainInformation].SetCellValue("_Адрес", houseData?.FormattedAddress);
                Writer?.WriteLine($" id комнаты = {Worker[_wsAuxRooms][Worker[_wsAuxRooms].RowIndex, 4]}");
                // The first room is removed from the list, so the loop below handles only the
                // additional rooms.
                devicerooms.RemoveAt(0);

                foreach (var kv in devicerooms)
                {
                    roomNumber = (string)kv["DEVICEROOM_NUMBER"];
                    Writer?.WriteLine("Доп комната " + roomNumber);
                    houseData = GetRoomUid(houseGuid, flatNumber, roomNumber);
                    // The "-" in the first column is written before SetRowValues copies the mapped
                    // device columns into this row.
                    Worker[_wsAuxRooms][Worker[_wsAuxRooms].RowIndex, 0] = "-";
                    Worker[_wsAuxRooms].SetCellValue("$DEVICE_FIAS3", houseData == null ? houseGuid : houseData.RoomUid);
                    Writer?.WriteLine($" id комнаты = {Worker[_wsAuxRooms][Worker[_wsAuxRooms].RowIndex, 4]}");
                    Worker[_wsAuxRooms].SetCellValue("_Адрес", houseData?.FormattedAddress);
                    SetRowValues(Worker[_wsAuxRooms], device, ColumnsAuxRooms);
                    // Each extra room takes its own row; the rooms sheet row index is advanced
                    // directly here, not through NextRowWithLimit.
                    Worker[_wsAuxRooms].RowIndex++;
                }
            }
            else
            {
                Writer?.WriteLine("Комнат НЕ НАЙДЕНО!");
            }
        }

        /// <summary>
        /// Возвращает существующую комнату
        /// </summary>
        private HouseExportData GetRoomUid(string houseGuid, string flatNumber, string roomNumber)
        {
            // All three values must be non-empty; otherwise no search is made and null is
            // returned.
            if (!(String.IsNullOrEmpty(houseGuid)) && !(String.IsNullOrEmpty(flatNumber)) && !(String.IsNullOrEmpty(roomNumber)))
            {
                // A match on FiasHouseGuid is preferred, and HouseGuid is tried only when none is
                // found. Both also need the same flat and room number, and the first matching
                // entry wins.
                var data = _houseDataList.Where(items => items.FiasHouseGuid == houseGuid && items.FlatNumber == flatNumber && items.RoomNumber == roomNumber).FirstOrDefault();
                if (data == null)
                {
                    data = _houseDataList.Where(items => items.HouseGuid == houseGuid && items.FlatNumber == flatNumber && items.RoomNumber == roomNumber).FirstOrDefault();
                }
                if (data != null)
                {
                    Writer?.WriteLine("Найден HouseData: " + data.FiasHouseGuid + " " + data.ApartmentUid + " " + data.RoomUid);
                    return data;
                }
            }
            return null;
        }

        /// <summary>
        /// For a house-wide device, fills the house identifier and address.
        /// </summary>
        private void FillHouseId(DBRow device)
        {
            var houseGuid = (string)device["DEVICE_FIAS"];
            // An empty DEVICE_FIAS returns before either cell is written, so the identifier and
            // address columns of this row get nothing from here.
            if (String.IsNullOrEmpty(houseGuid))
            {
                return;
            }
            // FIAS guid first, then HouseGuid. If several entries share the guid, the first one in
            // the list is used.
            var data = _houseDataList.Where(items => items.FiasHouseGuid == houseGuid).FirstOrDefault();
            if (data == null)
            {
                data = _houseDataList.Where(items => items.HouseGuid == houseGuid).FirstOrDefault();
            }
            if (data != null)
            {
                Writer?.WriteLine("Найден HouseData: " + data.FiasHouseGuid + " " + data.HouseUid);
            }
            // Without a match, the raw guid is written as the identifier and the address is an
            // empty string.
            Worker[_wsMainInformation].SetCellValue("$DEVICE_FIAS1", data == null ? houseGuid : data.HouseUid);
            Worker[_wsMainInformation].SetCellValue("_Адрес", data == null ? "" : data.FormattedAddress);
        }

        /// <summary>
        /// For a flat device, fills the apartment identifier and address. A null or empty house
        /// list skips the search, which leads to the raw-guid fallback below.
        /// </summary>
        private void FillFlatId(DBRow device)
        {
            HouseExportData houseData = null;
            var flatNumber = device.Get<string>("DEVICE_APARTMENT");
            var houseGuid = device.Get<string>("DEVICE_FIAS");
            if (_houseDataList != null && _houseDataList.Count > 0)
            {
                // Without a flat number, only the house is matched, so the ApartmentUid of the
                // first entry for that house is written.
                if (String.IsNullOrEmpty(flatNumber))
                {
                    houseData = _houseDataList.Where(items => items.FiasHouseGuid == houseGuid).FirstOrDefault();
                    if (houseData == null)
                    {
                        houseData = _houseDataList.Where(items => items.HouseGuid == houseGuid).FirstOrDefault();
                    }
                }
                else
                {
                    // With a flat number, both the house guid (FIAS first, then HouseGuid) and the
                    // flat number must match.
                    houseData = _houseDataList.Where(items => items.FiasHouseGuid == houseGuid && items.FlatNumber == flatNumber).FirstOrDefault();
                    if (houseData == null)
                    {
                        houseData = _houseDataList.Where(items => items.HouseGuid == houseGuid && items.FlatNumber == flatNumber).FirstOrDefault();
                    }
                }
            }
            if (houseData != null)
            {
                Writer?.WriteLine("Найден HouseData: " + houseData.FiasHouseGuid + " " + houseData.ApartmentUid);
            }
            // With no match, the raw DEVICE_FIAS value is written in the apartment column and the
            // address is left empty.
            Worker[_wsMainInformation].SetCellValue("$DEVICE_FIAS2", houseData == null ? houseGuid : houseData.ApartmentUid);
            Worker[_wsMainInformation].SetCellValue("_Адрес", houseData == null ? "" : houseData.FormattedAddress);
        }

        /// <summary>
        /// Derives the yes/no multi-resource flag and the install place text from
        /// DEVICE_MULTIRESPLACE, comparing after upper-casing so case does not matter.
        /// </summary>
        private void FillMultiRes(DBRow device)
        {
            var multiResPlace = device["DEVICE_MULTIRESPLACE"] as string;
            // Missing, empty or non-string values give "нет" and an empty place.
            if (String.IsNullOrEmpty(multiResPlace))
            {
                Worker[_wsMainInformation].SetCellValue("DEVICE_MULTIRES", "нет");
                Worker[_wsMainInformation].SetCellValue("DEVICE_MULTIRESPLACE", "");
            }
            else
            {
                multiResPlace = multiResPlace.ToUpper();
                // The inlet test runs first, so text holding both markers, for example "IN/OUT",
                // counts as inlet. Text matching neither falls to the last branch and is treated
                // like no value.
                if (multiResPlace.Contains("IN") || multiResPlace.Contains("ВХОД"))
                {
                    Worker[_wsMainInformation].SetCellValue("DEVICE_MULTIRES", "да");
                    Worker[_wsMainInformation].SetCellValue("DEVICE_MULTIRESPLACE", "На входе/на подающем трубопроводе");
                }
                else if (multiResPlace.Contains("OUT") || multiResPlace.Contains("ВЫХОД"))
                {
                    Worker[_wsMainInformation].SetCellValue("DEVICE_MULTIRES", "да");
                    Worker[_wsMainInformation].SetCellValue("DEVICE_MULTIRESPLACE", "На выходе/на обратном трубопроводе");
                }
                else
                {
                    Worker[_wsMainInformation].SetCellValue("DEVICE_MULTIRES", "нет");
                    Worker[_wsMainInformation].SetCellValue("DEVICE_MULTIRESPLACE", "");
                }
            }
        }

        /// <summary>
        /// Each flag is "да" when the DB value is a non-empty string. It is "нет" when the value is
        /// missing, empty, DBNull or of another type, since "as string" yields null for those.
        /// </summary>
        private void FillSensorsAndRc(DBRow device)
        {
            var temp = device["DEVICE_TEMP"] as string;
            Worker[_wsMainInformation].SetCellValue("$DEVICE_TEMP", String.IsNullOrEmpty(temp) ? "нет" : "да");

            var pressure = device["DEVICE_PRESS"] as string;
            Worker[_wsMainInformation].SetCellValue("$DEVICE_PRESS", String.IsNullOrEmpty(pressure) ? "нет" : "да");

            var remote = device["DEVICE_REMOTE"] as string;
            Worker[_wsMainInformation].SetCellValue("$DEVICE_REMOTE", String.IsNullOrEmpty(remote) ? "нет" : "да");
        }

        /// <summary>
        /// Writes the check interval as a caption when one is known for the number, otherwise as
        /// the raw value.
        /// </summary>
        private void FillCheckInterval(DBRow source)
        {
            // A boxed long is looked up in intervalText by its int value. Example: 6 with a
            // caption loaded for 6 writes that caption; with none loaded it writes "6".
            var checkInterval = source["DEVICE_CHECKINTERVAL"] as long?;
            if (checkInterval != null)
            {
                if (intervalText.ContainsKey((int)checkInterval.Value))
                {
                    Worker[_wsMainInformation].SetCellValue("$DEVICE_CHECKINTERVAL", intervalText[(int)checkInterval.Value]);
                }
                else
                {
                    Worker[_wsMainInformation].SetCellValue("$DEVICE_CHECKINTERVAL", checkInterval.ToString());
                }                
            }
            else
            {
                // For any other value, DBNull writes nothing, a string is written as it is, and a
                // null or non-string value becomes an empty string.
                var checkIntervalVal = source["DEVICE_CHECKINTERVAL"];
                if (!(checkIntervalVal is DBNull))
                {
                    var intervalName = checkIntervalVal as string;
                    Worker[_wsMainInformation].SetCellValue("$DEVICE_CHECKINTERVAL", intervalName ?? "");
                }                
            }
        }


        /// <summary>
        /// Spreads the device's ACCOUNT rows over the main row and the accounts sheet; the counter
        /// is reset first so Add sees only this device's extra rows.
        /// </summary>
        private void FillDevAccount(DBSet set, long id, DBRow device)
        {
            wsAuxAccountsCount = 0;
            var accounts = set.GetRows("ACCOUNT", "DEVICE_ID", id);
            List<String> assigned = new List<string>();
            if (accounts != null && accounts.Count > 0)
            {
                // The first account fills the main row, and its number seeds the list used to drop
                // duplicates.
                SetRowValues(Worker[_wsMainInformation], accounts[0], ColumnsMainInfo);
                assigned.Add((string)accounts[0]["ACCOUNT_NUMBER"]);
                accounts.RemoveAt(0);
                foreach (var m in accounts)
                {
                    // Later rows with an account number already seen are skipped. Example:
                    // accounts A, B, A, C put A on the main row and B and C on the accounts sheet,
                    // giving a count of 2.
                    if (!(assigned.Contains((string)m["ACCOUNT_NUMBER"])))
                    { 
                        assigned.Add((string)m["ACCOUNT_NUMBER"]);
                        Worker[_wsAuxAccounts][Worker[_wsAuxAccounts].RowIndex, 0] = "-";
                        // Device values are applied first and account values last, so a field
                        // present in both ends with the account's value.
                        SetRowValues(Worker[_wsAuxAccounts], device, ColumnsAuxAccounts);
                        SetRowValues(Worker[_wsAuxAccounts], m, ColumnsAuxAccounts); ;
                        Worker[_wsAuxAccounts].RowIndex++;
                        wsAuxAccountsCount++;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as FillDevAccount for DEVICERES rows, with duplicates detected by
        /// DEVICERES_RES. No "-" placeholder is written in the first column.
        /// </summary>
        private void FillDevRes(DBSet set, long deviceId, DBRow device)
        {
            wsAuxServicesCount = 0;
            var res = set.GetRows("DEVICERES", "DEVICE_ID", deviceId);
            List<String> assigned = new List<string>();

            if (res != null && res.Count > 0)
            {
                LogDebug($"found {res.Count} resourses");
                SetRowValues(Worker[_wsMainInformation], res[0], ColumnsMainInfo);
                assigned.Add((string)res[0]["DEVICERES_RES"]);
                res.RemoveAt(0);
                foreach (var m in res)
                {
                    // Example: resource codes A, A, B put A on the main row and one B row on the
                    // services sheet, so wsAuxServicesCount ends at 1.
                    if (!(assigned.Contains((string)m["DEVICERES_RES"])))
                    {
                        LogDebug($"fill to page {_wsAuxServices} row={Worker[_wsAuxServices].RowIndex} resourse={m["DEVICERES_RES"]}");
                        SetRowValues(Worker[_wsAuxServices], device, ColumnsAuxServices);
                        SetRowValues(Worker[_wsAuxServices], m, ColumnsAuxServices);
                        Worker[_wsAuxServices].RowIndex++;
                        wsAuxServicesCount++;
                    }
                }
            }
        }

        /// <summary>
        /// Headers are removed before SaveLast, so the saved file is written without the helper
        /// header rows.
        /// </summary>
        public override void FillTemplate()
        {
            CleanUp();
            SaveLast();
        }

        /// <summary>
        /// Runs the whole initialisation again, which opens the template into a new worker. Only on
        /// success does it set the main-sheet limit and load the interval captions. It returns
        /// false when the main, services, accounts, rooms or linked-devices sheet is found under
        /// neither name.
        /// </summary>
        public override bool Prepare()
        {
            var result = Initiliaze();
            if (result)
            {
                SetLimit(this._wsMainInformation, 5000);
                ReadCheckIntervalText();
            }
            return result;
        }

        private bool Initiliaze()
        {
            // The && chain short-circuits. Sheets are set up in the order main, services,
            // accounts, rooms, linked devices, and the first sheet that falls back to its default
            // index stops the chain; that sheet is still fully set up, but the ones after it are
            // not touched. The main sheet comes first because InitMainInfoSheet creates the worker
            // that the others read.
            if(!(InitMainInfoSheet() && InitAuxServiceSheet() && InitAuxAccountSheet() && InitAuxRoomSheet() && InitLinkedDevSheet()))
            {
                return false;
            }
            // The check-interval sheet never makes initialisation fail: if it is missing under
            // both names, index 5 is used.
            _wsChekingInterval = Worker.GetSheetIndex(_listNames[5]);
            if (_wsChekingInterval < 0)
            {
                _wsChekingInterval = Worker.GetSheetIndex(_listNames2[5]);
                if (_wsChekingInterval < 0)
                    _wsChekingInterval = 5;
            }
            return true;
        }
        
        /// <summary>
        /// Same name lookup as the other Init methods, with 4 as fallback. This sheet gets only
        /// header row 0 and a row limit; no columns are mapped, and CleanUp does not remove its
        /// header.
        /// </summary>
        private bool InitLinkedDevSheet()
        {
            var result = true;
            _wsLinkedDevices = Worker.GetSheetIndex(_listNames[4]);
            if (_wsLinkedDevices < 0)
            {
                _wsLinkedDevices = Worker.GetSheetIndex(_listNames2[4]);
                if (_wsLinkedDevices < 0)
                {
                    _wsLinkedDevices = 4;
                    result = false;
                    Writer?.WriteLine($"Sheet default index {_wsLinkedDevices} for LinkedDevices");
                }
                else
                {
                    Writer?.WriteLine($"Sheet v2 {_listNames2[4]} => {_wsLinkedDevices}");
                }
            }
            else
            {
                Writer?.WriteLine($"Sheet v1 {_listNames[4]} => {_wsLinkedDevices}");
            }
            {
                Worker[_wsLinkedDevices].SetRowHeaderIdx(0);
                // A limit above 65000 is lowered to 100 when a Writer is set, and to 65001
                // otherwise.
                if (GetLimit(this._wsLinkedDevices) > 65000)
                {
                    SetLimit(this._wsLinkedDevices, Writer != null ? 100 : 65001);
                }
            }
            return result;
        }

        /// <summary>
        /// Name lookup with fallback index 3; the fallback still sets up that sheet but returns
        /// false so Initiliaze stops after it.
        /// </summary>
        private bool InitAuxRoomSheet()
        {
            var result = true;
            this._wsAuxRooms = Worker.GetSheetIndex(this._listNames[3]);
            if (this._wsAuxRooms < 0)
            {
                _wsAuxRooms = Worker.GetSheetIndex(_listNames2[3]);
                if (this._wsAuxRooms < 0)
                {
                    this._wsAuxRooms = 3;
                    result = false;
                    Writer?.WriteLine($"Sheet default index {_wsAuxRooms} for AuxRoomSheet");
                }
                else
                {
                    Writer?.WriteLine($"Sheet v2 {_listNames2[3]} => {_wsAuxRooms}");
                }
            }
            else
            {
                Writer?.WriteLine($"Sheet v1 {_listNames[3]} => {_wsAuxRooms}");
            }
            {
                // FindHeaderColumns matches each FieldFindTemplate against this sheet (called with
                // 2) and returns the list used for all later writes. Each FieldName is then
                // written into row 1 at its matched column, and row 1 becomes the header row.
                // CleanUp later calls RemoveHeader on this sheet.
                ColumnsAuxRooms  = GisGkhHttpTests.ExcelTemplate.ExcelTemplateHelper.FindHeaderColumns(Worker[_wsAuxRooms], 2, ColumnsAuxRooms);
                Worker[_wsAuxRooms].SetRowHeaderIdx(1);
                foreach (var cell in ColumnsAuxRooms)
                {
                    Worker[_wsAuxRooms][1, cell.ColumnIndex] = cell.FieldName;
                }
            }
            return result;
        }

        /// <summary>
        /// Same lookup and header setup as InitAuxRoomSheet, for the accounts sheet with fallback
        /// index 2.
        /// </summary>
        private bool InitAuxAccountSheet()
        {
            var result = true;
            _wsAuxAccounts = Worker.GetSheetIndex(_listNames[2]);
            if (_wsAuxAccounts < 0)
            {
                _wsAuxAccounts = Worker.GetSheetIndex(_listNames2[2]);
                if (_wsAuxAccounts < 0)
                {
                    _wsAuxAccounts = 2;
                    result = false;
                    Writer?.WriteLine($"Sheet default index {_wsAuxAccounts} for AuxAccounts");
                }
                else
                {
                    Writer?.WriteLine($"Sheet v2 {_listNames2[2]} => {_wsAuxAccounts}");
                }
            }
            else
            {
                Writer?.WriteLine($"Sheet v1 {_listNames[2]} => {_wsAuxAccounts}");
            }
            {
                ColumnsAuxAccounts = GisGkhHttpTests.ExcelTemplate.ExcelTemplateHelper.FindHeaderColumns(Worker[_wsAuxAccounts], 2, ColumnsAuxAccounts);
                Worker[_wsAuxAccounts].SetRowHeaderIdx(1);
                foreach (var cell in ColumnsAuxAccounts)
                {
                    Worker[_wsAuxAccounts][1, cell.ColumnIndex] = cell.FieldName;
                }
            }
            return result;
        }

        /// <summary>
        /// Same lookup and header setup as InitAuxRoomSheet, for the services sheet with fallback
        /// index 1.
        /// </summary>
        private bool InitAuxServiceSheet()
        {
            var result = true;
            _wsAuxServices = Worker.GetSheetIndex(_listNames[1]);
            if (_wsAuxServices < 0)
            {
                _wsAuxServices = Worker.GetSheetIndex(_listNames2[1]);
                if (_wsAuxServices < 0)
                {
                    _wsAuxServices = 1;
                    result = false;
                    Writer?.WriteLine($"Sheet default index {_wsAuxServices} for AuxServices");
                }
                else
                {
                    Writer?.WriteLine($"Sheet v2 {_listNames2[1]} => {_wsAuxServices}");
                }
            }
            else
            {
                Writer?.WriteLine($"Sheet v1 {_listNames[1]} => {_wsAuxServices}");
            }
            {
                ColumnsAuxServices = GisGkhHttpTests.ExcelTemplate.ExcelTemplateHelper.FindHeaderColumns(Worker[_wsAuxServices], 2, ColumnsAuxServices);
                Worker[_wsAuxServices].SetRowHeaderIdx(1);
                foreach (var cell in ColumnsAuxServices)
                {
                    Worker[_wsAuxServices][1, cell.ColumnIndex] = cell.FieldName;
                }
            }
            return result;
        }

        /// <summary>
        /// Opens TemplateFileName into a new ExcelInteropWorkerX before any sheet lookup, then
        /// finds the main sheet with fallback index 0.
        /// </summary>
        private bool InitMainInfoSheet()
        {
            var result = true;
            this.worker = new ExcelInteropWorkerX(this.TemplateFileName);
            _wsMainInformation = Worker.GetSheetIndex(_listNames[0]);
            if (_wsMainInformation < 0)
            {
                _wsMainInformation = Worker.GetSheetIndex(_listNames2[0]);
                if (_wsMainInformation < 0)
                {
                    _wsMainInformation = 0;
                    Writer?.WriteLine($"Main Sheet default index {_wsMainInformation}");
                    result = false;
                }
                else
                {
                    Writer?.WriteLine($"Main Sheet v2 {_listNames2[0]} => {_wsMainInformation}");
                }
            }
            else
            {
                Writer?.WriteLine($"Main Sheet v1 {_listNames[0]} => {_wsMainInformation}");
            }
            {
                // Here the field names go into row 1 before SetRowHeaderIdx is called, the reverse
                // of the auxiliary sheets.
                ColumnsMainInfo = GisGkhHttpTests.ExcelTemplate.ExcelTemplateHelper.FindHeaderColumns(Worker[_wsMainInformation], 2, ColumnsMainInfo);
                foreach (var cell in ColumnsMainInfo)
                {
                    Worker[_wsMainInformation][1, cell.ColumnIndex] = cell.FieldName;
                }
                Worker[_wsMainInformation].SetRowHeaderIdx(1);
            }
            return result;
        }

        /// <summary>
        /// Only the four sheets with mapped columns are passed to RemoveHeader; the linked-devices
        /// and check-interval sheets are left as they are.
        /// </summary>
        protected override void CleanUp()
        {
            RemoveHeader(_wsMainInformation);
            RemoveHeader(_wsAuxAccounts);
            RemoveHeader(_wsAuxServices);
            RemoveHeader(_wsAuxRooms);
        }
        #endregion

        #region Create

        /// <summary>
        /// Fails early when the template file is missing. A null house list is allowed because Add
        /// replaces it. The result of Initiliaze is ignored, so a missing sheet shows up here only
        /// in the log.
        /// </summary>
        public DeviceMeteringExcelTemplate(List<HouseExportData> houseDataList, string templateFileName, string outFileName) : base(templateFileName, outFileName)
        {
            if (!File.Exists(templateFileName))
                throw new FileNotFoundException("Не найден файл: "+templateFileName+" для формирования шаблона 'Сведения о Приборах учета'");
            Writer?.WriteLine("DeviceMeteringExcelTemplate, Шаблон: " + templateFileName);
            _houseDataList = houseDataList;
            Initiliaze();
        }

        /// <summary>
        /// Same as the other constructor, with the output path taken from GetExcelTmpFile.
        /// </summary>
        public DeviceMeteringExcelTemplate(List<HouseExportData> houseDataList, string templateFileName) : base(templateFileName, GetExcelTmpFile())
        {
            if (!File.Exists(templateFileName))
                throw new FileNotFoundException("Не найден файл: " + templateFileName + " для формирования шаблона 'Сведения о Приборах учета'");
            Writer?.WriteLine("DeviceMeteringExcelTemplate, Шаблон: " + templateFileName);
            _houseDataList = houseDataList;
            Initiliaze();
        }

        #endregion

        #region InitColumns

        /// <summary>
        /// Reads caption and number pairs from the check-interval sheet: column 0 holds the caption
        /// and column 1 the interval. Rows whose column 1 is not an integer are skipped, and the
        /// loop runs from row 0 up to RowsCount inclusive.
        /// </summary>
        private void ReadCheckIntervalText()
        {
            if (_wsChekingInterval >= 0)
            {
                Writer?.WriteLine($"На странице {Worker[_wsChekingInterval]} найдено {Worker[_wsChekingInterval].RowsCount} строк");
                for (var rowIndex = 0; rowIndex <= Worker[_wsChekingInterval].RowsCount; rowIndex++)
                {
                    var strValue = Convert.ToString(Worker[_wsChekingInterval][rowIndex, 0]);
                    if (Int32.TryParse(Convert.ToString(Worker[_wsChekingInterval][rowIndex, 1]), out int intInterval) && strValue!=null)
                    {
                        // A repeated interval keeps the later caption. Example: rows (P, 5) and
                        // then (Q, 5) leave 5 mapped to Q.
                        if (intervalText.ContainsKey(intInterval))
                            intervalText.Remove(intInterval);
                        intervalText.Add(intInterval, strValue);
                    }
                }
                Writer?.WriteLine($"Добавлено {intervalText.Count} описаний интервалов проверки");
            }
        }

        /// <summary>
        /// Rooms-sheet columns. ColumnIndex is the default position until FindHeaderColumns matches
        /// the header, and FieldFindTemplate is a regex in which \s+ accepts any run of whitespace.
        /// </summary>
        public static List<ColumnDescription> ColumnsAuxRoomsDescriptions()
        {
            return new List<ColumnDescription>()
            {
                    new ColumnDescription()
                    {
                        FieldName = "DEVICE_REFERENCENUMBER",
                        FieldFindTemplate = "Ссылочный\\s+номер\\s+ПУ",
                        FieldFormat = "",
                        ColumnIndex = 0,
                        Section = 0,
                    },
                    new ColumnDescription()
                    {
                        FieldName = "_Адрес",
                        FieldFindTemplate = "Адрес\\s+дома",
                        FieldFormat = "",
                        ColumnIndex = 1,
                        Section = 0,
                    },

                    new ColumnDescription()
                    {
                        FieldName = "$DEVICE_FIAS3",
                        FieldFindTemplate = "Уникальный\\s+номер\\s+комнаты",
                        FieldFormat = "",
                        ColumnIndex = 2,
                        Section = 0,
                    },
                    new ColumnDescription()
                    {
                        FieldName = "_Статус",
                        FieldFindTemplate = "Статус\\s+обработки",
                        FieldFormat = "",
                        ColumnIndex = 3,
                        Section = 0,
                    },
            };
        }

        /// <summary>
        /// Accounts-sheet columns. The account header pattern uses \s* and an escaped slash, so it
        /// also matches captions with the words run together.
        /// </summary>
        public static List<ColumnDescription> ColumnsAuxAccountsDescriptions()
        {
            return new List<ColumnDescription>()
            {
                    new ColumnDescription()
                    {
                        FieldName = "DEVICE_REFERENCENUMBER",
                        FieldFindTemplate = "Ссылочный\\s+номер\\s+ПУ",
                        FieldFormat = "",
                        ColumnIndex = 0,
                        Section = 0,
                    },
                    new ColumnDescription()
                    {
                        FieldName = "_Адрес",
                        FieldFindTemplate = "Адрес\\s+дома",
                        FieldFormat = "",
                        ColumnIndex = 1,
                        Section = 0,
                    },

                    new ColumnDescription()
                    {
                        FieldName = "ACCOUNT_SERVICESID",
                        FieldFindTemplate = "Номер\\s*лицевого\\s*счета\\/Единый\\s*лицевой\\s*счет\\/Идентификатор\\s*ЖКУ",
                        FieldFormat = "",
                        ColumnIndex = 2,
                        Section = 0,
                    },
                    new ColumnDescription()
                    {
                        FieldName = "_Статус",
                        FieldFindTemplate = "Статус\\s+обработки",
                        FieldFormat = "",
                        ColumnIndex = 3,
                        Section = 0,
                    },
            };
        }

        /// <summary>
        /// Services-sheet columns. DEVICERES_RES is matched by the literal text "DEVICERES_RES"
        /// rather than by a Russian caption.
        /// </summary>
        public static List<ColumnDescription> ColumnsAuxServicesDescriptions()
        {
            return new List<ColumnDescription>()
            {
                    new ColumnDescription()
                    {
                        FieldName = "DEVICE_REFERENCENUMBER",
                        FieldFindTemplate = "Ссылочный\\s+номер\\s+ПУ",
                        FieldFormat = "",
                        ColumnIndex = 0,
                        Section = 0,
                    },
                    new ColumnDescription()
                    {
                        FieldName = "_Адрес",
                        FieldFindTemplate = "Адрес\\s+дома",
                        FieldFormat = "",
                        ColumnIndex = 1,
                        Section = 0,
                    },

                    new ColumnDescription()
                    {
                        FieldName = "DEVICERES_RES",
                        FieldFindTemplate = "DEVICERES_RES",
                        FieldFormat = "",
                        ColumnIndex = 2,
                        Section = 0,
                    },
                    new ColumnDescription()
                    {
                        FieldName = "DEVICERES_RESNAMESYMBOL",
                        FieldFindTemplate = "Единица\\s+измерения",
                        FieldFormat = "",
                        ColumnIndex = 3,
                        Section = 0,
                    },
                   new ColumnDescription()
                    {
                        FieldName = "DEVICERES_T1",
                        FieldFindTemplate = "Последнее\\s+полученное\\s+показание",
                        FieldFormat = "",
                        ColumnIndex = 4,
                        Section = 0,
                    },
                    new ColumnDescription()
                    {
                        FieldName = "_Статус",
                        FieldFindTemplate = "Статус\\s+обработки",
                        FieldFormat = "",
                        ColumnIndex = 5,
                        Section = 0,
                    },
            };
        }

        /// <summary>
        /// Main-sheet columns. Names starting with "$" are written only through SetCellValue in the
        /// Fill methods of this class, and DEVICE_MULTIRES and DEVICE_MULTIRESPLACE are also set
        /// there. The class [$\n] in "Вид\s+ПУ[$\n]" requires a "$" or a line break after "Вид ПУ",
        /// which keeps it apart from "Вид ПУ по количеству тарифов". The same device is used for
        /// the remote-reading and GIS number columns. Patterns written with plain spaces, such as
        /// "Дата установки", match only single spaces.
        /// </summary>
        public static List<ColumnDescription> ColumnsMainInfoDescriptions()
        {
            return new List<ColumnDescription>()
            {
                    new ColumnDescription()
                    {
                        FieldName = "DEVICE_REFERENCENUMBER",
                        FieldFindTemplate = "Ссылочный\\s+номер\\s+ПУ",
                        FieldFormat = "",
                        ColumnIndex = 0,
                        Section = 0,
                    },//0
                    new ColumnDescription()
                    {
                        FieldName = "DEVICE_SERIALNUMBER",
                        FieldFindTemplate = "Заводской\\s+.+серийный.+\\s+номер\\s+ПУ",
                        FieldFormat = "",
                        ColumnIndex = 1,
                        Section = 0,
                    },//1
                    new ColumnDescription()
                    {
                        FieldName = "DEVICE_TYPE",
                        FieldFindTemplate = "Вид\\s+ПУ[$\\n]",
                        FieldFormat = "",
                        ColumnIndex = 2,
                        Section = 0,
                    },//2
                    new ColumnDescription()
                    {
                        FieldName = "DEVICE_MARK",
                        FieldFindTemplate = "Марка\\s+ПУ",
                        FieldFormat = "",
                        ColumnIndex = 3,
                        Section = 0,
                    },//3
                    new ColumnDescription()
                    {
                        FieldName = "DEVICE_MODEL",
                        FieldFindTemplate = "Модель\\s+ПУ",
                        FieldFormat = "",
                        ColumnIndex = 4,
                        Section = 0,
                    }, //4
                    new ColumnDescription()
                    {
                        FieldName = "_Адрес",
                        FieldFindTemplate = "Адрес\\s+дома",
                        FieldFormat = "",
                        ColumnIndex = 5,
                        Section = 0,
                    }, //5
                    new ColumnDescription()
                    {
                        FieldName = "$DEVICE_FIAS1",
                        FieldFindTemplate="Уникальный\\s+номер\\s+дома",
                        FieldFormat="",
                        ColumnIndex = 6,
                        Section = 0,
                    }, //6
                    new ColumnDescription()
                    {
                        FieldName = "$DEVICE_FIAS2",
                        FieldFindTemplate = "Уникальный\\s+номер\\s+помещения",
                        FieldFormat = "",
                        ColumnIndex = 7,
                        Section = 0,
                    }, //7
                    new ColumnDescription()
                    {
                        FieldName = "$DEVICE_FIAS3",
                        FieldFindTemplate = "Уникальный\\s+номер\\s+комнаты",
                        FieldFormat = "",
                        ColumnIndex = 8,
                        Section = 0,
                    },//8
                    new ColumnDescription()
                    {
                        FieldName = "ACCOUNT_SERVICESID",
                        FieldFindTemplate = "Номер\\s+лицевого\\s+счета.+Единый лицевой счет",
                        FieldFormat = "",
                        ColumnIndex = 9,
                        Section = 0,
                    }, //9
                    new ColumnDescription()
                    {
                        FieldName = "$DEVICE_REMOTE",
                        FieldFindTemplate = "Наличие\\s+возможности\\s+дистанционного\\s+снятия\\s+показаний[$\\n]",
                        FieldFormat = "",
                        ColumnIndex = 10,
                        Section = 0,
                    }, //10
                    new ColumnDescription()
                    {
                        FieldName = "DEVICE_REMOTE",
                        FieldFindTemplate = "дистанционного\\s+снятия\\s+показаний\\s+ПУ.+указанием\\s+наименования\\s+установленной\\s+системы",
                        FieldFormat = "",
                        ColumnIndex = 11,
                        Section = 0,
                    },//11
                    new ColumnDescription()
                    {
                        FieldName = "DEVICE_MULTIRES",
                        FieldFindTemplate = "определяется\\s+с\\s+помощью\\s+нескольких\\s+приборов",
                        FieldFormat = "",
                        ColumnIndex = 12,
                        Section = 0,
                    },//12
                    new ColumnDescription()
                    {
                        FieldName = "DEVICE_MULTIRESPLACE",
                        FieldFindTemplate = "Место\\s+установки\\s+текущего\\s+ПУ",
                        FieldFormat = "",
                        ColumnIndex = 13,
                        Section = 0,
                    },//13
                    new ColumnDescription()
                    {
                        FieldName = "_Номер ПУ",
                        FieldFindTemplate = "Номер\\s+ПУ\\s+в\\s+ГИС\\s+ЖКХ,\\s+с\\s+которым\\s+требуется\\s+установить\\s+связь",
                        FieldFormat = "",
                        ColumnIndex = 14,
                        Section = 0,
                    }, //14
                    new ColumnDescription()
                    {
                        FieldName = "DEVICERES_RES",
                        FieldFindTemplate = "Вид\\s+коммунального\\s+ресурса",
                        FieldFormat = "",
                        ColumnIndex = 15,
                        Section = 0,
                    },//15
                    new ColumnDescription()
                    {
                        FieldName = "DEVICERES_RESNAMESYMBOL",
                        FieldFindTemplate = "Единица\\s+измерения",
                        FieldFormat = "",
                        ColumnIndex = 16,
                        Section = 0,
                    },//16
                    new ColumnDescription()
                    {
                        FieldName = "DEVICE_TARIFFTYPE",
                        FieldFindTemplate = "Вид\\s+ПУ\\s+по\\s+количеству\\s+тарифов",
                        FieldFormat = "",
                        ColumnIndex = 17,
                        Section = 0,
                    }, //17
                    new ColumnDescription()
                    {
                        FieldName = "DEVICERES_T1",
                        FieldFindTemplate = "Последнее\\s+полученное\\s+показание\\s+.*Т1",
                        FieldFormat = "",
                        ColumnIndex = 18,
                        Section = 0,
                    }, //18
                    new ColumnDescription()
                    {
                        FieldName = "DEVICERES_T2",
                        FieldFindTemplate = "Последнее\\s+полученное\\s+показание\\s+.*Т2",
                        FieldFormat = "",
                        ColumnIndex = 19,
                        Section = 0,
                    },//19
                    new ColumnDescription()
                    {
                        FieldName = "DEVICERES_T3",
                        FieldFindTemplate = "Последнее\\s+полученное\\s+показание\\s+.*Т3",
                        FieldFormat = "",
                        ColumnIndex = 20,
                        Section = 0,
                    },//20
                    new ColumnDescription()
                    {
                        FieldName = "DEVICE_COEF",
                        FieldFindTemplate = "Коэффициент трансформации",
                        FieldFormat = "",
                        ColumnIndex = 21,
                        Section = 0,
                    },//21
                    new ColumnDescription()
                    {
                        FieldName = "DEVICE_DATEINSTALL",
                        FieldFindTemplate = "Дата установки",
                        FieldFormat = "",
                        ColumnIndex = 22,
                        Section = 0,
                    },//22
                    new ColumnDescription()
                    {
                        FieldName = "DEVICE_DATESTART",
                        FieldFindTemplate = "Дата ввода в эксплуатацию",
                        FieldFormat = "",
                        ColumnIndex = 23,
                        Section = 0,
                    },//23
                     new ColumnDescription()
                    {
                        FieldName = "DEVICE_DATELASTCHECK",
                        FieldFindTemplate = "Дата последней поверки",
                        FieldFormat = "",
                        ColumnIndex = 24,
                        Section = 0,
                    },//24
                    new ColumnDescription()
                    {
                        FieldName = "DEVICE_DATESEAL",
                        FieldFindTemplate = "Дата опломбирования ПУ заводом-изготовителем",
                        FieldFormat = "",
                        ColumnIndex = 25,
                        Section = 0,
                    },//25
                    new ColumnDescription()
                    {
                        FieldName = "$DEVICE_CHECKINTERVAL",
                        FieldFindTemplate = "Межповерочный интервал",
                        FieldFormat = "",
                        ColumnIndex = 26,
                        Section = 0,
                    },//26
                    new ColumnDescription()
                    {
                        FieldName = "$DEVICE_TEMP",
                        FieldFindTemplate = "Наличие датчиков температуры",
                        FieldFormat = "",
                        ColumnIndex = 27,
                        Section = 0,
                    },//27
                     new ColumnDescription()
                    {
                        FieldName = "DEVICE_TEMP",
                        FieldFindTemplate = "DEVICE_TEMP",
                        FieldFormat = "",
                        ColumnIndex = 28,
                        Section = 0,
                    },//28
                      new ColumnDescription()
                    {
                        FieldName = "$DEVICE_PRESS",
                        FieldFindTemplate = "$DEVICE_PRESS",
                        FieldFormat = "",
                        ColumnIndex = 29,
                        Section = 0,
                    },//29
                       new ColumnDescription()
                    {
                        FieldName = "DEVICE_PRESS",
                        FieldFindTemplate = "DEVICE_PRESS",
                        FieldFormat = "",
                        ColumnIndex = 30,
                        Section = 0,
                    }, //30
                       new ColumnDescription()
                    {
                        FieldName = "DEVICE_VOLUMEAUTOCALC",
                        FieldFindTemplate = "Наличие технической возможности автоматического расчета потребляемого объема ресурс",
                        FieldFormat = "",
                        ColumnIndex = 31,
                        Section = 0,
                    },//31
                       new ColumnDescription()
                    {
                        FieldName = "DEVICE_NUMBERGISHCS",
                        FieldFindTemplate = "Номер прибора учета в ГИС ЖКХ[$\\n]",
                        FieldFormat = "",
                        ColumnIndex = 32,
                        Section = 0,
                    },//32
                    new ColumnDescription()
                    {
                        FieldName = "_Статус",
                        FieldFindTemplate = "Статус обработки",
                        FieldFormat = "",
                        ColumnIndex = 33,
                        Section = 0,
                    },//33
            };
        }
        #endregion
    }
}
