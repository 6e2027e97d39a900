/*
 * Converts a metering-device record between three forms: a database row, a device object received
 * from the remote system, and the request objects sent back to it. A row is loaded through the
 * base class and FillFromRow, which also reads the device's accounts, rooms and base resource rows
 * from companion tables. A remote device is loaded by the second constructor, which turns lookup
 * GUIDs into display names through Client.tempData. In the other direction, GetCreateData picks
 * one of four builders by DeviceType, and GetArchiveData builds an archive request. Equals and
 * IsDublicateRecord compare a local record with remote data. The builders check required fields in
 * a fixed order and throw an Exception at the first missing or unresolved value, usually naming
 * the device number.
 */
using GisGkhHtml;
using GisGkhHtml.Model.MeteringDevices;
using GisGkhHtml.Model.MeteringDevices.MeteringDeviceArchive;
using GisGkhHttp.Model.Accounts;
using GisGkhHttp.Model.Device;
using GisGkhHttp.Model.Device.Enums;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.Houses.Apartment;
using GisGkhHttp.Model.Nsi.Result;
using FenveVik.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
namespace GisGkhHttp.Data.Device
{
    /// <summary>
    /// Every string field holds display text, not a code. Later branches compare DeviceType,
    /// HouseType, Status and resource names against literal names, so any text change in the lookup
    /// data or the database changes which branch runs.
    /// </summary>
    public class DataDevice : DataBase, IEquatable<DataDevice>
    {
        #region Константы
        /// <summary>
        /// Used as the DEVICERES_TYPE filter value in FillFromRow. Only companion rows of this type
        /// become ResourceBlocks.
        /// </summary>
        private const string _BASEMETRICTYPE = "BASE";
        #endregion
        #region Свойства
        /// <summary>
        /// GetCreateData recognises four values: "Индивидуальный", "Общий (квартирный)",
        /// "Коллективный (общедомовой)" and "Комнатный". Any other non-empty value makes it throw.
        /// Several fields are filled only for the first and third of these.
        /// </summary>
        public string DeviceType { get; set; }
        /// <summary>
        /// Holds a house GUID, either the first house's HouseGuid from remote data or DEVICE_FIAS
        /// from the database. IsDublicateRecord matches remote devices on it; the create requests
        /// use dataHouse.Guid instead.
        /// </summary>
        public string HomeFias { get; set; }
        /// <summary>
        /// Matched exactly against remote apartment FlatNumber values when resolving the premises
        /// and when looking for duplicates.
        /// </summary>
        public string FlatNumber { get; set; }
        /// <summary>
        /// Both load paths leave this null rather than empty when there are no accounts. Equals
        /// counts null and a non-null list as different, so an empty list would break equality with
        /// a freshly loaded record.
        /// </summary>
        public List<string> AccountNumbers { get; set; }
        public string DeviceNumber { get; set; }
        public string DeviceBrand { get; set; }
        public string DeviceModelNumber { get; set; }
        /// <summary>
        /// The remote path keeps only the date part. A time of day becomes midnight of the same
        /// day, so Equals can compare with database values that carry no time.
        /// </summary>
        public DateTime? SealingDateTime { get; set; }
        public DateTime? InstallationDateTime { get; set; }
        public DateTime? OperationDateTime { get; set; }
        public string RemoteMeteringInfo { get; set; }
        public string PressureSensingElementInfo { get; set; }
        public string TemperatureSensingElementInfo { get; set; }
        public DateTime? LastCalibrationDateTime { get; set; }
        /// <summary>
        /// A number of years. The remote path gets it from a GUID lookup, the builders turn it back
        /// into a GUID, and it is added to LastCalibrationDateTime with AddYears.
        /// </summary>
        public int? CalibrationInterval { get; set; }
        /// <summary>
        /// Held as text. It passes through IsTrue both when loaded from a remote device and when
        /// written into the individual and collective create requests.
        /// </summary>
        public string ResourcesAmountIsDefinedByDevices { get; set; }
        /// <summary>
        /// Parsed with ToEnumValue by the individual and collective builders, and null becomes
        /// InstallationPlaces.NONE. FillFromRow replaces an empty value with "Не установлено"
        /// before that.
        /// </summary>
        public string InstallationPlace { get; set; }
        /// <summary>
        /// One entry per resource. Equals orders the entries by Resource, and the builders use the
        /// count and the single entry's readings to choose a tariff type.
        /// </summary>
        public List<DataDeviceResource> ResourceBlocks { get; set; }
        /// <summary>
        /// Used only by the "Комнатный" builder and by the room branch of IsDublicateRecord, which
        /// matches the whole set of room numbers.
        /// </summary>
        public List<string> RoomNumbers { get; set; }
        /// <summary>
        /// Only the constructor and FillFromRow set it. The individual and collective builders send
        /// it only when the device has exactly one resource, named "Электрическая энергия".
        /// </summary>
        public double? TransformationRatio { get; private set; }
        /// <summary>
        /// From the database this is never null: "Да" gives true and any other value gives false.
        /// From a remote device it can be null, and Equals then sees null and false as different.
        /// </summary>
        public bool? VolumeAutoCalc { get; set; }
        /// <summary>
        /// Set only for "Индивидуальный" devices, to "Многоквартирный" or "Жилой". The individual
        /// builder requires one of these two.
        /// </summary>
        public string HouseType { get; set; }
        /// <summary>
        /// GetArchiveData accepts the record only when this equals the text of
        /// DeviceStatus.ARCHIVE.
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// A reason name. GetArchiveData looks up its GUID by exact name in
        /// Client.tempData.DeviceArchivingReason.
        /// </summary>
        public string ArchivingReason { get; set; }
        #endregion
        #region Конструктор
        /// <summary>
        /// Конструктор <see cref="DataDevice"/>.
        /// </summary>
        /// <param name="pdh">Профайл сервис.</param>
        /// <param name="row">Строка базы данных.</param>
        public DataDevice(ProfileDataHelper pdh, DBSetExtension.DBRow row)
            : base(pdh, row)
        { }

