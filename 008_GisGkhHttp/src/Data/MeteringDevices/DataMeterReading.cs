/*
 * Collects the database rows for one metering device into a list of readings and builds request
 * models from it for loading verification readings: a per-reading add list, a control add block, a
 * control edit block, and a lookup of an already stored reading. Rows are read once, in the
 * constructor. The builders then take device info fetched elsewhere, throw ArgumentException when
 * it is null, and map each resource name to a Guid through the client's cached resource-to-unit
 * links. Reading dates are sent as dd.MM.yyyy strings.
 */
using DBSetExtension;
using GisGkhHtml.Model.MeteringDevices;
using GisGkhHtml.Model.MeteringDevices.MeterReadings;
using GisGkhHttp.Model.Nsi.Result;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhHttp.Data.MeteringDevices
{
    /// <summary>
    /// Показания прибора учета
    /// </summary>
    class DataMeterReading : DataBase
    {
        /// <summary>
        /// Тип загружаемых показаний 
        /// На данный момент, поддерживается только загрузка "VERIFICATION" - показаний поверки
        /// https://dom.gosuslugi.ru/help/api/Nsi#/Nsi_2020020101/operation/Nsi_5_7__Meter_device_0_Ns_100067_RAWMETERINGTYPE/get
        /// </summary>
        public string MeterReadingType { get; set; }
        /// <summary>
        /// Дата показаний
        /// </summary>
        public DateTime? MeterReadingDate { get; set; }
        /// <summary>
        /// Загружаемые показания
        /// </summary>
        List<Metering> Meterings { get; }

        /// <summary>
        /// Meterings is created before the loop because each FillFromRow call appends to it. An
        /// empty row collection leaves an empty list, and the builders then return empty arrays.
        /// </summary>
        public DataMeterReading(ProfileDataHelper pdh, DBRowCollection rows, string meterReadingType, DateTime? meterReadingDate) : base(pdh)
        {
            MeterReadingType = meterReadingType;
            MeterReadingDate = meterReadingDate;
            Meterings = new List<Metering>();

            // Rows are read in collection order, and every array the builders return keeps that
            // order.
            foreach (DBRow row in rows)
            {
                FillFromRow(row);
            }
        }

        /// <summary>
        /// Appends one Metering per row and passes the row explicitly to GetDBValue, so the same
        /// object can read many rows.
        /// </summary>
        public override void FillFromRow(DBRow row)
        {
            Meterings.Add(
                new Metering()
                {
                    MunicipalResourceName = GetDBValue<string>("DEVICERES_RES", row),
                    Metering1 = GetDBValue<double?>("DEVICERES_T1", row),
                    Metering2 = GetDBValue<double?>("DEVICERES_T2", row),
                    Metering3 = GetDBValue<double?>("DEVICERES_T3", row)
                });
        }

        /// <summary>
        /// Получить показания прибора учета для внесения данных
        /// </summary>
        /// <param name="existingMeteringDeviceInfo">Прибор учета, для которого вносятся показания</param>
        /// <returns>Подготовленные показания для выгрузки</returns>
        public MeterReadingAdd GetMeteringListAdd(GisGkhHtml.Model.MeteringDevices.MeteringDeviceInfo existingMeteringDeviceInfo)
        {
            if (existingMeteringDeviceInfo == null)
            {
                throw new ArgumentException("Для загрузки показаний прибора учета требуются данные о приборе учета.");
            }

            // Every entry repeats the same device reference, so all readings are attached to the
            // one device described by existingMeteringDeviceInfo.
            List<DeviceMetering> deviceMeteringList = new List<DeviceMetering>();
            foreach (Metering metering in Meterings)
            {
                // Plain ToString turns a missing value into an empty string, and the resource Guid
                // is the first cached link with the same name, or null. The date is written as
                // day, month and four-digit year with dots, so day 5 of month 3 gives 05.03
                // followed by the year. With no date, Date is null.
                deviceMeteringList.Add(new DeviceMetering()
                {
                    DeviceRef = new DeviceRef2()
                    {
                        DeviceType = new GisGkhHtml.Model.MeteringDevices.MeterReadings.DeviceType()
                        {
                            Code = existingMeteringDeviceInfo.DeviceType.Code,
                            Guid = existingMeteringDeviceInfo.DeviceType.Guid
                        },
                        Guid = existingMeteringDeviceInfo.Guid,
                        LastUpdateUnixTime = existingMeteringDeviceInfo.LastUpdateUnixTime,
                        OrganizationGuid = existingMeteringDeviceInfo.OrganizationGuid,
                        RootGuid = existingMeteringDeviceInfo.RootGuid
                    },
                    Metering1 = metering.Metering1.ToString(),
                    Metering2 = metering.Metering2.ToString(),
                    Metering3 = metering.Metering3.ToString(),
                    MunicipalResource = new GisGkhHtml.Model.MeteringDevices.MeterReadings.MunicipalResource()
                    {
                        Guid = ProfileDataHelper.Client
                        .tempData.MunicipalResourceAndMeteringDeviceOkeiUnitLink.FirstOrDefault(
                            resource => resource.MunicipalResource.MunicipalResourceName == metering.MunicipalResourceName)?.Guid
                    },
                    ValueDate = new ValueDate()
                    {
                        RawDateTime = new RawDateTime()
                        {
                            Date = MeterReadingDate?.ToString("dd.MM.yyyy")
                        }
                    }
                });
            }

            // The list becomes an array in the order of the rows.
            return new MeterReadingAdd()
            {
                DeviceMeterings = deviceMeteringList.ToArray()
            };
        }

        /// <summary>
        /// Unlike GetMeteringListAdd, the device reference and the date appear once for the whole
        /// block, and each row carries only its values and resource.
        /// </summary>
        public MeterReadingAddControl GetControlMeteringListAdd(GisGkhHtml.Model.MeteringDevices.MeteringDeviceInfo existingMeteringDeviceInfo)
        {
            if (existingMeteringDeviceInfo == null)
            {
                throw new ArgumentException("Для загрузки показаний прибора учета требуются данные о приборе учета.");
            }

            List<ControlDeviceMeteringList> deviceMeteringList = new List<ControlDeviceMeteringList>();
            foreach (Metering metering in Meterings)
            {
                // The null-conditional ToString keeps a missing value as null instead of turning
                // it into an empty string.
                deviceMeteringList.Add(new ControlDeviceMeteringList()
                {
                    Metering1 = metering.Metering1?.ToString(),
                    Metering2 = metering.Metering2?.ToString(),
                    Metering3 = metering.Metering3?.ToString(),
                    MunicipalResource = new GisGkhHtml.Model.MeteringDevices.MeterReadings.MunicipalResource()
                    {
                        Guid = ProfileDataHelper.Client
                        .tempData.MunicipalResourceAndMeteringDeviceOkeiUnitLink.FirstOrDefault(
                            resource => resource.MunicipalResource.MunicipalResourceName == metering.MunicipalResourceName)?.Guid
                    }
                });
            }

            // DeviceRef here carries only the Guid, the update time and the root Guid, without
            // device type or organization.
            return new MeterReadingAddControl()
            {
                ControlDeviceMeteringList = deviceMeteringList.ToArray(),
                DeviceRef = new DeviceRef()
                {
                    Guid = existingMeteringDeviceInfo.Guid,
                    LastUpdateUnixTime = existingMeteringDeviceInfo.LastUpdateUnixTime,
                    RootGuid = existingMeteringDeviceInfo.RootGuid
                },
                ValueDate = new ValueDate()
                {
                    RawDateTime = new RawDateTime()
                    {
                        Date = MeterReadingDate?.ToString("dd.MM.yyyy")
                    }
                }
            };
        }
        /// <summary>
        /// Builds the same block as GetControlMeteringListAdd, but each row also carries the Guid
        /// of the stored reading it replaces.
        /// </summary>
        public MeterReadingEditControl GetControlMeteringListEdit(GisGkhHtml.Model.MeteringDevices.MeteringDeviceInfo existingMeteringDeviceInfo)
        {
            if (existingMeteringDeviceInfo == null)
            {
                throw new ArgumentException("Для загрузки показаний прибора учета требуются данные о приборе учета.");
            }

            List<ControlDeviceMeteringList2> deviceMeteringList = new List<ControlDeviceMeteringList2>();
            foreach (Metering metering in Meterings)
            {
                // Service.GetMeterReadings is called again for every row. Only the first returned
                // item is searched, for the first VERIFICATION reading with the same resource
                // name. The date is not compared here, and the Guid is null when there are no
                // items or no match.
                deviceMeteringList.Add(new ControlDeviceMeteringList2()
                {
                    Guid = Service.GetMeterReadings(existingMeteringDeviceInfo.RootGuid).Items.FirstOrDefault()?
                        .DeviceMeteringList
                        .FirstOrDefault(meterReading => meterReading.MeteringType == "VERIFICATION"
                        && meterReading.MunicipalResourceAndOkeiLink.MunicipalResource.MunicipalResourceName == metering.MunicipalResourceName)?.Guid,
                    Metering1 = metering.Metering1?.ToString(),
                    Metering2 = metering.Metering2?.ToString(),
                    Metering3 = metering.Metering3?.ToString(),
                    MunicipalResource = new GisGkhHtml.Model.MeteringDevices.MeterReadings.MunicipalResource()
                    {
                        Guid = ProfileDataHelper.Client
                        .tempData.MunicipalResourceAndMeteringDeviceOkeiUnitLink.FirstOrDefault(
                            resource => resource.MunicipalResource.MunicipalResourceName == metering.MunicipalResourceName)?.Guid
                    }
                });
            }

            return new MeterReadingEditControl()
            {
                ControlDeviceMeteringList = deviceMeteringList.ToArray(),
                DeviceRef = new DeviceRef()
                {
                    Guid = existingMeteringDeviceInfo.Guid,
                    LastUpdateUnixTime = existingMeteringDeviceInfo.LastUpdateUnixTime,
                    RootGuid = existingMeteringDeviceInfo.RootGuid
                },
                ValueDate = new ValueDate()
                {
                    RawDateTime = new RawDateTime()
                    {
                        Date = MeterReadingDate?.ToString("dd.MM.yyyy")
                    }
                }
            };
        }

        /// <summary>
        /// Returns the stored VERIFICATION reading for MeterReadingDate, or null when there is no
        /// date, no response, no items, no readings or no match. Only the first returned item is
        /// examined.
        /// </summary>
        public MeterReadingInfo GetExistingMeterReadingInfo(GisGkhHtml.Model.MeteringDevices.MeteringDeviceInfo existingMeteringDeviceInfo)
        {
            if (existingMeteringDeviceInfo == null)
            {
                throw new ArgumentException("Для загрузки показаний прибора учета требуются данные о приборе учета.");
            }

            // Without a date there is nothing to compare against, so no lookup is made.
            if (!MeterReadingDate.HasValue)
            {
                return null;
            }

            // The device's root Guid, not its Guid, is what identifies it for this lookup.
            var existingMeterReadings = Service.GetMeterReadings(existingMeteringDeviceInfo.RootGuid);

            if(existingMeterReadings == null)
            {
                return null;
            }

            var meteringDeviceSearchResult = existingMeterReadings.Items;

            if (meteringDeviceSearchResult == null)
            {
                return null;
            }

            var meteringDeviceInfo = meteringDeviceSearchResult.FirstOrDefault();
            
            if (meteringDeviceInfo == null)
            {
                return null;
            }

            var deviceMeteringList = meteringDeviceInfo.DeviceMeteringList;
            if(deviceMeteringList == null)
            {
                return null;
            }
            // Dates are compared as strings in the same dd.MM.yyyy format the builders send, so a
            // stored reading matches only when its text date is identical.
            var firstMeterReading = deviceMeteringList.FirstOrDefault(meterReading => meterReading.MeteringType == "VERIFICATION"
                    && meterReading.ValueDate?.RawDateTime.Date == MeterReadingDate.Value.ToString("dd.MM.yyyy"));

            return firstMeterReading;
        }

        /// <summary>
        /// Показания с подготовленными данными
        /// </summary>
        class Metering
        {
            /// <summary>
            /// One instance per database row; the values stay nullable until the builders turn them
            /// into strings.
            /// </summary>
            public string MunicipalResourceName { get; set; }
            public double? Metering1 { get; set; }
            public double? Metering2 { get; set; }
            public double? Metering3 { get; set; }
        }
    }
}
