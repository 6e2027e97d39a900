/*
 * Builds add and edit requests for a metering device from a database row. Names and numbers in
 * that row are resolved to the identifiers of reference entries, houses, apartments, rooms and
 * accounts, taken from the profile client's cached data or fetched through Service. FillFromRow
 * runs first: it resolves device type, house, apartment, calibration interval and tariff type, and
 * throws ArgumentException when a required entry is missing. InputAdditionalData then fills rooms,
 * accounts and base readings from child rows, and it relies on House, and for rooms on Apartment,
 * already being set. GetExistingMeteringDeviceInfo looks for the same device among cached devices.
 * GetCreateData or GetUpdateData then build a request whose concrete class depends on the device
 * type name and, for individual devices, on the house type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DBSetExtension;
using GisGkhHtml.Model.MeteringDevices;
using GisGkhHtml.Model.MeteringDevices.MeteringDeviceAdd;
using GisGkhHttp.Model.Accounts;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.Houses.Apartment;
using GisGkhHttp.Model.Houses.Rooms;
using GisGkhHttp.Model.Nsi.Result;

using DeviceType = GisGkhHttp.Model.Nsi.Result.DeviceType;

namespace GisGkhHttp.Data.MeteringDevices
{
    /// <summary>
    /// Объект счетчика с доп. информацией
    /// </summary>
    class DataMeteringDevice : DataBase
    {
        /// <summary>
        /// Тип устройства
        /// </summary>
        public DeviceType DeviceType { get; set; }
        /// <summary>
        /// Тип дома
        /// </summary>
        public string HouseType { get; set; }
        /// <summary>
        /// Дом
        /// </summary>
        public HouseInfo House { get; set; }
        /// <summary>
        /// Квартира
        /// </summary>
        public ApartmentInfo Apartment { get; set; }
        /// <summary>
        /// Серийный номер
        /// </summary>
        public string DeviceNumber { get; set; }
        /// <summary>
        /// Марка прибора
        /// </summary>
        public string DeviceBrand { get; set; }
        /// <summary>
        /// Номер модели прибора
        /// </summary>
        public string DeviceModelNumber { get; set; }
        /// <summary>
        /// Дата, до которой действительны пломбы / информация о пломбах
        /// </summary>
        public DateTime? SealingDate { get; set; }
        /// <summary>
        /// Дата проведения фактической установки ПУ
        /// </summary>
        public DateTime? InstallationDate { get; set; }
        /// <summary>
        /// Дата ввода в эксплуатацию прибора
        /// </summary>
        public DateTime? OperationDate { get; set; }
        /// <summary>
        /// Информация о наличии/отсутствии возможности дистанционного снятия показаний
        /// </summary>
        public string RemoteMeteringInfo { get; set; }
        /// <summary>
        /// Дата, на которую наступит срок калибровки, в случае когда has_calibration = true
        /// </summary>
        public DateTime? LastCalibrationDate { get; set; }
        /// <summary>
        /// Интервал между калибровками
        /// </summary>
        public CalibirationInterval CalibrationInterval { get; set; }
        /// <summary>
        /// Дата, до которой прибор должен быть поверен/откалиброван
        /// </summary>
        public DateTime? NextCalibrationDate { get; set; }
        /// <summary>
        /// Режим распределения объёмом КУ по ЛС/комнатам
        /// </summary>
        public bool IsDefinedByDevices { get; set; }
        /// <summary>
        /// Место установки прибора
        /// </summary>
        public string InstallationPlace { get; set; }
        /// <summary>
        /// Информация о погрешности измерения температуры, в случае если установлен датчик температуры
        /// </summary>
        public string TemperatureSensingElementInfo { get; set; }
        /// <summary>
        /// Информация о погрешности измерения давления, в случае если установлен датчик давления
        /// </summary>
        public string PressureSensingElementInfo { get; set; }
        /// <summary>
        /// Коэффициент трансформации
        /// </summary>
        public double? TransformationRatio { get; set; }
        /// <summary>
        /// Комнаты
        /// Guid / Номер помещения
        /// </summary>
        public Dictionary<string, string> Rooms { get; set; } = new Dictionary<string, string>();
        /// <summary>
        /// Лицевые счета
        /// Guid / Номер лицевого счета
        /// </summary>
        public Dictionary<string, string> DeviceAccounts { get; set; } = new Dictionary<string, string>();
        /// <summary>
        /// Tariff type entry found by exact name in FillFromRow. It stays null when no entry
        /// matches, and both request builders then send a tariff object with null Code and Guid.
        /// </summary>
        public TariffTypes DeviceTariffType { get; set; }
        /// <summary>
        /// Привязанные показания
        /// </summary>
        public List<DataBaseMeterReading> BaseMeterings { get; set; } = new List<DataBaseMeterReading>();

        /// <summary>
        /// Passes the helper and row to DataBase, then stores the helper in ProfileDataHelper.
        /// FillFromRow and the other methods use it to reach the client's cached reference data.
        /// </summary>
        public DataMeteringDevice(ProfileDataHelper pdh, DBRow row)
            : base(pdh, row)
        {
            ProfileDataHelper = pdh;
        }

        /// <summary>
        /// Reads each column through GetDBValue by name; the row parameter itself is not read here.
        /// The required lookups (device type, house, and apartment when a number is given) throw
        /// ArgumentException naming the missing value. Calibration interval and tariff type simply
        /// stay null when nothing matches.
        /// </summary>
        public override void FillFromRow(DBRow row)
        {
            string deviceTypeName = GetDBValue<string>("DEVICE_TYPE");
            // Match is exact string equality on the type name. The names tested in the switch
            // statements below must equal these reference names, or every builder throws.
            DeviceType = ProfileDataHelper.Client.tempData.DeviceTypes.FirstOrDefault(deviceType => deviceType.DeviceTypeName == deviceTypeName);
            if (DeviceType == null)
            {
                throw new ArgumentException($@"Вид прибора учета '{deviceTypeName}' не найден в системе.");
            }
            HouseType = GetDBValue<string>("DEVICE_HOUSETYPE");
            // The DEVICE_FIAS value is both the search key and the expected
            // Address.House.HouseGuid. Only a house whose address guid equals that value is taken,
            // even if the search returns others.
            string houseFias = GetDBValue<string>("DEVICE_FIAS");
            House = Service.GetHouseList(new List<string> { houseFias }, 100).FirstOrDefault(h => h.Address.House.HouseGuid == houseFias);
            if (House == null)
            {
                throw new ArgumentException($@"Дом с ФИАС {houseFias} не найден в системе.");
            }
            // A null apartment column leaves Apartment null. The collective and residential-house
            // branches of the builders and of GetExistingMeteringDeviceInfo never read it, while
            // the apartment-based branches do.
            string apartmentNumber = GetDBValue<string>("DEVICE_APARTMENT");
            if (apartmentNumber != null)
            {
                // Apartments are fetched by the house's own Guid, not by its FIAS value, and
                // matched by exact flat number string. A number that is given but absent from the
                // list is an error.
                Apartment = ProfileDataHelper.Client.tempData.GetHouseApartments(House.Guid).FirstOrDefault(apartment => apartment.FlatNumber == apartmentNumber);
                if (Apartment == null)
                {
                    throw new ArgumentException($@"Помещение с номером {apartmentNumber} не найдено в доме с ФИАС {houseFias}.");
                }
            }
            // Brand, model and serial number are copied as read. DeviceNumber is also a key in
            // GetExistingMeteringDeviceInfo, so its exact text decides whether a cached device
            // matches.
            DeviceBrand = GetDBValue<string>("DEVICE_MARK");
            DeviceModelNumber = GetDBValue<string>("DEVICE_MODEL");
            DeviceNumber = GetDBValue<string>("DEVICE_SERIALNUMBER");
            // Each date column is read as nullable. A null date later becomes a null stamp or is
            // not set at all, depending on the builder.
            SealingDate = GetDBValue<DateTime?>("DEVICE_DATESEAL");
            InstallationDate = GetDBValue<DateTime?>("DEVICE_DATEINSTALL");
            OperationDate = GetDBValue<DateTime?>("DEVICE_DATESTART");
            RemoteMeteringInfo = GetDBValue<string>("DEVICE_REMOTE");
            LastCalibrationDate = GetDBValue<DateTime?>("DEVICE_DATELASTCHECK");
            // The interval column holds a number matched against CalibrationInterval of the cached
            // intervals. An unmatched number leaves CalibrationInterval null without an error, and
            // the requests then carry an interval object with a null Guid.
            long? calibrationInterval = GetDBValue<long?>("DEVICE_CHECKINTERVAL");
            if (calibrationInterval != null)
            {
                CalibrationInterval = ProfileDataHelper.Client.tempData.CalibrationIntervals.FirstOrDefault(interval => interval.CalibrationInterval == calibrationInterval.Value);
            }
            NextCalibrationDate = GetDBValue<DateTime?>("DEVICE_DATEPLANCHECK");
            // Only the exact strings Да and Нет change IsDefinedByDevices. Any other value,
            // including null, leaves it as it was, which is false on a new object. The column is
            // read a second time for the Нет comparison.
            if (GetDBValue<string>("DEVICE_MULTIRES") == "Да")
            {
                IsDefinedByDevices = true;
            }
            else if (GetDBValue<string>("DEVICE_MULTIRES") == "Нет")
            {
                IsDefinedByDevices = false;
            }
            // The same InstallationPlace is sent for residential and collective devices on create,
            // and for every kind on update.
            InstallationPlace = GetDBValue<string>("DEVICE_MULTIRESPLACE");
            // These info strings also act as flags: a non-empty string makes the matching
            // Has…SensingElement true in the requests.
            TemperatureSensingElementInfo = GetDBValue<string>("DEVICE_TEMP");
            PressureSensingElementInfo = GetDBValue<string>("DEVICE_PRESS");
            // Read as a nullable double; null means no ratio is set in any branch.
            TransformationRatio = GetDBValue<double?>("DEVICE_COEF");
            string deviceTariffType = GetDBValue<string>("DEVICE_TARIFFTYPE");
            // SingleOrDefault gives null when no tariff type carries this name. It throws
            // InvalidOperationException when more than one does.
            DeviceTariffType = ProfileDataHelper.Client.tempData.MeteringDeviceTariffTypes.SingleOrDefault(tariffType => tariffType.DeviceTariffType == deviceTariffType);
        }

        /// <summary>
        /// Заполняет доп. информацию об объекте счетчика, необходимую для проверки возможности добавлнения или обновления прибора учета
        /// </summary>
        /// <param name="roomRows"></param>
        /// <param name="accountRows"></param>
        public void InputAdditionalData(DBRowCollection roomRows = null, DBRowCollection accountRows = null, DBRowCollection baseMeteringRows = null)
        {
            // Each collection is cleared before refilling, so repeated calls replace rather than
            // append. Calling with no arguments empties all three.
            Rooms.Clear();
            if (roomRows != null && roomRows?.Count > 0)
            {
                // Precondition: House and Apartment must both be non-null whenever room rows are
                // given, since rooms are fetched by house guid and apartment guid.
                RoomInfo[] roomInfoList = ProfileDataHelper.Client.tempData.GetHouseRooms(House.Guid, Apartment.Guid);
                foreach (DBRow roomRow in roomRows)
                {
                    // DEVICEROOM_NUMBER is read from roomRow, not from the device row, and
                    // compared by exact string with RoomNumber.
                    RoomInfo roomInfo = roomInfoList.FirstOrDefault(r => r.RoomNumber == GetDBValue<string>("DEVICEROOM_NUMBER", roomRow));
                    if (roomInfo == null)
                    {
                        throw new ArgumentException($@"Комната с номером {GetDBValue<string>("DEVICEROOM_NUMBER", roomRow)} не найдена в указанном доме/помещении.");
                    }
                    // Keys are room guids and values room numbers. Listing the same room number
                    // twice resolves to the same guid, and Dictionary.Add throws ArgumentException
                    // on the duplicate key.
                    Rooms.Add(roomInfo.Guid, roomInfo.RoomNumber);
                }
            }

            DeviceAccounts.Clear();
            // Unlike rooms, the account list is requested whenever accountRows is non-null, even
            // when it is empty.
            if (accountRows != null)
            {
                // The address for the account search is resolved from the house's FIAS guid
                // through the client cache.
                GisGkhHttp.Model.Address address = ProfileDataHelper.Client.tempData.GetAddress(House.Address.House.HouseGuid);
                // The search covers only accounts of the organization's account type with status
                // RUNNING at that address. OrganizationAccountType.Value throws
                // InvalidOperationException when the nullable type has no value.
                AccountSearchRequest accountSearchRequest = new AccountSearchRequest(ProfileDataHelper.OrganizationAccountType.Value, "RUNNING", address);
                AccountInfo[] ls = Service.GetAccountList(accountSearchRequest, 100).Accounts;
                if (accountRows?.Count > 0)
                {
                    foreach (DBRow accountRow in accountRows)
                    {
                        // Only accounts returned by this one search can be linked. SingleOrDefault
                        // throws InvalidOperationException if two of them share the number, and a
                        // number missing from the result raises ArgumentException below.
                        AccountInfo account = ls.SingleOrDefault(a => a.AccountNumber == GetDBValue<string>("DEVICEACCOUNT_NUMBER", accountRow));
                        if (account == null)
                        {
                            throw new ArgumentException($@"Лицевой счет {GetDBValue<string>("DEVICEACCOUNT_NUMBER", accountRow)} не найден в системе");
                        }
                        // Guid is the key, so the same account number given twice makes Add throw
                        // ArgumentException.
                        DeviceAccounts.Add(account.Guid, account.AccountNumber);
                    }
                }
            }

            BaseMeterings.Clear();
            if (baseMeteringRows != null && baseMeteringRows?.Count > 0)
            {
                foreach (DBRow baseMeteringRow in baseMeteringRows)
                {
                    // Each row becomes a DataBaseMeterReading with the same helper. The builders
                    // later turn these into base reading lists and municipal resources.
                    BaseMeterings.Add(new DataBaseMeterReading(ProfileDataHelper, baseMeteringRow));
                }
            }
        }

        /// <summary>
        /// Builds the add request. The switch picks the wrapper and device classes and fills the
        /// fields specific to that kind; the shared fields are then written through device, the
        /// same object as ret.Device, so they land in the returned wrapper. Dates are written as
        /// two-digit day, two-digit month and four-digit year separated by dots.
        /// </summary>
        public GisGkhHtml.Model.MeteringDevices.MeteringDeviceAdd.MeteringDeviceAddBase GetCreateData()
        {
            GisGkhHtml.Model.MeteringDevices.MeteringDeviceAdd.MeteringDeviceAddBase ret;
            GisGkhHtml.Model.MeteringDevices.MeteringDeviceAdd.MeteringDeviceBase device;
            // With no linked accounts the Accounts array sent is empty, not null.
            List<GisGkhHtml.Model.MeteringDevices.MeteringDeviceAdd.Account> meteringDeviceAccounts = new List<GisGkhHtml.Model.MeteringDevices.MeteringDeviceAdd.Account>();
            //Получаем guid привязанных ЛС
            if (DeviceAccounts?.Count > 0)
            {
                foreach (KeyValuePair<string, string> deviceAccountsKVP in DeviceAccounts)
                {
                    meteringDeviceAccounts.Add(new GisGkhHtml.Model.MeteringDevices.MeteringDeviceAdd.Account { Guid = deviceAccountsKVP.Key, AccountNumber = deviceAccountsKVP.Value });
                }
            }
            List<GisGkhHtml.Model.MeteringDevices.MeteringDeviceAdd.BaseMeteringList> baseMeterings;
            // Dispatch is on the exact reference type name. Individual devices are split further
            // by HouseType, and an unknown name at either level throws ArgumentException.
            switch (DeviceType.DeviceTypeName)
            {
                case "Индивидуальный":
                    switch (HouseType)
                    {
                        // Apartment-building individual device: carries accounts, apartment guid
                        // and the calibration and operation dates, but no installation place or
                        // transformation ratio.
                        case "Многоквартирный":
                            ret = new MeteringDeviceAddIndividualApartment();
                            // The chained assignment stores the new device in the wrapper and in
                            // device at once. A null date gives a null stamp, not an empty one.
                            device = (ret as MeteringDeviceAddIndividualApartment).Device = new MeteringDeviceIndividualApartment
                            {
                                Accounts = meteringDeviceAccounts.ToArray(),
                                ApartmentGuid = Apartment?.Guid,
                                CalibrationPlanDateTime = NextCalibrationDate == null
                            ? null
                            : new DateTimeStamp
                            {
                                RawDateTime = new RawDateTime
                                {
                                    Date = NextCalibrationDate.Value.ToString("dd.MM.yyyy")
                                }
                            },
                                DeviceCalibrationInterval = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceAdd.DeviceCalibrationInterval
                                {
                                    Guid = CalibrationInterval?.Guid
                                },
                                LastCalibrationDateTime = LastCalibrationDate == null
                            ? null
                            : new DateTimeStamp
                            {
                                RawDateTime = new RawDateTime
                                {
                                    Date = LastCalibrationDate.Value.ToString("dd.MM.yyyy")
                                }
                            },
                                OperationDateTime = OperationDate == null
                            ? null
                            : new DateTimeStamp
                            {
                                RawDateTime = new RawDateTime
                                {
                                    Date = OperationDate.Value.ToString("dd.MM.yyyy")
                                }
                            }
                            };
                            // Sealing date is set only when present, so an absent one keeps the
                            // model's default.
                            if (SealingDate != null)
                            {
                                MeteringDeviceIndividualApartment _device = device as MeteringDeviceIndividualApartment;
                                _device.SealingDateTime =
                                    new DateTimeStamp { RawDateTime = new RawDateTime { Date = SealingDate.Value.ToString("dd.MM.yyyy") } };
                            }
                            break;
                        // Residential-house individual device: no apartment guid, but it carries
                        // installation place and, when given, transformation ratio.
                        case "Жилой":
                            ret = new MeteringDeviceAddIndividualResidentional();
                            device = (ret as MeteringDeviceAddIndividualResidentional).Device = new MeteringDeviceIndividualResidentional
                            {
                                Accounts = meteringDeviceAccounts.ToArray(),
                                DeviceCalibrationInterval = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceAdd.DeviceCalibrationInterval
                                {
                                    Guid = CalibrationInterval?.Guid
                                },
                                CalibrationPlanDateTime = NextCalibrationDate == null
                                ? null
                                : new DateTimeStamp
                                {
                                    RawDateTime = new RawDateTime
                                    {
                                        Date = NextCalibrationDate.Value.ToString("dd.MM.yyyy")
                                    }
                                },
                                InstallationPlace = InstallationPlace,
                                LastCalibrationDateTime = LastCalibrationDate == null
                                ? null
                                : new DateTimeStamp
                                {
                                    RawDateTime = new RawDateTime
                                    {
                                        Date = LastCalibrationDate.Value.ToString("dd.MM.yyyy")
                                    }
                                },
                                OperationDateTime = OperationDate == null
                                ? null
                                : new DateTimeStamp
                                {
                                    RawDateTime = new RawDateTime
                                    {
                                        Date = OperationDate.Value.ToString("dd.MM.yyyy")
                                    }
                                }
                            };
                            if (SealingDate != null)
                            {
                                MeteringDeviceIndividualResidentional _device = device as MeteringDeviceIndividualResidentional;
                                _device.SealingDateTime =
                                    new DateTimeStamp { RawDateTime = new RawDateTime { Date = SealingDate.Value.ToString("dd.MM.yyyy") } };
                            }
                            if (TransformationRatio != null)
                            {
                                MeteringDeviceIndividualResidentional _device = device as MeteringDeviceIndividualResidentional;
                                // ToString without a format follows the current culture, so the
                                // decimal separator in the sent ratio depends on the thread's
                                // culture.
                                _device.TransformationRatio = TransformationRatio.Value.ToString();
                            }
                            break;
                        default:
                            throw new ArgumentException($@"Тип дома ""{HouseType}"" не распознан в системе.");
                    }
                    break;
                // Collective device: no accounts and no apartment. Sensor flags are true when the
                // matching info string is non-empty, and the info strings themselves are sent as
                // well.
                case "Коллективный (общедомовой)":
                    ret = new MeteringDeviceAddCollective();

                    device = (ret as MeteringDeviceAddCollective).Device = new MeteringDeviceCollective
                    {
                        CalibrationPlanDateTime = NextCalibrationDate == null
              ? null
              : new DateTimeStamp
              {
                  RawDateTime = new RawDateTime
                  {
                      Date = NextCalibrationDate.Value.ToString("dd.MM.yyyy")
                  }
              },
                        DeviceCalibrationInterval = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceAdd.DeviceCalibrationInterval
                        {
                            Guid = CalibrationInterval?.Guid
                        },
                        HasPressureSensingElement = !string.IsNullOrEmpty(PressureSensingElementInfo),
                        HasTemperatureSensingElement = !string.IsNullOrEmpty(TemperatureSensingElementInfo),
                        InstallationPlace = InstallationPlace,
                        LastCalibrationDateTime = LastCalibrationDate == null
              ? null
              : new DateTimeStamp
              {
                  RawDateTime = new RawDateTime
                  {
                      Date = LastCalibrationDate.Value.ToString("dd.MM.yyyy")
                  }
              },
                        OperationDateTime = OperationDate == null
              ? null
              : new DateTimeStamp
              {
                  RawDateTime = new RawDateTime
                  {
                      Date = OperationDate.Value.ToString("dd.MM.yyyy")
                  }
              },
                        PressureSensingElementInfo = PressureSensingElementInfo,
                        TemperatureSensingElementInfo = TemperatureSensingElementInfo
                    };
                    // As in the other branches, sealing date and transformation ratio are set only
                    // when present.
                    if (SealingDate != null)
                    {
                        MeteringDeviceCollective _device = device as MeteringDeviceCollective;
                        _device.SealingDateTime =
                    new DateTimeStamp
                    {
                        RawDateTime = new RawDateTime
                        {
                            Date = SealingDate.Value.ToString("dd.MM.yyyy")
                        }
                    };
                    }
                    if (TransformationRatio != null)
                    {
                        MeteringDeviceCollective _device = device as MeteringDeviceCollective;
                        _device.TransformationRatio = TransformationRatio.Value.ToString();
                    }

                    break;
                // Apartment-common device: carries accounts, apartment guid and the dates like the
                // apartment-building individual one, with no ratio or installation place.
                case "Общий (квартирный)":
                    ret = new MeteringDeviceAddCommonApartment();

                    device = (ret as MeteringDeviceAddCommonApartment).Device = new MeteringDeviceCommonApartment
                    {
                        Accounts = meteringDeviceAccounts.ToArray(),
                        ApartmentGuid = Apartment?.Guid,
                        CalibrationPlanDateTime = NextCalibrationDate == null
              ? null
              : new DateTimeStamp
              {
                  RawDateTime = new RawDateTime
                  {
                      Date = NextCalibrationDate.Value.ToString("dd.MM.yyyy")
                  }
              },
                        DeviceCalibrationInterval = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceAdd.DeviceCalibrationInterval
                        {
                            Guid = CalibrationInterval?.Guid
                        },
                        LastCalibrationDateTime = LastCalibrationDate == null
              ? null
              : new DateTimeStamp
              {
                  RawDateTime = new RawDateTime
                  {
                      Date = LastCalibrationDate.Value.ToString("dd.MM.yyyy")
                  }
              },
                        OperationDateTime = OperationDate == null
              ? null
              : new DateTimeStamp
              {
                  RawDateTime = new RawDateTime
                  {
                      Date = OperationDate.Value.ToString("dd.MM.yyyy")
                  }
              }
                    };
                    if (SealingDate != null)
                    {
                        MeteringDeviceCommonApartment _device = device as MeteringDeviceCommonApartment;
                        _device.SealingDateTime =
                            new DateTimeStamp { RawDateTime = new RawDateTime { Date = SealingDate.Value.ToString("dd.MM.yyyy") } };
                    }
                    break;
                // Room device: besides accounts and apartment guid it carries RoomGuids, taken
                // from the keys of Rooms. InputAdditionalData must run first for the request to
                // list any rooms.
                case "Комнатный":
                    ret = new MeteringDeviceAddRoom();

                    device = (ret as MeteringDeviceAddRoom).Device = new MeteringDeviceRoom
                    {
                        Accounts = meteringDeviceAccounts.ToArray(),
                        ApartmentGuid = Apartment?.Guid,

                        CalibrationPlanDateTime = NextCalibrationDate == null
                ? null
                : new DateTimeStamp
                {
                    RawDateTime = new RawDateTime
                    {
                        Date = NextCalibrationDate.Value.ToString("dd.MM.yyyy")
                    }
                },
                        DeviceCalibrationInterval = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceAdd.DeviceCalibrationInterval
                        {
                            Guid = CalibrationInterval?.Guid
                        },
                        LastCalibrationDateTime = LastCalibrationDate == null
                ? null
                : new DateTimeStamp
                {
                    RawDateTime = new RawDateTime
                    {
                        Date = LastCalibrationDate.Value.ToString("dd.MM.yyyy")
                    }
                },
                        OperationDateTime = OperationDate == null
                ? null
                : new DateTimeStamp
                {
                    RawDateTime = new RawDateTime
                    {
                        Date = OperationDate.Value.ToString("dd.MM.yyyy")
                    }
                }
                    };

                    RoomSearchRequest request = new RoomSearchRequest { ApartmentGuid = Apartment?.Guid, HouseGuid = House.Guid };
                    Service.GetRoomList(request, 100);

                    (device as MeteringDeviceRoom).RoomGuids = Rooms.Keys.ToArray();
                    if (SealingDate != null)
                    {
                        MeteringDeviceRoom _device = device as MeteringDeviceRoom;
                        _device.SealingDateTime =
                            new DateTimeStamp { RawDateTime = new RawDateTime { Date = SealingDate.Value.ToString("dd.MM.yyyy") } };
                    }
                    break;
                default:
                    throw new ArgumentException($@"Вид прибора учета ""{DeviceType}"" не распознан в системе.");
            }


            // Each stored reading yields one entry through GetBaseMeteringListAdd, and
            // MunicipalResources below is projected from this same list. Both arrays therefore
            // share length and order: three readings give three entries and three resources.
            baseMeterings = new List<GisGkhHtml.Model.MeteringDevices.MeteringDeviceAdd.BaseMeteringList>();
            foreach (DataBaseMeterReading baseMetering in BaseMeterings)
            {
                baseMeterings.Add(baseMetering.GetBaseMeteringListAdd());
            }
            device.BaseMeteringList = baseMeterings.ToArray();
            device.DeviceBrand = DeviceBrand;
            device.DeviceModelNumber = DeviceModelNumber;
            device.DeviceNumber = DeviceNumber;
            // Tariff type and device type are sent as objects holding only identifiers. A null
            // tariff type still gives an object, with null code and guid.
            device.DeviceTariffType = new DeviceTariffType
            {
                Code = DeviceTariffType?.Code,
                Guid = DeviceTariffType?.Guid
            };
            device.DeviceType = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceAdd.DeviceType
            {
                Guid = DeviceType?.Guid
            };
            device.ElectronicImageOfMeteringUnitInstallation = null;
            // HouseGuid is the house's own Guid from GetHouseList, not the FIAS value.
            device.HouseGuid = House.Guid;
            // Installation date is set only when present; the other dates were already set in the
            // branch.
            if (InstallationDate != null)
            {
                device.InstallationDateTime = new DateTimeStamp { RawDateTime = new RawDateTime { Date = InstallationDate.Value.ToString("dd.MM.yyyy") } };

            }
            // Correctness and mandatory calibration are always sent as true, whatever the row
            // holds.
            device.IsDeviceCorrect = true;
            // Remote reading counts as possible whenever any info text is present, and that text
            // is sent too.
            device.IsRemoteMeteringPossible = !string.IsNullOrEmpty(RemoteMeteringInfo);
            device.MandatoryCalibration = true;
            device.MunicipalResources = baseMeterings.Select(baseMetering => baseMetering.MunicipalResource).ToArray();
            device.RemoteMeteringInfo = RemoteMeteringInfo;
            device.ResourcesAmountIsDefinedByDevices = IsDefinedByDevices;//Режим распределения объёмом КУ по ЛС/комнатам
            // A new device is always sent with status ACTUAL.
            device.Status = "ACTUAL";

            return ret;
        }

        /// <summary>
        /// Builds the edit request from the current field values. Guid, RootGuid,
        /// DeviceNumberGisHcs and Status are copied from existingMeteringDevice; everything else
        /// comes from this object. Unlike GetCreateData, the shared part sets every date, with null
        /// for missing ones, and sets InstallationPlace for all kinds.
        /// </summary>
        public GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceEditBase GetUpdateData(GisGkhHtml.Model.MeteringDevices.MeteringDeviceData existingMeteringDevice)
        {
            GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceEditBase ret;
            GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceBase device;
            List<GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.Account> meteringDeviceAccounts = new List<GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.Account>();
            //Получаем guid привязанных ЛС
            if (DeviceAccounts?.Count > 0)
            {
                foreach (KeyValuePair<string, string> deviceAccountsKVP in DeviceAccounts)
                {
                    meteringDeviceAccounts.Add(new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.Account { Guid = deviceAccountsKVP.Key, AccountNumber = deviceAccountsKVP.Value });
                }
            }
            // Same dispatch as GetCreateData. Here the branches set only accounts, apartment,
            // sensor and ratio fields. The apartment-based branches read Apartment.Guid directly,
            // so Apartment must be non-null for them.
            switch (DeviceType.DeviceTypeName)
            {
                case "Индивидуальный":
                    switch (HouseType)
                    {
                        // Apartment-building individual edit also carries the sensor flags and
                        // info, which the create branch does not send.
                        case "Многоквартирный":
                            ret = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceEditIndividualApartment();
                            device = (ret as GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceEditIndividualApartment).Device = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceIndividualApartment
                            {
                                Accounts = meteringDeviceAccounts.ToArray(),
                                ApartmentGuid = Apartment.Guid,
                                HasPressureSensingElement = !string.IsNullOrEmpty(PressureSensingElementInfo),
                                HasTemperatureSensingElement = !string.IsNullOrEmpty(TemperatureSensingElementInfo),
                                PressureSensingElementInfo = PressureSensingElementInfo,
                                TemperatureSensingElementInfo = TemperatureSensingElementInfo
                            };
                            break;
                        // Residential-house edit: accounts, sensor fields and optional ratio, with
                        // no apartment.
                        case "Жилой":
                            ret = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceEditIndividualResidentional();
                            device = (ret as GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceEditIndividualResidentional).Device = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceIndividualResidentional
                            {
                                Accounts = meteringDeviceAccounts.ToArray(),
                                HasPressureSensingElement = !string.IsNullOrEmpty(PressureSensingElementInfo),
                                HasTemperatureSensingElement = !string.IsNullOrEmpty(TemperatureSensingElementInfo),
                                PressureSensingElementInfo = PressureSensingElementInfo,
                                TemperatureSensingElementInfo = TemperatureSensingElementInfo
                            };
                            if (TransformationRatio != null)
                            {
                                GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceIndividualResidentional _device = device as GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceIndividualResidentional;
                                _device.TransformationRatio = TransformationRatio.Value.ToString();
                            }
                            break;
                        default:
                            throw new ArgumentException($@"Тип дома ""{HouseType}"" не распознан в системе.");
                    }
                    break;
                case "Коллективный (общедомовой)":
                    ret = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceEditCollective();
                    // Collective edit sets only the transformation ratio in its branch; its sensor
                    // fields are not set here.
                    device = (ret as GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceEditCollective).Device = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceCollective();
                    if (TransformationRatio != null)
                    {
                        GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceCollective _device = device as GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceCollective;
                        _device.TransformationRatio = TransformationRatio.Value.ToString();
                    }

                    break;
                // Apartment-common edit: accounts, apartment guid, sensor fields and optional
                // ratio.
                case "Общий (квартирный)":
                    ret = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceEditCommonApartment();

                    device = (ret as GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceEditCommonApartment).Device = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceCommonApartment
                    {
                        Accounts = meteringDeviceAccounts.ToArray(),
                        ApartmentGuid = Apartment.Guid,
                        HasPressureSensingElement = !string.IsNullOrEmpty(PressureSensingElementInfo),
                        HasTemperatureSensingElement = !string.IsNullOrEmpty(TemperatureSensingElementInfo),
                        PressureSensingElementInfo = PressureSensingElementInfo,
                        TemperatureSensingElementInfo = TemperatureSensingElementInfo
                    };
                    if (TransformationRatio != null)
                    {
                        GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceCommonApartment _device =
                            device as GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceCommonApartment;
                        _device.TransformationRatio = TransformationRatio.Value.ToString();
                    }
                    break;
                case "Комнатный":
                    ret = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceEditRoom();

                    device = (ret as GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceEditRoom).Device = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceRoom()
                    {
                        Accounts = meteringDeviceAccounts.ToArray(),
                        ApartmentGuid = Apartment.Guid,
                        HasPressureSensingElement = !string.IsNullOrEmpty(PressureSensingElementInfo),
                        HasTemperatureSensingElement = !string.IsNullOrEmpty(TemperatureSensingElementInfo),
                        PressureSensingElementInfo = PressureSensingElementInfo
                    };

                    RoomSearchRequest request = new RoomSearchRequest { ApartmentGuid = Apartment.Guid, HouseGuid = House.Guid };
                    Service.GetRoomList(request, 100);

                    (device as GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceRoom).RoomGuids = Rooms.Keys.ToArray();
                    (device as GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceRoom).RoomGuids = null;
                    (device as GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceRoom).TemperatureSensingElementInfo = TemperatureSensingElementInfo;
                    if (TransformationRatio != null)
                    {
                        GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceRoom _device = device as GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.MeteringDeviceRoom;
                        _device.TransformationRatio = TransformationRatio.Value.ToString();
                    }
                    break;
                default:
                    throw new ArgumentException($@"Вид прибора учета ""{DeviceType}"" не распознан в системе.");
            }


            // Only readings whose municipal resource name matches a resource already on the
            // existing device are kept, each paired with that existing entry. Readings for new
            // resources are dropped, and a null existing list keeps none. With existing readings
            // for two resources and local readings for those two plus a third, two entries result.
            List<GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.BaseMeteringList> baseMeterings = new List<GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.BaseMeteringList>();
            foreach (DataBaseMeterReading baseMetering in BaseMeterings)
            {
                GisGkhHtml.Model.MeteringDevices.BaseMeteringList found =  existingMeteringDevice.BaseMeteringList?.FirstOrDefault(metering => metering.MunicipalResource.MunicipalResourceName == baseMetering.MunicipalResourceName);
                if (found != null)
                {
                    baseMeterings.Add(baseMetering.GetBaseMeteringListEdit(found));
                }
            }
            // From here on every field is written through device, the same object as ret.Device.
            device.BaseMeteringList = baseMeterings.ToArray();
            device.CalibrationPlanDateTime = NextCalibrationDate == null
                ? null
                : new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.DateTimeStamp
                {
                    RawDateTime = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.RawDateTime
                    {
                        Date = NextCalibrationDate.Value.ToString("dd.MM.yyyy")
                    }
                };
            device.DeviceBrand = DeviceBrand;
            device.DeviceCalibrationInterval = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.DeviceCalibrationInterval
            {
                Guid = CalibrationInterval?.Guid
            };
            device.DeviceModelNumber = DeviceModelNumber;
            device.DeviceNumber = DeviceNumber;
            // The service-assigned number is carried over from existingMeteringDevice instead of
            // being read from the row.
            device.DeviceNumberGisHcs = existingMeteringDevice.DeviceNumberGisHcs;
            device.DeviceTariffType = new GisGkhHtml.Model.DeviceTariffType
            {
                Code = DeviceTariffType?.Code,
                Guid = DeviceTariffType?.Guid
            };
            device.DeviceType = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.DeviceType
            {
                Guid = DeviceType?.Guid
            };
            device.ElectronicImageOfMeteringUnitInstallation = null;
            // Guid here and RootGuid below are taken from existingMeteringDevice, not from the
            // row.
            device.Guid = existingMeteringDevice.Guid;
            // As on create, this is the house's own Guid rather than its FIAS value.
            device.HouseGuid = House.Guid;
            device.InstallationDateTime = InstallationDate == null
                ? null
                : new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.DateTimeStamp
                {
                    RawDateTime = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.RawDateTime
                    {
                        Date = InstallationDate.Value.ToString("dd.MM.yyyy")
                    }
                };
            device.InstallationPlace = InstallationPlace;
            device.IsDeviceCorrect = true;
            device.IsRemoteMeteringPossible = !string.IsNullOrEmpty(RemoteMeteringInfo);
            device.LastCalibrationDateTime = LastCalibrationDate == null
                ? null
                : new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.DateTimeStamp
                {
                    RawDateTime = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.RawDateTime
                    {
                        Date = LastCalibrationDate.Value.ToString("dd.MM.yyyy")
                    }
                };
            device.MandatoryCalibration = true;
            // Resources are projected from the filtered list, so a dropped reading also drops its
            // resource.
            device.MunicipalResources = baseMeterings.Select(baseMetering => baseMetering.MunicipalResource).ToArray();
            device.OperationDateTime = OperationDate == null
                ? null
                : new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.DateTimeStamp
                {
                    RawDateTime = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.RawDateTime
                    {
                        Date = OperationDate.Value.ToString("dd.MM.yyyy")
                    }
                };
            device.RemoteMeteringInfo = RemoteMeteringInfo;
            device.ResourcesAmountIsDefinedByDevices = IsDefinedByDevices;
            device.RootGuid = existingMeteringDevice.RootGuid;
            device.SealingDateTime = SealingDate == null
                ? null
                : new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.DateTimeStamp
                {
                    RawDateTime = new GisGkhHtml.Model.MeteringDevices.MeteringDeviceEdit.RawDateTime
                    {
                        Date = SealingDate.Value.ToString("dd.MM.yyyy")
                    }
                };
            // Status is kept from the existing device, whereas GetCreateData always sends ACTUAL.
            device.Status = existingMeteringDevice.Status;

            return ret;
        }

        /// <summary>
        /// Looks for the same device in the profile's cached device list. Type name, serial number
        /// and the FIAS guid of the first house are always compared; apartment-based kinds add the
        /// first apartment's flat number, and room devices add room numbers. Returns null when
        /// nothing matches.
        /// </summary>
        public MeteringDeviceInfo GetExistingMeteringDeviceInfo()
        {
            // Works only on devices already loaded into the client cache; no service call is made
            // here.
            List<MeteringDeviceInfo> existingMeteringDevices = ProfileDataHelper.Client.tempData.MeteringDevices;
            // Same type and house-type dispatch as the request builders, with the same
            // ArgumentException for unknown names.
            switch (DeviceType.DeviceTypeName)
            {
                case "Индивидуальный":
                    switch (HouseType)
                    {
                        case "Многоквартирный":
                            // Houses.First() and Apartments.First() throw
                            // InvalidOperationException for a cached device of this kind whose
                            // list is empty. Only the first house and the first apartment are
                            // compared.
                            return existingMeteringDevices.FirstOrDefault(device =>
                                device.DeviceType.DeviceTypeName == DeviceType.DeviceTypeName
                                && device.DeviceNumber == DeviceNumber
                                && device.Houses.First().Address?.House?.HouseGuid == House.Address?.House?.HouseGuid
                                && device.Apartments.First().FlatNumber == Apartment.FlatNumber);
                        case "Жилой":
                            // Residential-house devices are matched without any apartment.
                            return existingMeteringDevices.FirstOrDefault(device =>
                                device.DeviceType.DeviceTypeName == DeviceType.DeviceTypeName
                                && device.DeviceNumber == DeviceNumber
                                && device.Houses.First().Address?.House?.HouseGuid == House.Address?.House?.HouseGuid);
                        default:
                            throw new ArgumentException($@"Тип дома ""{HouseType}"" не распознан в системе.");
                    }
                case "Коллективный (общедомовой)":
                    return existingMeteringDevices.FirstOrDefault(device =>
                                device.DeviceType.DeviceTypeName == DeviceType.DeviceTypeName
                                && device.DeviceNumber == DeviceNumber
                                && device.Houses.First().Address?.House?.HouseGuid == House.Address?.House?.HouseGuid);
                case "Общий (квартирный)":
                    return existingMeteringDevices.FirstOrDefault(device =>
                                device.DeviceType.DeviceTypeName == DeviceType.DeviceTypeName
                                && device.DeviceNumber == DeviceNumber
                                && device.Houses.First().Address?.House?.HouseGuid == House.Address?.House?.HouseGuid
                                && device.Apartments.First().FlatNumber == Apartment.FlatNumber);
                case "Комнатный":
                    // Rooms must be filled by InputAdditionalData before this call; with none,
                    // ArgumentException is thrown.
                    if (Rooms.Count == 0)
                    {
                        throw new ArgumentException($"Для комнатного прибора учета должна быть указана как минимум одна комната");
                    }
                    // Except yields the cached device's room numbers that are absent from
                    // Rooms.Values, so a device matches when each of its rooms is among ours, and
                    // extra local rooms do not prevent a match. Cached rooms 1 and 2 match local
                    // 1, 2 and 3; cached 1 and 4 against local 1 and 2 leave 4, so no match.
                    return existingMeteringDevices
                        .Where(device => device.DeviceType.DeviceTypeName == "Комнатный")
                        .FirstOrDefault(device =>
                            device.DeviceType?.DeviceTypeName == DeviceType?.DeviceTypeName
                            && device.DeviceNumber == DeviceNumber
                            && device.Houses.First().Address?.House?.HouseGuid == House.Address?.House?.HouseGuid
                            && device.Apartments.First().FlatNumber == Apartment.FlatNumber
                            && device.Rooms.Select(room => room?.RoomNumber).Except(Rooms.Values).Count() == 0);
                default:
                    throw new ArgumentException($@"Вид прибора учета ""{DeviceType}"" не распознан в системе.");
            }
        }
    }
}