        /// <summary>
        /// Builds the record from a device received from the remote system. DeviceType is resolved
        /// first because the house type and the type-specific fields further down depend on it.
        /// </summary>
        public DataDevice(ProfileDataHelper pdh, Model.Device.Device device)
            : base(pdh)
        {
            // Single throws when the device's type GUID is missing from the lookup list or appears
            // in it twice. device.DeviceType must not be null.
            DeviceType = Client.tempData.DeviceTypes.Where(p => p.Guid == device.DeviceType.Guid).Single().DeviceTypeName;
            // Only the first house is used. A device with no houses leaves HomeFias null.
            HomeFias = device.Houses.FirstOrDefault()?.Address.House.HouseGuid;
            // Only the first apartment is used. A device with no apartments leaves FlatNumber
            // null.
            FlatNumber = device.Apartments.FirstOrDefault()?.FlatNumber;
            if (DeviceType == "Индивидуальный")
            {
                // House type code "1" gives "Многоквартирный". Any other code gives "Жилой", and
                // so does a device with no houses, because the null-conditional then compares null
                // with "1".
                HouseType = device.Houses.FirstOrDefault()?.HouseType.Code == "1" ? "Многоквартирный" : "Жилой";
            }
            DeviceNumber = device.DeviceNumber;
            DeviceBrand = device.DeviceBrand;
            DeviceModelNumber = device.DeviceModelNumber;
            // Each date keeps only its day part, and a missing wrapper or raw value leaves the
            // field null.
            SealingDateTime = device.SealingDateTime?.RawDateTime?.Date;
            InstallationDateTime = device.InstallationDateTime?.RawDateTime?.Date;
            OperationDateTime = device.OperationDateTime?.RawDateTime?.Date;
            RemoteMeteringInfo = device.RemoteMeteringInfo;
            TemperatureSensingElementInfo = device.TemperatureSensingElementInfo;
            PressureSensingElementInfo = device.PressureSensingElementInfo;
            LastCalibrationDateTime = device.LastCalibrationDateTime?.RawDateTime?.Date;
            // Without an interval reference the field stays null, and the builders then send
            // neither the interval nor a planned calibration date.
            if (device.DeviceCalibrationInterval != null)
            {
                // Converts the interval GUID to its number of years. Single throws unless exactly
                // one lookup entry has that GUID.
                CalibrationInterval = Client.tempData.CalibrationIntervals.Where(p => p.Guid == device.DeviceCalibrationInterval.Guid).Single().CalibrationInterval;
            }
            // These three fields are filled only for the two types FillFromRow also reads them
            // for. For other types they stay null on both paths, so Equals still matches.
            if (DeviceType == "Индивидуальный" || DeviceType == "Коллективный (общедомовой)")
            {
                ResourcesAmountIsDefinedByDevices = IsTrue(device.ResourcesAmountIsDefinedByDevices);
                // device.InstallationPlace must not be null here. Its text form is what the
                // builders later parse back with ToEnumValue.
                InstallationPlace = device.InstallationPlace.GetText();
                TransformationRatio = device.TransformationRatio;
            }
            // An empty or missing account list leaves AccountNumbers null, the same as FillFromRow
            // does when there are no rows.
            if (device.Accounts != null && device.Accounts.Count() > 0)
            {
                AccountNumbers = device.Accounts.Select(p => p.AccountNumber).ToList();
            }
            // Same null-for-empty rule as the account numbers, so Equals treats both load paths
            // alike.
            if (device.RoomRefList != null && device.RoomRefList.Count() > 0)
            {
                RoomNumbers = device.RoomRefList.Select(p => p.RoomNumber).ToList();
            }
            // Status is stored as the enum's text so GetArchiveData can compare it with
            // DeviceStatus.ARCHIVE.GetText().
            Status = device.Status.GetText();
            ArchivingReason = device.ArchivingReason?.DeviceArchivingReason;
            // BaseMeteringList must not be null. Each entry becomes a DataDeviceResource that
            // shares this record's ProfileDataHelper.
            ResourceBlocks = device.BaseMeteringList.Select(p => new DataDeviceResource(ProfileDataHelper, p)).ToList();
            VolumeAutoCalc = device.VolumeAutoCalc;
        }
        #endregion
        #region Методы
        /// <summary>
        /// Заполнить поля из строки БД.
        /// </summary>
        /// <param name="row">Строка БД.</param>
        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            // DeviceType is read first because the house type and the type-specific columns below
            // are read only for some device types.
            DeviceType = GetDBValue<string>("DEVICE_TYPE");
            if (DeviceType == "Индивидуальный")
            {
                // For other device types HouseType stays null, which matches the remote
                // constructor's rule.
                HouseType = GetDBValue<string>("DEVICE_HOUSETYPE");
            }
            FlatNumber = GetDBValue<string>("DEVICE_APARTMENT");
            HomeFias = GetDBValue<string>("DEVICE_FIAS");
            DeviceNumber = GetDBValue<string>("DEVICE_SERIALNUMBER");
            DeviceBrand = GetDBValue<string>("DEVICE_MARK");
            DeviceModelNumber = GetDBValue<string>("DEVICE_MODEL");
            SealingDateTime = GetDBValue<System.Nullable<System.DateTime>>("DEVICE_DATESEAL");
            InstallationDateTime = GetDBValue<System.Nullable<System.DateTime>>("DEVICE_DATEINSTALL");
            OperationDateTime = GetDBValue<System.Nullable<System.DateTime>>("DEVICE_DATESTART");
            RemoteMeteringInfo = GetDBValue<string>("DEVICE_REMOTE");
            // Sensor columns are read only for collective and individual devices. For the other
            // types these fields stay null.
            if (DeviceType == "Коллективный (общедомовой)" || DeviceType == "Индивидуальный")
            {
                TemperatureSensingElementInfo = GetDBValue<string>("DEVICE_TEMP");
                PressureSensingElementInfo = GetDBValue<string>("DEVICE_PRESS");
            }
            LastCalibrationDateTime = GetDBValue<System.Nullable<System.DateTime>>("DEVICE_DATELASTCHECK");
            CalibrationInterval = GetDBValue<System.Nullable<int>>("DEVICE_CHECKINTERVAL");
            if (DeviceType == "Индивидуальный" || DeviceType == "Коллективный (общедомовой)")
            {
                ResourcesAmountIsDefinedByDevices = GetDBValue<string>("DEVICE_MULTIRES");
                InstallationPlace = GetDBValue<string>("DEVICE_MULTIRESPLACE");
                // An empty place becomes "Не установлено", so for these two types the builders
                // never take the null branch and always parse a text value.
                if (String.IsNullOrEmpty(InstallationPlace))
                {
                    InstallationPlace = "Не установлено";
                }
                // The database value is read straight into the private-set property.
                TransformationRatio = GetDBValue<double?>("DEVICE_COEF");
            }
            // Account numbers come from a companion table keyed by this row's DEVICE_ID. Zero rows
            // leave AccountNumbers null instead of empty.
            var accounts = ProfileDataHelper.Client.Set.GetRows("DEVICEACCOUNT", "DEVICE_ID", GetDBValue<object>("DEVICE_ID"));
            if (accounts.Count > 0)
            {
                // Convert.ToString is applied to each value, so every number is kept as text in
                // table order. Equals later sorts them.
                AccountNumbers = accounts.Select(p => Convert.ToString(p["DEVICEACCOUNT_NUMBER"])).ToList();
            }
            // Room numbers come from their own companion table by the same key, with the same
            // null-for-none rule.
            var rooms = ProfileDataHelper.Client.Set.GetRows("DEVICEROOM", "DEVICE_ID", GetDBValue<object>("DEVICE_ID"));
            if (rooms.Count > 0)
            {
                RoomNumbers = rooms.Select(p => Convert.ToString(p["DEVICEROOM_NUMBER"])).ToList();
            }
            // Resource rows are filtered both by DEVICE_ID and by DEVICERES_TYPE equal to
            // _BASEMETRICTYPE. No matching rows gives an empty list, not null.
            ResourceBlocks = ProfileDataHelper.Client.Set.GetRows("DEVICERES", "DEVICE_ID", GetDBValue<object>("DEVICE_ID"), "DEVICERES_TYPE", _BASEMETRICTYPE).Select(p => new DataDeviceResource(ProfileDataHelper, p)).ToList();
            ArchivingReason = GetDBValue<string>("DEVICE_ANNULMENTREASON");
            Status = GetDBValue<string>("DEVICE_STATUS");
            // Only the exact text "Да" gives true. Null, an empty value or any other text gives
            // false.
            VolumeAutoCalc = GetDBValue<string>("DEVICE_VOLUMEAUTOCALC") == "Да" ? true : false;
        }

        /// <summary>
        /// Returns false at the first differing field. Scalars are compared with ==, so nullable
        /// values are equal only when both are null or both hold the same value. For example,
        /// TransformationRatio 1.0 and null differ. Account, room and resource lists are sorted
        /// before comparison, so order does not matter but duplicates do.
        /// </summary>
        public bool Equals(DataDevice other)
        {
            if (DeviceType != other.DeviceType) return false;
            if (HomeFias != other.HomeFias) return false;
            if (FlatNumber != other.FlatNumber) return false;
            if (HouseType != other.HouseType) return false;
            if (DeviceNumber != other.DeviceNumber) return false;
            if (DeviceBrand != other.DeviceBrand) return false;
            if (DeviceModelNumber != other.DeviceModelNumber) return false;
            // Nullable DateTime comparison includes the time part. Equality therefore relies on
            // both load paths storing dates without a time of day.
            if (SealingDateTime != other.SealingDateTime) return false;
            if (InstallationDateTime != other.InstallationDateTime) return false;
            if (OperationDateTime != other.OperationDateTime) return false;
            if (RemoteMeteringInfo != other.RemoteMeteringInfo) return false;
            if (TemperatureSensingElementInfo != other.TemperatureSensingElementInfo) return false;
            if (PressureSensingElementInfo != other.PressureSensingElementInfo) return false;
            if (LastCalibrationDateTime != other.LastCalibrationDateTime) return false;
            if (CalibrationInterval != other.CalibrationInterval) return false;
            if (ResourcesAmountIsDefinedByDevices != other.ResourcesAmountIsDefinedByDevices) return false;
            if (InstallationPlace != other.InstallationPlace) return false;
            // Exact floating-point equality. A ratio that went through a different conversion on
            // one side can differ in its last bits.
            if (TransformationRatio != other.TransformationRatio) return false;
            if (AccountNumbers != null && other.AccountNumbers != null)
            {
                // Both lists are sorted first, so ["B","A"] equals ["A","B"]. ["A","A","B"] does
                // not equal ["A","B"], because SequenceEqual also compares lengths.
                if (!AccountNumbers.OrderBy(p => p).SequenceEqual(other.AccountNumbers.OrderBy(p => p))) return false;
            }
            else if (AccountNumbers != null || other.AccountNumbers != null) return false;
            if (RoomNumbers != null && other.RoomNumbers != null)
            {
                // Same order-insensitive rule as the account numbers.
                if (!RoomNumbers.OrderBy(p => p).SequenceEqual(other.RoomNumbers.OrderBy(p => p))) return false;
            }
            else if (RoomNumbers != null || other.RoomNumbers != null) return false;
            // Resource blocks are ordered by Resource name, then paired with SequenceEqual, which
            // uses DataDeviceResource's own equality. Two blocks with the same Resource keep their
            // original relative order.
            if (!ResourceBlocks.OrderBy(p => p.Resource).SequenceEqual(other.ResourceBlocks.OrderBy(p => p.Resource))) return false;
            if (Status != other.Status) return false;
            if (ArchivingReason != other.ArchivingReason) return false;
            if (VolumeAutoCalc != other.VolumeAutoCalc) return false;
            return true;
        }
        /// <summary>
        /// Picks the builder by DeviceType. Every builder returns a DeviceData wrapping a new
        /// device, or throws at its first failed check.
        /// </summary>
        internal DeviceData GetCreateData(HouseInfo dataHouse)
        {
            // A null or empty type gets its own message before the switch, so the user can tell it
            // apart from an unrecognised value.
            if (String.IsNullOrEmpty(DeviceType))
            {
                throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не заполнено обязательное поле \"Тип прибора учета\".");
            }
            switch (DeviceType)
            {
                case "Индивидуальный":
                    return GetCreateDataIpu(dataHouse);
                case "Общий (квартирный)":
                    return GetCreateDataIpuFlat(dataHouse);
                case "Коллективный (общедомовой)":
                    return GetCreateDataOpu(dataHouse);
                case "Комнатный":
                    return GetCreateDataIpuRoom(dataHouse);
                default:
                    throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не распознано обязательное поле \"Тип прибора учета\".");
            }
        }
        /// <summary>
        /// Получить обьект WCF для отправки запроса на создание ИПУ.
        /// </summary>
        /// <param name="dataHouse">Данные о найденном доме в ГИС ЖКХ.</param>
        /// <returns>Обьект WCF.</returns>
        private DeviceData GetCreateDataIpu(HouseInfo dataHouse)
        {
            // The device is filled section by section, and each required check throws at once.
            // Only the first problem is reported, and the remote calls made before it have already
            // happened.
            Model.Device.Device device = new Model.Device.Device();

            #region Сериийный номер
            if (!String.IsNullOrEmpty(DeviceNumber))
            {
                device.DeviceNumber = DeviceNumber;
            }
            else
            {
                // The device number itself is what is missing, so this message cannot name the
                // device.
                throw new Exception($"Прибор учета - не заполнено обязательное поле - \"Заводской (серийный) номер прибора учета\".");
            }
            #endregion
            #region Марка
            if (!String.IsNullOrEmpty(DeviceBrand))
            {
                device.DeviceBrand = DeviceBrand;
            }
            else
            {
                throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не заполнено обязательное поле \"Марка прибора учета\"");
            }
            #endregion
            #region Модель
            if (!String.IsNullOrEmpty(DeviceModelNumber))
            {
                device.DeviceModelNumber = DeviceModelNumber;
            }
            else
            {
                throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не заполнено обязательное поле \"Модель прибора учета\"");
            }
            #endregion
            #region Тип
            // The type GUID is found by name in the lookup list. Single throws if the name is
            // absent or occurs twice.
            device.DeviceType = new Model.Device.DeviceType
            {
                Guid = Client.tempData.DeviceTypes.Where(p => p.DeviceTypeName == "Индивидуальный").Single().Guid,
            };
            #endregion
            #region Дом
            // The house reference always comes from dataHouse, the house already found remotely,
            // not from HomeFias.
            device.HouseGuids = new string[1];
            device.HouseGuids[0] = dataHouse.Guid;
            #endregion
            #region Помещение
            // For a "Жилой" house the apartment stays null. The account section then searches by
            // house and never uses it.
            ApartmentInfo apartment = null;
            if (!String.IsNullOrEmpty(HouseType))
            {
                if (HouseType == "Многоквартирный")
                {//Многоквартирный
                    // The apartment list is fetched before FlatNumber is checked, so a missing
                    // flat number still costs this remote call.
                    ApartmentSearchResult apartments = Service.GetApartmentList(dataHouse.Guid, 100); //запрос на получение списка квартир/помещений дома
                    if (!String.IsNullOrEmpty(FlatNumber))
                    {
                        // A match needs both the flat number and one of two premise types.
                        // SingleOrDefault throws if two premises match.
                        ApartmentInfo foundApartment = apartments.Items.Where(p => p.FlatNumber == FlatNumber && (p.ResidentialPremiseType.PremiseType == "Общежитие" || p.ResidentialPremiseType.PremiseType == "Отдельная квартира")).SingleOrDefault(); // если указан номер квартиры и тип "Многоквартирный"
                        if (foundApartment == null)
                        {
                            throw new Exception($"Прибор учета №\"{DeviceNumber}\" - в многоквартирном доме с ФИАС \"{HomeFias}\" не найдено помещение с номером \"{FlatNumber}\" и типом \"Общежите\" или \"Отдельная квартира\".");
                        }
                        device.ApartmentGuid = foundApartment.Guid;
                        apartment = foundApartment;
                    }
                    else
                    {
                        throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не заполнено обязательное поле \"Номер помещения\".");
                    }
                }
                else if (HouseType != "Жилой")
                {
                    throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не распознано обязательное поле \"Тип дома\", допустимые значения \"Жилой\", \"Многоквартирный\".");
                }
            }
            else
            {
                throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не заполнено обязательное поле \"Тип дома\".");
            }
            #endregion
            #region Лицевые счета
            // At least one account is required for an individual device, whatever the house type.
            if (AccountNumbers != null && AccountNumbers.Count() != 0)
            {//Присутствуют лицевые счета
                if (HouseType == "Многоквартирный")
                {
                    // For an apartment building, accounts are looked up by the apartment found
                    // above. That lookup is always set on this path because a missing apartment
                    // already threw.
                    AccountReferenceRequest requestParam = GenerateAccountRequest(apartmentGuid: apartment.Guid);
                    AccountReferenceByApartment[] accounts = Service.GetAccountReferences(requestParam).Items;
                    // Without any remote accounts the specific numbers cannot be matched, so this
                    // case fails with its own message first.
                    if (accounts == null || accounts.Count() == 0)
                    {
                        throw new Exception($"Прибор учета №\"{DeviceNumber}\" - в ГИС ЖКХ не найдены лицевой счета для помещения \"{apartment.FlatNumber}\".");
                    }
                    List<Model.Device.Account> accountsList = new List<Model.Device.Account>();
                    // Each requested number must appear exactly once among the remote accounts.
                    // The result keeps the order of AccountNumbers, and a number listed twice is
                    // added twice.
                    foreach (var accountNumber in AccountNumbers)
                    {
                        AccountReferenceByApartment foundedAccount = accounts.Where(p => p.AccountNumber == accountNumber).SingleOrDefault();
                        if (foundedAccount == null)
                        {
                            throw new Exception($"Прибор учета №\"{DeviceNumber}\" - в ГИС ЖКХ не найден лицевой счет с номером \"{accountNumber}\".");
                        }
                        Model.Device.Account newAccount = new Model.Device.Account
                        {
                            AccountNumber = foundedAccount.AccountNumber,
                            Guid = foundedAccount.Guid,
                        };
                        accountsList.Add(newAccount);
                    }
                    device.Accounts = accountsList.ToArray();
                }
                else if (HouseType == "Жилой")
                {
                    // For a "Жилой" house there is no apartment, so the account search is scoped
                    // to the house GUID.
                    AccountReferenceRequest requestParam = GenerateAccountRequest(houseGuid: dataHouse.Guid);
                    AccountReferenceByApartment[] accounts = Service.GetAccountReferences(requestParam).Items;
                    if (accounts == null || accounts.Count() == 0)
                    {
                        throw new Exception($"Прибор учета №\"{DeviceNumber}\" - в ГИС ЖКХ не найдены лицевой счета для дома с ФИАС \"{HomeFias}\".");
                    }
                    List<Model.Device.Account> accountsList = new List<Model.Device.Account>();
                    foreach (var accountNumber in AccountNumbers)
                    {
                        AccountReferenceByApartment foundedAccount = accounts.Where(p => p.AccountNumber == accountNumber).SingleOrDefault();
                        if (foundedAccount == null)
                        {
                            throw new Exception($"Прибор учета №\"{DeviceNumber}\" - в ГИС ЖКХ не найден лицевой счет с номером \"{accountNumber}\".");
                        }
                        Model.Device.Account newAccount = new Model.Device.Account
                        {
                            AccountNumber = foundedAccount.AccountNumber,
                            Guid = foundedAccount.Guid,
                        };
                        accountsList.Add(newAccount);
                    }
                    device.Accounts = accountsList.ToArray();
                }
            }
            else
            {
                throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не заполнены лицевые счета.");
            }
            #endregion
            #region Дата опломбировки
            // Sealing and installation dates are optional. A missing value leaves the request
            // field null.
            device.SealingDateTime = SealingDateTime.HasValue ? new InfoDateTime
            {
                RawDateTime = new RawDateTime
                {
                    Date = SealingDateTime.Value,
                },
            } : null;
            #endregion
            #region Дата установки
            device.InstallationDateTime = InstallationDateTime.HasValue ? new InfoDateTime
            {
                RawDateTime = new RawDateTime
                {
                    Date = InstallationDateTime.Value,
                },
            } : null;
            #endregion
            #region Дата ввода в эксплуатацию
            // The date of entry into operation is required, unlike the sealing and installation
            // dates.
            if (OperationDateTime.HasValue)
            {
                device.OperationDateTime = new InfoDateTime
                {
                    RawDateTime = new RawDateTime
                    {
                        Date = OperationDateTime.Value,
                    },
                };
            }
            else
            {
                throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не заполнено обязательное поле \"Дата ввода в эксплуатацию\".");
            }
            #endregion
            #region Дата последней поверки
            // Optional. If it is null, the planned calibration date below is also left null.
            device.LastCalibrationDateTime = LastCalibrationDateTime.HasValue ? new InfoDateTime
            {
                RawDateTime = new RawDateTime
                {
                    Date = LastCalibrationDateTime.Value,
                },
            } : null;
            #endregion
            #region Межповерочный интервал
            // The number of years is turned back into its GUID. Single throws if the number is not
            // in the lookup list or appears more than once.
            device.DeviceCalibrationInterval = CalibrationInterval.HasValue ? new DeviceCalibrationInterval
            {
                Guid = Client.tempData.CalibrationIntervals.Where(p => p.CalibrationInterval == CalibrationInterval).Single().Guid,
            } : null;
            #endregion
            #region Очередная поверка
            // The planned date is the last calibration plus the interval in whole years, for
            // example a six-year interval lands on the same calendar day six years later. AddYears
            // moves 29 February to 28 February when the target year is not a leap year.
            device.CalibrationPlanDateTime = CalibrationInterval.HasValue && LastCalibrationDateTime.HasValue ? new InfoDateTime
            {
                RawDateTime = new RawDateTime
                {
                    Date = LastCalibrationDateTime.Value.AddYears((int)CalibrationInterval.Value),
                },
            } : null;
            #endregion
            #region Удаленное считывание
            // Remote reading counts as possible exactly when descriptive text exists. Without text
            // the flag is false and no info is sent.
            if (!String.IsNullOrEmpty(RemoteMeteringInfo))
            {
                device.IsRemoteMeteringPossible = true;
                device.RemoteMeteringInfo = RemoteMeteringInfo;
            }
            else
            {
                device.IsRemoteMeteringPossible = false;
            }
            #endregion
            #region Определение объемов КУ
            // Converted from the stored text with IsTrue.
            device.ResourcesAmountIsDefinedByDevices = IsTrue(ResourcesAmountIsDefinedByDevices);
            #endregion
            #region Место установки
            // Non-null text must be accepted by ToEnumValue for InstallationPlaces. Only null maps
            // to NONE.
            if (InstallationPlace != null)
            {
                device.InstallationPlace = InstallationPlace.ToEnumValue<InstallationPlaces>();
            }
            else
            {
                device.InstallationPlace = InstallationPlaces.NONE;
            }
            #endregion
            #region Базовое показание для ресурса
            // At least one resource block is required for the request to be built.
            if (ResourceBlocks != null && ResourceBlocks.Count() > 0)
            {
                #region Блоки ресурсов
                // A two-pass build: each DataDeviceResource first produces a metering entry. The
                // resource list is read from those first-pass entries before the second pass
                // replaces BaseMeteringList, so the two lists stay paired by position.
                device.BaseMeteringList = ResourceBlocks.Select(p => p.GetCreateData()).ToArray(); //создания блоков показаний для ресурсов
                device.MunicipalResources = device.BaseMeteringList.Select(p => p.MunicipalResourceAndOkeiLink.MunicipalResource).ToArray(); //перечисление ресурсов ЖКУ
                // Each entry is passed to its own GetCreateData, and the results replace the
                // first-pass list.
                device.BaseMeteringList = device.BaseMeteringList.Select(p => p.GetCreateData(p)).ToArray();
                // A tariff type and transformation ratio are set only for exactly one resource
                // named "Электрическая энергия". With several resources, or one other resource,
                // neither is sent and no error is raised.
                if (ResourceBlocks.Count() == 1)
                {//Доступно указание только одного ЖКУ - "Эл. энергия"
                    var deviceTariffTypes = Client.tempData.MeteringDeviceTariffTypes;
                    var resBlock = ResourceBlocks.Single();
                    if (resBlock.Resource == "Электрическая энергия")
                    {
                        device.TransformationRatio = TransformationRatio;
                        // T1 alone gives "Однотарифный", T1 and T2 give "Двухтарифный", and all
                        // three give "Трехтарифный". Any gap, such as T1 and T3 without T2 or a
                        // missing T1, reaches the throw below.
                        if (resBlock.Metering1.HasValue && !resBlock.Metering2.HasValue && !resBlock.Metering3.HasValue)
                        {
                            device.DeviceTariffType = new DeviceTariffType
                            {
                                Guid = deviceTariffTypes.Where(p => p.DeviceTariffType == "Однотарифный").Single().Guid,
                            };
                        }
                        else if (resBlock.Metering1.HasValue && resBlock.Metering2.HasValue && !resBlock.Metering3.HasValue)
                        {
                            device.DeviceTariffType = new DeviceTariffType
                            {
                                Guid = deviceTariffTypes.Where(p => p.DeviceTariffType == "Двухтарифный").Single().Guid,
                            };
                        }
                        else if (resBlock.Metering1.HasValue && resBlock.Metering2.HasValue && resBlock.Metering3.HasValue)
                        {
                            device.DeviceTariffType = new DeviceTariffType
                            {
                                Guid = deviceTariffTypes.Where(p => p.DeviceTariffType == "Трехтарифный").Single().Guid,
                            };
                        }
                        else
                        {
                            throw new Exception($"Неверно заполнены поля \"Базовое показание T1\",\"Базовое показание T2\", \"Базовое показание T3\". Допустимо следующее заполнение T1 , T1 И T2 , T1 И T2 И T3");
                        }
                    }
                }
                #endregion
            }
            else
            {
                throw new Exception($"Не заполнены блоки с коммунальными ресурсами.");
            }
            #endregion
            #region Обязателен межповерочный интерваль
            // Always sent as true, whether or not an interval was given.
            device.MandatoryCalibration = true;
            #endregion
            #region Признак квартиры
            // Copied as it is, so a null from the remote path stays null in the request.
            device.VolumeAutoCalc = VolumeAutoCalc;
            #endregion
            return new DeviceData() { Device = device };
        }
        /// <summary>
        /// Получить обьект WCF для отправки запроса на создание ИПУ.
        /// </summary>
        /// <param name="dataHouse">Данные о найденном доме в ГИС ЖКХ.</param>
        /// <returns>Обьект WCF.</returns>
        private DeviceData GetCreateDataIpuFlat(HouseInfo dataHouse)
        {
            // The shared-flat builder follows the individual one, with these differences: there is
            // no house-type check, the premise must be of type "Квартира коммунального заселения",
            // and accounts are searched by the apartment and its rooms. InstallationPlace,
            // ResourcesAmountIsDefinedByDevices and TransformationRatio are not sent.
            Model.Device.Device device = new Model.Device.Device();

            #region Сериийный номер
            if (!String.IsNullOrEmpty(DeviceNumber))
            {
                device.DeviceNumber = DeviceNumber;
            }
            else
            {
                throw new Exception($"Прибор учета - не заполнено обязательное поле - \"Заводской (серийный) номер прибора учета\".");
            }
            #endregion
            #region Марка
            if (!String.IsNullOrEmpty(DeviceBrand))
            {
                device.DeviceBrand = DeviceBrand;
            }
            else
            {
                throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не заполнено обязательное поле \"Марка прибора учета\"");
            }
            #endregion
            #region Модель
            if (!String.IsNullOrEmpty(DeviceModelNumber))
            {
                device.DeviceModelNumber = DeviceModelNumber;
            }
            else
            {
                throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не заполнено обязательное поле \"Модель прибора учета\"");
            }
            #endregion
            #region Тип
            device.DeviceType = new Model.Device.DeviceType
            {
                Guid = Client.tempData.DeviceTypes.Where(p => p.DeviceTypeName == "Общий (квартирный)").Single().Guid,
            };
            #endregion
            #region Дом
            device.HouseGuids = new string[1];
            device.HouseGuids[0] = dataHouse.Guid;
            #endregion
            #region Помещение
            ApartmentInfo apartment = null;
            // The apartment list is fetched before FlatNumber is checked, and whatever the house
            // type is.
            ApartmentSearchResult apartments = Service.GetApartmentList(dataHouse.Guid, 100); //запрос на получение списка квартир/помещений дома
            if (!String.IsNullOrEmpty(FlatNumber))
            {
                // Only premises of this single type match. SingleOrDefault throws if two premises
                // share the flat number and type.
                ApartmentInfo foundApartment = apartments.Items.Where(p => p.FlatNumber == FlatNumber && p.ResidentialPremiseType.PremiseType == "Квартира коммунального заселения").SingleOrDefault();
                if (foundApartment == null)
                {
                    throw new Exception($"Прибор учета №\"{DeviceNumber}\" - в многоквартирном доме с ФИАС \"{HomeFias}\" не найдено помещение с номером \"{FlatNumber}\" и типом \"Квартира коммунального заселения\".");
                }
                // This builder fills the ApartmentGuids array with one element, not the single
                // ApartmentGuid used by the individual builder.
                device.ApartmentGuids = new string[] { foundApartment.Guid };
                apartment = foundApartment;
            }
            else
            {
                throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не заполнено обязательное поле \"Номер помещения\".");
            }
            #endregion
            #region Лицевые счета
            if (AccountNumbers != null && AccountNumbers.Count() != 0)
            {//Присутствуют лицевые счета
                // The apartment's rooms are fetched so their GUIDs can be sent with the apartment
                // GUID in the account search.
                RoomSelectResult selectRoom = Service.GetRoomSelectList(apartment.Guid, 100);
                // If the room query result itself is null, rooms becomes null and the account
                // request carries only the apartment GUID.
                string[] rooms = selectRoom?.Items.Select(p => p.Guid).ToArray();
                AccountReferenceRequest requestParam = GenerateAccountRequest(apartmentGuid: apartment.Guid, roomGuids: rooms); //ассоциированные с квартирой лицевые счета
                AccountReferenceByApartment[] accounts = Service.GetAccountReferences(requestParam).Items;
                // An empty or missing account response fails before individual numbers are
                // matched.
                if (accounts == null || accounts.Count() == 0)
                {
                    throw new Exception($"Прибор учета №\"{DeviceNumber}\" - в ГИС ЖКХ не найдены лицевой счета для помещения \"{apartment.FlatNumber}\".");
                }
                List<Model.Device.Account> accountsList = new List<Model.Device.Account>();
                // Each listed number must match exactly one remote account. The request keeps the
                // order of AccountNumbers.
                foreach (var accountNumber in AccountNumbers)
                {
                    AccountReferenceByApartment foundedAccount = accounts.Where(p => p.AccountNumber == accountNumber).SingleOrDefault();
                    if (foundedAccount == null)
                    {
                        throw new Exception($"Прибор учета №\"{DeviceNumber}\" - в ГИС ЖКХ не найден лицевой счет с номером \"{accountNumber}\".");
                    }
                    Model.Device.Account newAccount = new Model.Device.Account
                    {
                        AccountNumber = foundedAccount.AccountNumber,
                        Guid = foundedAccount.Guid,
                    };
                    accountsList.Add(newAccount);
                }
                device.Accounts = accountsList.ToArray();
            }
            else
            {
                throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не заполнены лицевые счета.");
            }
            #endregion
            #region Дата опломбировки
            device.SealingDateTime = SealingDateTime.HasValue ? new InfoDateTime
            {
                RawDateTime = new RawDateTime
                {
                    Date = SealingDateTime.Value,
                },
            } : null;
            #endregion
            #region Дата установки
            device.InstallationDateTime = InstallationDateTime.HasValue ? new InfoDateTime
            {
                RawDateTime = new RawDateTime
                {
                    Date = InstallationDateTime.Value,
                },
            } : null;
            #endregion
            #region Дата ввода в эксплуатацию
            if (OperationDateTime.HasValue)
            {
                device.OperationDateTime = new InfoDateTime
                {
                    RawDateTime = new RawDateTime
                    {
                        Date = OperationDateTime.Value,
                    },
                };
            }
            else
            {
                throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не заполнено обязательное поле \"Дата ввода в эксплуатацию\".");
            }
            #endregion
            #region Дата последней поверки
            device.LastCalibrationDateTime = LastCalibrationDateTime.HasValue ? new InfoDateTime
            {
                RawDateTime = new RawDateTime
                {
                    Date = LastCalibrationDateTime.Value,
                },
            } : null;
            #endregion
            #region Межповерочный интервал
            device.DeviceCalibrationInterval = CalibrationInterval.HasValue ? new DeviceCalibrationInterval
            {
                Guid = Client.tempData.CalibrationIntervals.Where(p => p.CalibrationInterval == CalibrationInterval).Single().Guid,
            } : null;
            #endregion
            #region Очередная поверка
            device.CalibrationPlanDateTime = CalibrationInterval.HasValue && LastCalibrationDateTime.HasValue ? new InfoDateTime
            {
                RawDateTime = new RawDateTime
                {
                    Date = LastCalibrationDateTime.Value.AddYears((int)CalibrationInterval.Value),
                },
            } : null;
            #endregion
            #region Удаленное считывание
            if (!String.IsNullOrEmpty(RemoteMeteringInfo))
            {
                device.IsRemoteMeteringPossible = true;
                device.RemoteMeteringInfo = RemoteMeteringInfo;
            }
            else
            {
                device.IsRemoteMeteringPossible = false;
            }
            #endregion
            #region Базовое показание для ресурса
            if (ResourceBlocks != null && ResourceBlocks.Count() > 0)
            {
                #region Блоки ресурсов
                device.BaseMeteringList = ResourceBlocks.Select(p => p.GetCreateData()).ToArray(); //создания блоков показаний для ресурсов
                device.MunicipalResources = device.BaseMeteringList.Select(p => p.MunicipalResourceAndOkeiLink.MunicipalResource).ToArray(); //перечисление ресурсов ЖКУ
                device.BaseMeteringList = device.BaseMeteringList.Select(p => p.GetCreateData(p)).ToArray();
                // The tariff rules are the same as in the individual builder, but no
                // TransformationRatio is sent here.
                if (ResourceBlocks.Count() == 1)
                {//Доступно указание только одного ЖКУ - "Эл. энергия"
                    var deviceTariffTypes = Client.tempData.MeteringDeviceTariffTypes;
                    var resBlock = ResourceBlocks.Single();
                    if (resBlock.Resource == "Электрическая энергия")
                    {
                        // T1 alone, T1 and T2, or all three select one, two or three tariffs. Any
                        // other combination throws.
                        if (resBlock.Metering1.HasValue && !resBlock.Metering2.HasValue && !resBlock.Metering3.HasValue)
                        {
                            device.DeviceTariffType = new DeviceTariffType
                            {
                                Guid = deviceTariffTypes.Where(p => p.DeviceTariffType == "Однотарифный").Single().Guid,
                            };
                        }
                        else if (resBlock.Metering1.HasValue && resBlock.Metering2.HasValue && !resBlock.Metering3.HasValue)
                        {
                            device.DeviceTariffType = new DeviceTariffType
                            {
                                Guid = deviceTariffTypes.Where(p => p.DeviceTariffType == "Двухтарифный").Single().Guid,
                            };
                        }
                        else if (resBlock.Metering1.HasValue && resBlock.Metering2.HasValue && resBlock.Metering3.HasValue)
                        {
                            device.DeviceTariffType = new DeviceTariffType
                            {
                                Guid = deviceTariffTypes.Where(p => p.DeviceTariffType == "Трехтарифный").Single().Guid,
                            };
                        }
                        else
                        {
                            throw new Exception($"Неверно заполнены поля \"Базовое показание T1\",\"Базовое показание T2\", \"Базовое показание T3\". Допустимо следующее заполнение T1 , T1 И T2 , T1 И T2 И T3");
                        }
                    }
                }
                #endregion
            }
            else
            {
                throw new Exception($"Не заполнены блоки с коммунальными ресурсами.");
            }
            #endregion
            #region Обязателен межповерочный интерваль
            device.MandatoryCalibration = true;
            #endregion
            #region Признак квартиры
            device.VolumeAutoCalc = VolumeAutoCalc;
            #endregion
            return new DeviceData() { Device = device };
        }
        /// <summary>
        /// Получить обьект WCF для отправки запроса на создание ИПУ тип комнатная.
        /// </summary>
        /// <param name="dataHouse">Данные о найденном доме в ГИС ЖКХ.</param>
        /// <returns>Обьект WCF.</returns>
        private DeviceData GetCreateDataIpuRoom(HouseInfo dataHouse)
        {
            // The room builder adds stricter rules on top of the shared-flat builder: at least one
            // room, with each room number found in the apartment, exactly one account searched by
            // room GUIDs, and exactly one resource, which must be "Электрическая энергия".
            Model.Device.Device device = new Model.Device.Device();

            #region Сериийный номер
            if (!String.IsNullOrEmpty(DeviceNumber))
            {
                device.DeviceNumber = DeviceNumber;
            }
            else
            {
                throw new Exception($"Прибор учета - не заполнено обязательное поле - \"Заводской (серийный) номер прибора учета\".");
            }
            #endregion
            #region Марка
            if (!String.IsNullOrEmpty(DeviceBrand))
            {
                device.DeviceBrand = DeviceBrand;
            }
            else
            {
                throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не заполнено обязательное поле \"Марка прибора учета\"");
            }
            #endregion
            #region Модель
            if (!String.IsNullOrEmpty(DeviceModelNumber))
            {
                device.DeviceModelNumber = DeviceModelNumber;
            }
            else
            {
                throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не заполнено обязательное поле \"Модель прибора учета\"");
            }
            #endregion
            #region Тип
            device.DeviceType = new Model.Device.DeviceType
            {
                Guid = Client.tempData.DeviceTypes.Where(p => p.DeviceTypeName == "Комнатный").Single().Guid,
            };
            #endregion
            #region Дом
            device.HouseGuids = new string[1];
            device.HouseGuids[0] = dataHouse.Guid;
            #endregion
            #region Помещение
            ApartmentInfo apartment = null;
            // The apartment list is fetched before the flat number check, as in the shared-flat
            // builder.
            ApartmentSearchResult apartments = Service.GetApartmentList(dataHouse.Guid, 100); //запрос на получение списка квартир/помещений дома
            if (!String.IsNullOrEmpty(FlatNumber))
            {
                // Room devices use the same premise type as shared-flat devices.
                ApartmentInfo foundApartment = apartments.Items.Where(p => p.FlatNumber == FlatNumber && p.ResidentialPremiseType.PremiseType == "Квартира коммунального заселения").SingleOrDefault();
                if (foundApartment == null)
                {
                    throw new Exception($"Прибор учета №\"{DeviceNumber}\" - в многоквартирном доме с ФИАС \"{HomeFias}\" не найдено помещение с номером \"{FlatNumber}\" и типом \"Квартира коммунального заселения\".");
                }
                device.ApartmentGuids = new string[] { foundApartment.Guid };
                apartment = foundApartment;
            }
            else
            {
                throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не заполнено обязательное поле \"Номер помещения\".");
            }
            #region Комната
            // Filled from the rooms resolved below and reused as the only filter of the account
            // search.
            string[] roomGuids = null;
            if (RoomNumbers != null && RoomNumbers.Count() > 0)
            {
                // One remote call lists the apartment's rooms, and every requested room number is
                // resolved against this one result.
                var rooms = Service.GetRoomSelectList(apartment.Guid, 100)?.Items; //запрос на получение списка комнат для помещения
                // A null query result or a null item list means no rooms can be matched.
                if (rooms == null)
                {
                    throw new Exception($"Прибор учета №\"{DeviceNumber}\" - для помещения \"{apartment.FlatNumber}\" не найдено комнат.");
                }
                List<string> roomGuidsList = new List<string>();
                foreach (var roomNumber in RoomNumbers)
                {
                    // Each number must match exactly one room. SingleOrDefault throws if the
                    // remote list has the number twice.
                    var foundedRoom = rooms.Where(p => p.RoomNumber == roomNumber).SingleOrDefault();
                    if (foundedRoom == null)
                    {
                        throw new Exception($"Прибор учета №\"{DeviceNumber}\" - в не найдена комната с номеромы \"{roomNumber}\".");
                    }
                    // GUIDs keep the order of RoomNumbers, and a repeated number adds its GUID
                    // twice.
                    roomGuidsList.Add(foundedRoom.Guid);
                }
                device.RoomGuids = roomGuidsList.ToArray();
                // A separate array holds the same GUIDs for the account request below.
                roomGuids = roomGuidsList.ToArray();
            }
            else
            {
                throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не заполнены комнаты.");
            }
            #endregion
            #endregion
            #region Лицевые счета
            if (AccountNumbers != null && AccountNumbers.Count() != 0)
            {//Присутствуют лицевые счета
                // More than one account is rejected before any account call is made.
                if (AccountNumbers.Count() > 1)
                {
                    throw new Exception($"Прибор учета №\"{DeviceNumber}\" - для прибора учета типа \"Комнатный\" доступен толко один лицевой счет.");
                }
                // Only room GUIDs are sent, with no house or apartment, so the search covers just
                // the resolved rooms.
                AccountReferenceRequest requestParam = GenerateAccountRequest(roomGuids: roomGuids); //ассоциированные с комнатами лицевые счета
                AccountReferenceByApartment[] accounts = Service.GetAccountReferences(requestParam).Items;
                // AccountNumbers.Single cannot throw here because the count was just checked to be
                // one. SingleOrDefault throws if the response holds that number twice.
                var account = accounts.Where(p => p.AccountNumber == AccountNumbers.Single()).SingleOrDefault();
                if (account == null)
                {
                    throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не надйен лицевой счет с указанным номером для найденных комнат.");
                }
                // The request carries a one-element account array.
                List<Model.Device.Account> accountsList = new List<Model.Device.Account>();
                Model.Device.Account newAccount = new Model.Device.Account
                {
                    AccountNumber = account.AccountNumber,
                    Guid = account.Guid,
                };
                accountsList.Add(newAccount);
                device.Accounts = accountsList.ToArray();
            }
            else
            {
                throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не заполнены лицевые счета.");
            }
            #endregion
            #region Дата опломбировки
            device.SealingDateTime = SealingDateTime.HasValue ? new InfoDateTime
            {
                RawDateTime = new RawDateTime
                {
                    Date = SealingDateTime.Value,
                },
            } : null;
            #endregion
            #region Дата установки
            device.InstallationDateTime = InstallationDateTime.HasValue ? new InfoDateTime
            {
                RawDateTime = new RawDateTime
                {
                    Date = InstallationDateTime.Value,
                },
            } : null;
            #endregion
            #region Дата ввода в эксплуатацию
            if (OperationDateTime.HasValue)
            {
                device.OperationDateTime = new InfoDateTime
                {
                    RawDateTime = new RawDateTime
                    {
                        Date = OperationDateTime.Value,
                    },
                };
            }
            else
            {
                throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не заполнено обязательное поле \"Дата ввода в эксплуатацию\".");
            }
            #endregion
            #region Дата последней поверки
            device.LastCalibrationDateTime = LastCalibrationDateTime.HasValue ? new InfoDateTime
            {
                RawDateTime = new RawDateTime
                {
                    Date = LastCalibrationDateTime.Value,
                },
            } : null;
            #endregion
            #region Межповерочный интервал
            device.DeviceCalibrationInterval = CalibrationInterval.HasValue ? new DeviceCalibrationInterval
            {
                Guid = Client.tempData.CalibrationIntervals.Where(p => p.CalibrationInterval == CalibrationInterval).Single().Guid,
            } : null;
            #endregion
            #region Очередная поверка
            device.CalibrationPlanDateTime = CalibrationInterval.HasValue && LastCalibrationDateTime.HasValue ? new InfoDateTime
            {
                RawDateTime = new RawDateTime
                {
                    Date = LastCalibrationDateTime.Value.AddYears((int)CalibrationInterval.Value),
                },
            } : null;
            #endregion
            #region Удаленное считывание
            if (!String.IsNullOrEmpty(RemoteMeteringInfo))
            {
                device.IsRemoteMeteringPossible = true;
                device.RemoteMeteringInfo = RemoteMeteringInfo;
            }
            else
            {
                device.IsRemoteMeteringPossible = false;
            }
            #endregion
            #region Базовое показание для ресурса
            if (ResourceBlocks != null && ResourceBlocks.Count() > 0)
            {
                // Only exactly one resource is accepted. Two or more reach the throw below, and
                // none reaches the outer throw.
                if (ResourceBlocks.Count() == 1)
                {
                    #region Блоки ресурсов
                    // Same two-pass build as the other builders. It runs only after the count
                    // check, so the request is never filled with an unaccepted set.
                    device.BaseMeteringList = ResourceBlocks.Select(p => p.GetCreateData()).ToArray(); //создания блоков показаний для ресурсов
                    device.MunicipalResources = device.BaseMeteringList.Select(p => p.MunicipalResourceAndOkeiLink.MunicipalResource).ToArray(); //перечисление ресурсов ЖКУ
                    device.BaseMeteringList = device.BaseMeteringList.Select(p => p.GetCreateData(p)).ToArray();

                    // Unlike the other builders, a single non-electricity resource is rejected
                    // here instead of being sent without a tariff type.
                    var deviceTariffTypes = Client.tempData.MeteringDeviceTariffTypes;
                    var resBlock = ResourceBlocks.Single();
                    if (resBlock.Resource == "Электрическая энергия")
                    {
                        if (resBlock.Metering1.HasValue && !resBlock.Metering2.HasValue && !resBlock.Metering3.HasValue)
                        {
                            device.DeviceTariffType = new DeviceTariffType
                            {
                                Guid = deviceTariffTypes.Where(p => p.DeviceTariffType == "Однотарифный").Single().Guid,
                            };
                        }
                        else if (resBlock.Metering1.HasValue && resBlock.Metering2.HasValue && !resBlock.Metering3.HasValue)
                        {
                            device.DeviceTariffType = new DeviceTariffType
                            {
                                Guid = deviceTariffTypes.Where(p => p.DeviceTariffType == "Двухтарифный").Single().Guid,
                            };
                        }
                        else if (resBlock.Metering1.HasValue && resBlock.Metering2.HasValue && resBlock.Metering3.HasValue)
                        {
                            device.DeviceTariffType = new DeviceTariffType
                            {
                                Guid = deviceTariffTypes.Where(p => p.DeviceTariffType == "Трехтарифный").Single().Guid,
                            };
                        }
                        else
                        {
                            throw new Exception($"Неверно заполнены поля \"Базовое показание T1\",\"Базовое показание T2\", \"Базовое показание T3\". Допустимо следующее заполнение T1 , T1 И T2 , T1 И T2 И T3");
                        }
                    }
                    else
                    {
                        throw new Exception($"Прибор учета №\"{DeviceNumber}\" -  допускается только один коммунальный ресурс, тип которого должен быть \"Электрическая энергия\"");
                    }
                    #endregion
                }
                else
                {
                    throw new Exception($"Прибор учета №\"{DeviceNumber}\" -  допускается только один коммунальный ресурс.");
                }
            }
            else
            {
                throw new Exception($"Не заполнены блоки с коммунальными ресурсами.");
            }
            #endregion
            #region Обязателен межповерочный интерваль
            device.MandatoryCalibration = true;
            #endregion
            #region Признак квартиры
            device.VolumeAutoCalc = VolumeAutoCalc;
            #endregion
            return new DeviceData() { Device = device };
        }
        /// <summary>
        /// Получить обьект WCF для отправки запроса на создание ОПУ.
        /// </summary>
        /// <param name="dataHouse">Данные о найденном доме в ГИС ЖКХ.</param>
        /// <returns>Обьект WCF.</returns>
        private DeviceData GetCreateDataOpu(HouseInfo dataHouse)
        {
            // The collective builder sends no apartment, rooms or accounts, only the house.
            // Otherwise it matches the individual builder, plus the temperature and pressure
            // sensor sections.
            Model.Device.Device device = new Model.Device.Device();

            #region Сериийный номер
            if (!String.IsNullOrEmpty(DeviceNumber))
            {
                device.DeviceNumber = DeviceNumber;
            }
            else
            {
                throw new Exception($"Прибор учета - не заполнено обязательное поле - \"Заводской (серийный) номер прибора учета\".");
            }
            #endregion
            #region Марка
            if (!String.IsNullOrEmpty(DeviceBrand))
            {
                device.DeviceBrand = DeviceBrand;
            }
            else
            {
                throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не заполнено обязательное поле \"Марка прибора учета\"");
            }
            #endregion
            #region Модель
            if (!String.IsNullOrEmpty(DeviceModelNumber))
            {
                device.DeviceModelNumber = DeviceModelNumber;
            }
            else
            {
                throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не заполнено обязательное поле \"Модель прибора учета\"");
            }
            #endregion
            #region Тип
            device.DeviceType = new Model.Device.DeviceType
            {
                Guid = Client.tempData.DeviceTypes.Where(p => p.DeviceTypeName == "Коллективный (общедомовой)").Single().Guid,
            };
            #endregion
            #region Дом
            // The house reference comes from dataHouse. HomeFias is not sent.
            device.HouseGuids = new string[1];
            device.HouseGuids[0] = dataHouse.Guid;
            #endregion
            #region Дата опломбировки
            device.SealingDateTime = SealingDateTime.HasValue ? new InfoDateTime
            {
                RawDateTime = new RawDateTime
                {
                    Date = SealingDateTime.Value,
                },
            } : null;
            #endregion
            #region Дата установки
            device.InstallationDateTime = InstallationDateTime.HasValue ? new InfoDateTime
            {
                RawDateTime = new RawDateTime
                {
                    Date = InstallationDateTime.Value,
                },
            } : null;
            #endregion
            #region Дата ввода в эксплуатацию
            if (OperationDateTime.HasValue)
            {
                device.OperationDateTime = new InfoDateTime
                {
                    RawDateTime = new RawDateTime
                    {
                        Date = OperationDateTime.Value,
                    },
                };
            }
            else
            {
                throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не заполнено обязательное поле \"Дата ввода в эксплуатацию\".");
            }
            #endregion
            #region Дата последней поверки
            device.LastCalibrationDateTime = LastCalibrationDateTime.HasValue ? new InfoDateTime
            {
                RawDateTime = new RawDateTime
                {
                    Date = LastCalibrationDateTime.Value,
                },
            } : null;
            #endregion
            #region Межповерочный интервал
            device.DeviceCalibrationInterval = CalibrationInterval.HasValue ? new DeviceCalibrationInterval
            {
                Guid = Client.tempData.CalibrationIntervals.Where(p => p.CalibrationInterval == CalibrationInterval).Single().Guid,
            } : null;
            #endregion
            #region Очередная поверка
            device.CalibrationPlanDateTime = CalibrationInterval.HasValue && LastCalibrationDateTime.HasValue ? new InfoDateTime
            {
                RawDateTime = new RawDateTime
                {
                    Date = LastCalibrationDateTime.Value.AddYears((int)CalibrationInterval.Value),
                },
            } : null;
            #endregion
            #region Наличие датчика температуры
            // The sensor flag is true exactly when descriptive text exists. Without text no info
            // is sent.
            if (!String.IsNullOrEmpty(TemperatureSensingElementInfo))
            {
                device.HasTemperatureSensingElement = true;
                device.TemperatureSensingElementInfo = TemperatureSensingElementInfo;
            }
            else
            {
                device.HasTemperatureSensingElement = false;
            }
            #endregion
            #region Наличие датчика атмосферного давления
            // Same rule as the temperature sensor, applied to the pressure sensor text.
            if (!String.IsNullOrEmpty(PressureSensingElementInfo))
            {
                device.HasPressureSensingElement = true;
                device.PressureSensingElementInfo = PressureSensingElementInfo;
            }
            else
            {
                device.HasPressureSensingElement = false;
            }
            #endregion
            #region Удаленное считывание
            if (!String.IsNullOrEmpty(RemoteMeteringInfo))
            {
                device.IsRemoteMeteringPossible = true;
                device.RemoteMeteringInfo = RemoteMeteringInfo;
            }
            else
            {
                device.IsRemoteMeteringPossible = false;
            }
            #endregion
            #region Определение объемов КУ
            // Converted with IsTrue, as in the individual builder.
            device.ResourcesAmountIsDefinedByDevices = IsTrue(ResourcesAmountIsDefinedByDevices);
            #endregion
            #region Место установки
            // FillFromRow gives this field a non-empty value for collective devices. Only a null
            // from other sources maps to NONE.
            if (InstallationPlace != null)
            {
                device.InstallationPlace = InstallationPlace.ToEnumValue<InstallationPlaces>();
            }
            else
            {
                device.InstallationPlace = InstallationPlaces.NONE;
            }
            #endregion
            #region Базовое показание для ресурса
            // The resource and tariff rules match the individual builder, including the ratio for
            // a single electricity resource.
            if (ResourceBlocks != null && ResourceBlocks.Count() > 0)
            {
                #region Блоки ресурсов
                device.BaseMeteringList = ResourceBlocks.Select(p => p.GetCreateData()).ToArray(); //создания блоков показаний для ресурсов
                device.MunicipalResources = device.BaseMeteringList.Select(p => p.MunicipalResourceAndOkeiLink.MunicipalResource).ToArray(); //перечисление ресурсов ЖКУ
                device.BaseMeteringList = device.BaseMeteringList.Select(p => p.GetCreateData(p)).ToArray();
                if (ResourceBlocks.Count() == 1)
                {//Доступно указание только одного ЖКУ - "Эл. энергия"
                    var deviceTariffTypes = Client.tempData.MeteringDeviceTariffTypes;
                    var resBlock = ResourceBlocks.Single();
                    if (resBlock.Resource == "Электрическая энергия")
                    {
                        // The ratio is sent only here, inside the single-electricity case. A
                        // device with other resources never sends it.
                        device.TransformationRatio = TransformationRatio;
                        if (resBlock.Metering1.HasValue && !resBlock.Metering2.HasValue && !resBlock.Metering3.HasValue)
                        {
                            device.DeviceTariffType = new DeviceTariffType
                            {
                                Guid = deviceTariffTypes.Where(p => p.DeviceTariffType == "Однотарифный").Single().Guid,
                            };
                        }
                        else if (resBlock.Metering1.HasValue && resBlock.Metering2.HasValue && !resBlock.Metering3.HasValue)
                        {
                            device.DeviceTariffType = new DeviceTariffType
                            {
                                Guid = deviceTariffTypes.Where(p => p.DeviceTariffType == "Двухтарифный").Single().Guid,
                            };
                        }
                        else if (resBlock.Metering1.HasValue && resBlock.Metering2.HasValue && resBlock.Metering3.HasValue)
                        {
                            device.DeviceTariffType = new DeviceTariffType
                            {
                                Guid = deviceTariffTypes.Where(p => p.DeviceTariffType == "Трехтарифный").Single().Guid,
                            };
                        }
                        else
                        {
                            throw new Exception($"Неверно заполнены поля \"Базовое показание T1\",\"Базовое показание T2\", \"Базовое показание T3\". Допустимо следующее заполнение T1 , T1 И T2 , T1 И T2 И T3");
                        }
                    }
                }
                #endregion
            }
            else
            {
                throw new Exception($"Не заполнены блоки с коммунальными ресурсами.");
            }
            #endregion
            #region Обязателен межповерочный интерваль
            device.MandatoryCalibration = true;
            #endregion
            #region Признак квартиры
            device.VolumeAutoCalc = VolumeAutoCalc;
            #endregion
            return new DeviceData() { Device = device };
        }
        /// <summary>
        /// Сгенерировать параметры для запроса на получение списка лицевых счетов.
        /// </summary>
        private AccountReferenceRequest GenerateAccountRequest(string houseGuid = null, string apartmentGuid = null, string[] roomGuids = null)
        {
            // Builds the account search filter. Each caller passes one or two of the three filters
            // and leaves the rest null, while the management type, account type and billing-centre
            // flag are the same for every call.
            return new AccountReferenceRequest
            {
                AccountManagementType = "RUNNING",
                AccountType = "MANAGEMENT",
                ApartmentGuid = apartmentGuid,
                RoomGuids = roomGuids,
                HouseGuid = houseGuid,
                WithAccountsByBillngCenter = true,
            };
        }
        /// <summary>
        /// Проверка на дубликат записи.
        /// </summary>
        /// <param name="devices"><see cref="MeteringDeviceInfo"/> загруженные из гис жкх.</param>
        /// <param name="dataDevice">Запись <see cref="DataDevice"/> для проверки.</param>
        /// <param name="deviceInfo">Найденная запись в гис жкх.</param>
        /// <returns>Результат проверки.</returns>
        internal static bool IsDublicateRecord(MeteringDeviceInfo[] devices, DataDevice dataDevice, out MeteringDeviceInfo deviceInfo)
        {
            // Narrows the remote devices step by step: same device number, then same first-house
            // GUID, then a type-specific match on flat, rooms and resources. It returns true once
            // some candidate shares at least one resource. deviceInfo stays null unless the match
            // is exact.
            deviceInfo = null;
            // Device numbers are compared with string ==, so the match is exact and
            // case-sensitive.
            if (devices.Any(p => p.DeviceNumber == dataDevice.DeviceNumber))
            {
                var gisDevices = devices.Where(p => p.DeviceNumber == dataDevice.DeviceNumber).ToList();
                // Every remote device with a matching number must have at least one house, because
                // First throws on an empty list.
                if (gisDevices.Any(p => p.Houses.First().Address.House.HouseGuid == dataDevice.HomeFias))
                {
                    var gisDevicesHome = gisDevices.Where(p => p.Houses.First().Address.House.HouseGuid == dataDevice.HomeFias).ToList();
                    // An individual device in a "Жилой" house, or one whose flat or resources do
                    // not match, skips every branch below and ends at the final return false of
                    // this block.
                    if (dataDevice.DeviceType == "Индивидуальный")
                    {//ИПУ
                        if (dataDevice.HouseType == "Многоквартирный")
                        {
                            // The null-conditional chain compares a device without apartments as
                            // null. It therefore matches a local record whose FlatNumber is also
                            // null.
                            if (gisDevicesHome.Any(p => p.Apartments?.FirstOrDefault()?.FlatNumber == dataDevice?.FlatNumber))
                            {
                                var gisDevicesApartmentHome = gisDevicesHome.Where(p => p.Apartments?.FirstOrDefault()?.FlatNumber == dataDevice?.FlatNumber).ToList();
                                // One shared resource is enough to count as a duplicate. For
                                // example, local resources A and B against a remote device with
                                // only A give an intersection of one, so the method returns true.
                                if (gisDevicesApartmentHome.Any(p => p.MunicipalResources.Select(o => o.MunicipalResourceName).Intersect(dataDevice.ResourceBlocks.Select(u => u.Resource)).Count() > 0))
                                {//Найдена запись с такой же комбинацией ресурсов, становим
                                    // deviceInfo is set only when the sorted resource names match
                                    // exactly, so A and B against A alone leaves it null.
                                    // SingleOrDefault throws if two candidates have the same full
                                    // set.
                                    deviceInfo = gisDevicesApartmentHome.Where(p => p.MunicipalResources.Select(o => o.MunicipalResourceName).OrderBy(o => o).SequenceEqual(dataDevice.ResourceBlocks.Select(u => u.Resource).OrderBy(o => o))).SingleOrDefault();
                                    return true;
                                }
                            }
                        }
                    }
                    else if (dataDevice.DeviceType == "Коллективный (общедомовой)")
                    {//ОПУ             
                        // For collective devices no flat check is done. House and resource overlap
                        // decide the result.
                        if (gisDevicesHome.Any(p => p.MunicipalResources.Select(o => o.MunicipalResourceName).Intersect(dataDevice.ResourceBlocks.Select(u => u.Resource)).Count() > 0))
                        {//Найдена запись с такой же комбинацией ресурсов, становим
                            // As in the individual-device branch, this comparison ignores the order
                            // of resources; deviceInfo is set only on an exact match of the whole
                            // resource set, so the method can still return true with deviceInfo null.
                            deviceInfo = gisDevicesHome.Where(p => p.MunicipalResources.Select(o => o.MunicipalResourceName).OrderBy(o => o).SequenceEqual(dataDevice.ResourceBlocks.Select(u => u.Resource).OrderBy(o => o))).SingleOrDefault();
                            return true;
                        }
                        else
                        {//Не совпадают ресурсы - создаем
                            // No remote device in this house shares a resource, so the caller may
                            // create a new one.
                            return false;
                        }
                    }
                    else if (dataDevice.DeviceType == "Общий (квартирный)")
                    {//Квартирный
                        // Here Apartments.First is called without a null guard, so every remote
                        // device in this house must list at least one apartment.
                        if (gisDevicesHome.Any(p => p.Apartments.First().FlatNumber == dataDevice.FlatNumber))
                        {
                            var gisDevicesApartmentHome = gisDevicesHome.Where(p => p.Apartments.First().FlatNumber == dataDevice.FlatNumber).ToList(); // выборка всех ипу по помещениям с prefix
                            // The shared-flat branch uses the same overlap-then-exact rule for
                            // resources as the other branches.
                            if (gisDevicesApartmentHome.Any(p => p.MunicipalResources.Select(o => o.MunicipalResourceName).Intersect(dataDevice.ResourceBlocks.Select(u => u.Resource)).Count() > 0))
                            {//Найдена запись с такой же комбинацией ресурсов, становим
                                // The comparison ignores the order of resources, as in the
                                // individual-device branch.
                                deviceInfo = gisDevicesApartmentHome.Where(p => p.MunicipalResources.Select(o => o.MunicipalResourceName).OrderBy(o => o).SequenceEqual(dataDevice.ResourceBlocks.Select(u => u.Resource).OrderBy(o => o))).SingleOrDefault();
                                return true;
                            }
                            else
                            {//Не совпадают ресурсы - создаем
                                // The flat exists remotely but no device there shares a resource.
                                return false;
                            }
                        }
                        else
                        {//Нет такой квартиры в базе гис жкх - создаем
                            // No remote device with this number is tied to this flat.
                            return false;
                        }
                    }
                    else if (dataDevice.DeviceType == "Комнатный")
                    {//Комнатный
                        // Same flat match as the shared-flat branch, with the same need for at
                        // least one apartment per remote device.
                        if (gisDevicesHome.Any(p => p.Apartments.First().FlatNumber == dataDevice.FlatNumber))
                        {
                            var gisDevicesApartmentHome = gisDevicesHome.Where(p => p.Apartments.First().FlatNumber == dataDevice.FlatNumber).ToList(); // выборка всех ипу по помещениям с prefix
                            // Rooms must match as a whole sorted set: rooms 1 and 2 match 2 and 1,
                            // but not 1 alone. RoomNumbers must not be null, because OrderBy would
                            // throw.
                            if (gisDevicesApartmentHome.Any(p => p.Rooms.Select(u => u.RoomNumber).OrderBy(o => o).SequenceEqual(dataDevice.RoomNumbers.OrderBy(o => o))))
                            {
                                var gisDevicesApartmentHomeRooms = gisDevicesApartmentHome.Where(p => p.Rooms.Select(u => u.RoomNumber).OrderBy(o => o).SequenceEqual(dataDevice.RoomNumbers.OrderBy(o => o))).ToList(); // выборка всех ипу по помещениям с prefix
                                // Among devices on exactly these rooms, a shared resource is
                                // enough to report a duplicate.
                                if (gisDevicesApartmentHomeRooms.Any(p => p.MunicipalResources.Select(o => o.MunicipalResourceName).Intersect(dataDevice.ResourceBlocks.Select(u => u.Resource)).Count() > 0))
                                {
                                    // The resource comparison ignores the order, as in the
                                    // shared-flat branch.
                                    deviceInfo = gisDevicesApartmentHomeRooms.Where(p => p.MunicipalResources.Select(o => o.MunicipalResourceName).OrderBy(o => o).SequenceEqual(dataDevice.ResourceBlocks.Select(u => u.Resource).OrderBy(o => o))).SingleOrDefault();
                                    return true;
                                }
                                else
                                {
                                    // Same rooms, but no shared resource.
                                    return false;
                                }
                            }
                            else
                            {
                                // No remote device covers exactly the same set of rooms.
                                return false;
                            }
                        }
                        else
                        {
                            // No remote device with this number is tied to this flat.
                            return false;
                        }
                    }
                    // Reached by individual devices that did not match and by any unrecognised
                    // DeviceType.
                    return false;
                }
                else
                {
                    // A device with this number exists remotely, but in a different house.
                    return false;
                }
            }
            // No remote device has this number.
            return false;
        }
        /// <summary>
        /// Получить обьект WCF для отправки запроса на архивацию.
        /// </summary>
        /// <returns>Обьект WCF.</returns>
        internal DeviceArchive GetArchiveData(Model.Device.Device currentDeviceInfo)
        {
            #region Статус ПУ
            // Only a record whose Status text equals the text of DeviceStatus.ARCHIVE can be
            // archived. Any other status throws before any request object is created.
            if (Status != DeviceStatus.ARCHIVE.GetText())
            {
                throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не соответствует требуемому статусу.");
            }
            #endregion
            #region Причина архивации
            // A reason name is required before the lookup. An empty name would never match.
            if (String.IsNullOrEmpty(ArchivingReason))
            {
                throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не заполнено обязательное поле \"Причина архивации\".");
            }
            #endregion
            DeviceArchive request = new DeviceArchive();
            request.ArchiveReason = new ArchiveReason ();
            #region Причина архивации
            // The reason is matched by exact name. No match throws below, and SingleOrDefault
            // throws if two entries share the name.
            var foundedArchiveReasonGuid = Client.tempData.DeviceArchivingReason.Where(p=>p.DeviceArchivingReason == ArchivingReason).SingleOrDefault();
            if (foundedArchiveReasonGuid == null)
            {
                throw new Exception($"Прибор учета №\"{DeviceNumber}\" - не найдена причина архивации с наименованием \"{ArchivingReason}\".");
            }
            // Only the reason's GUID goes into the request, not its name.
            request.ArchiveReason.Guid = foundedArchiveReasonGuid.Guid;
            #endregion
            #region ПУ
            // The device reference is copied from currentDeviceInfo, the device as currently held
            // remotely, not from this record. That includes its GUID, root GUID and last update
            // time.
            request.DeviceRef = new DeviceRef()
            {
                Guid = currentDeviceInfo.Guid,
                RootGuid = currentDeviceInfo.RootGuid,
                LastUpdateUnixTime = currentDeviceInfo.LastUpdateUnixTime,
            };
            #endregion

            return request;
        }
        #endregion
    }
}
