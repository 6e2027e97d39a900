/*
 * Turns one meter-reading record from database rows into typed fields, matches it against a list
 * of known meter devices, and builds the current or control reading payloads for the matched
 * device. FillFromRow reads and validates the main row, then pulls room numbers and per-resource
 * readings from two child sets keyed by the record's DEVICEMETERING_ID. IsRecordExist narrows the
 * candidate devices by serial number, then by house GUID, then by flat, rooms and resource names
 * depending on the device type. GetMeteringTypeGisLike, GetCurrentCreateData and
 * GetControlCreateData turn the record and a chosen resource list into request objects, looking
 * resource GUIDs up by name in Client.tempData. All of them read fields that FillFromRow sets, so
 * it has to run first.
 */
using GisGkhHtml.Model.MeteringDevices;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhHttp.Data.Device.DataDeviceMetering
{
    // Дата снятия показаний
    // Заводской (серийный) номер прибора учета
    // Вид прибора учета
    // ФИАС дома Гуид
    // Тип жилого дома       
    // Номер квартиры
    // Номера комнат
    // Тип показания
    // Жилищный ресурс (блок)
    // Базовое показание T1 (меньший по объему)
    public class DataDeviceMetering : DataBase
    {
        /// <summary>
        /// Compared in IsRecordExist against five fixed Russian literals (individual, apartment
        /// building, collective building-wide, shared apartment, room); any other value makes
        /// IsRecordExist return false.
        /// </summary>
        public string DeviceType { get; set; }
        public string DeviceNumber { get; set; }
        public string HomeFias { get; set; }
        public string HouseType { get; set; }
        /// <summary>
        /// Not validated, so it can be null; IsRecordExist compares it with ==, so a null here only
        /// matches a device whose first apartment's number is also null.
        /// </summary>
        public string FlatNumber { get; set; }
        /// <summary>
        /// Compared as a sorted sequence, so duplicates count: rooms {"1","2"} match a device with
        /// rooms {"2","1"} but not one with {"1","2","2"}.
        /// </summary>
        public List<string> RoomNumbers { get; set; }
        public string MeteringType { get; set; }
        public DateTime? MeteringDate { get; set; }

        /// <summary>
        /// One entry per resource block of this reading, each carrying its own tariff values;
        /// ResourceBlocks is derived from it.
        /// </summary>
        public List<DateDeviceMeteringResource> Resources { get; set; }


        public DataDeviceMetering(ProfileDataHelper helper, DBSetExtension.DBRow row) : base(helper, row)
        { }

        /// <summary>
        /// The checks run in this order because the later error messages quote the serial number
        /// and the date, so each one relies on the checks before it having passed.
        /// </summary>
        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            this.DeviceNumber = this.GetDBValue<string>("DEVICE_SERIALNUMBER");
            if (string.IsNullOrEmpty(this.DeviceNumber))
                throw new Exception("Не заполнено обязательное поле - \"Заводской (серийный) номер прибора учета\"");

            this.MeteringDate = this.GetDBValue<DateTime?>("DEVICEMETERING_DATE");
            if (!this.MeteringDate.HasValue)
                throw new Exception($"Показания для прибора учета  №\"{this.DeviceNumber}\" - не заполнено обязательное поле - \"Дата снятия показаний\"");

            this.DeviceType = this.GetDBValue<string>("DEVICE_TYPE");
            if (string.IsNullOrEmpty(this.DeviceType))
                throw new Exception($"Показания для прибора учета  №\"{this.DeviceNumber}\" за {this.MeteringDate.Value.ToString("dd.MM.yyyy")} - не заполнено обязательное поле - \"Вид прибора учета\"");

            this.HomeFias = this.GetDBValue<string>("DEVICE_FIAS");
            if (string.IsNullOrEmpty(this.HomeFias))
                throw new Exception($"Показания для прибора учета  №\"{this.DeviceNumber}\" за {this.MeteringDate.Value.ToString("dd.MM.yyyy")} - не заполнено обязательное поле - \"ФИАС дома\"");

            this.HouseType = this.GetDBValue<string>("DEVICE_HOUSETYPE");
            this.FlatNumber = this.GetDBValue<string>("DEVICE_APARTMENT");

            // Room numbers come from the DEVICEMETERINGRM child set, matched on this record's
            // DEVICEMETERING_ID, and are read with the two-argument GetDBValue so each child row
            // is read instead of the main record.
            this.RoomNumbers = this.
                ProfileDataHelper.Set.GetRows("DEVICEMETERINGRM", new object[] { "DEVICEMETERING_ID", this.GetDBValue<object>("DEVICEMETERING_ID") })
                .Select(p =>
                {
                    return GetDBValue<string>("DEVICEMETERINGRM_NUMBER", p);
                }).ToList();

            this.MeteringType = this.GetDBValue<string>("DEVICEMETERING_TYPE");

            // Readings per resource come from the DEVICEMETERINGRES child set, matched on the same
            // id; each child row is wrapped in a DateDeviceMeteringResource.
            this.Resources = this.ProfileDataHelper.Set.GetRows("DEVICEMETERINGRES", new object[] { "DEVICEMETERING_ID", this.GetDBValue<object>("DEVICEMETERING_ID") }).
                Select(p => new DateDeviceMeteringResource(this.ProfileDataHelper, p)).ToList();
            // Every resource takes the record's date; GetCurrentCreateData later reads each
            // resource's ValueDate, so this step is what gives those readings their date.
            this.Resources.ForEach(p => p.ValueDate = this.MeteringDate);
        }

        /// <summary>
        /// Rebuilt from Resources on every read, so it is only usable after FillFromRow has filled
        /// Resources.
        /// </summary>
        public string[] ResourceBlocks => Resources.Select(p => p.Resource).ToArray();

        /// <summary>
        /// Each level filters the previous list: serial number, then the GUID of the first house,
        /// then a type-specific branch. Any branch returns true once at least one candidate shares
        /// at least one resource name with ResourceBlocks.
        /// </summary>
        internal static bool IsRecordExist(MeteringDeviceInfo[] devices, DataDeviceMetering dataDeviceMetering, out MeteringDeviceInfo deviceInfo)
        {
            deviceInfo = null;
            if (devices.Any(p => p.DeviceNumber == dataDeviceMetering.DeviceNumber))
            {
                var sameDeviceNumbers = devices.Where(p => p.DeviceNumber == dataDeviceMetering.DeviceNumber).ToList();
                // Only the first house of each device is checked.
                if (sameDeviceNumbers.Any(p => p.Houses.First().Address.House.HouseGuid == dataDeviceMetering.HomeFias))
                {
                    var sameFiasDevices = sameDeviceNumbers.Where(p => p.Houses.First().Address.House.HouseGuid == dataDeviceMetering.HomeFias).ToList();

                    // The individual type is matched only in an apartment-building house type; for
                    // any other house type the result is false even if the serial number and house
                    // match.
                    if (dataDeviceMetering.DeviceType == "Индивидуальный")
                    {
                        if (dataDeviceMetering.HouseType == "Многоквартирный")
                        {
                            if (sameFiasDevices.Any(p => p.Apartments?.FirstOrDefault()?.FlatNumber == dataDeviceMetering?.FlatNumber))
                            {
                                var sameFlatFiasDevices = sameFiasDevices.Where(p => p.Apartments?.FirstOrDefault()?.FlatNumber == dataDeviceMetering?.FlatNumber).ToList();

                                // Intersect only needs one shared name: a device with {"Cold
                                // water","Hot water"} passes this check for a record with {"Cold
                                // water"}.
                                if (sameFlatFiasDevices.Any(p => p.MunicipalResources.Select(o => o.MunicipalResourceName).Intersect(dataDeviceMetering.ResourceBlocks).Count() > 0))
                                {
                                    // Needs exactly the same set of names, in any order. Example:
                                    // candidates with {"Cold water"} and {"Hot water"} for a
                                    // record with {"Cold water"} yield the first one. If two
                                    // candidates match exactly, SingleOrDefault throws
                                    // InvalidOperationException.
                                    deviceInfo = sameFlatFiasDevices.Where(p => p.MunicipalResources.Select(o => o.MunicipalResourceName).OrderBy(o => o).SequenceEqual(dataDeviceMetering.ResourceBlocks.OrderBy(o => o))).SingleOrDefault();
                                    return true;
                                }

                                return false;
                            }
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    else if (dataDeviceMetering.DeviceType == "Коллективный (общедомовой)")
                    {
                        if (sameFiasDevices.Any(p => p.MunicipalResources.Select(o => o.MunicipalResourceName).Intersect(dataDeviceMetering.ResourceBlocks).Count() > 0))
                        {
                            // The match here requires the same set of resource names, in any order.
                            // As above, true can come back with deviceInfo null when resources only
                            // partly overlap.
                            deviceInfo = sameFiasDevices.Where(p => p.MunicipalResources.Select(o => o.MunicipalResourceName).OrderBy(o => o).SequenceEqual(dataDeviceMetering.ResourceBlocks.OrderBy(o => o))).SingleOrDefault();
                            return true;
                        }

                        return false;
                    }
                    else if (dataDeviceMetering.DeviceType == "Общий (квартирный)")
                    {
                        // Unlike the individual branch, no house type check is done here, and the
                        // flat is read with First() and not with the null-conditional form.
                        if(sameFiasDevices.Any(p => p.Apartments.First().FlatNumber == dataDeviceMetering.FlatNumber))
                        {
                            var sameFlatFiasDevices = sameFiasDevices.Where(p => p.Apartments.First().FlatNumber == dataDeviceMetering.FlatNumber).ToList();

                            if(sameFlatFiasDevices.Any(p => p.MunicipalResources.Select(o => o.MunicipalResourceName).Intersect(dataDeviceMetering.ResourceBlocks).Count() > 0))
                            {
                                // The exact match needs the same names in any order. A
                                // partial overlap returns true with deviceInfo null.
                                deviceInfo = sameFlatFiasDevices.Where(p => p.MunicipalResources.Select(o => o.MunicipalResourceName).OrderBy(o => o).SequenceEqual(dataDeviceMetering.ResourceBlocks.OrderBy(o => o))).SingleOrDefault();
                                return true;
                            }

                            return false;
                        }
                        else
                            return false;
                    }
                    else if (dataDeviceMetering.DeviceType == "Комнатный")
                    {
                        if(sameFiasDevices.Any(p => p.Apartments.First().FlatNumber == dataDeviceMetering.FlatNumber))
                        {
                            var sameFlatFiasDevices = sameFiasDevices.Where(p => p.Apartments.First().FlatNumber == dataDeviceMetering.FlatNumber).ToList();

                            // For room meters the room sets must be equal, as sorted sequences,
                            // before resources are compared at all.
                            if(sameFlatFiasDevices.Any(p => p.Rooms.Select(u => u.RoomNumber).OrderBy(o => o).SequenceEqual(dataDeviceMetering.RoomNumbers.OrderBy(o => o))))
                            {
                                var sameRoomsInFlatFiasDevices = sameFlatFiasDevices.Where(p => p.Rooms.Select(u => u.RoomNumber).OrderBy(o => o).SequenceEqual(dataDeviceMetering.RoomNumbers.OrderBy(o => o))).ToList();

                                if(sameRoomsInFlatFiasDevices.Any(p => p.MunicipalResources.Select(o => o.MunicipalResourceName).Intersect(dataDeviceMetering.ResourceBlocks).Count() > 0))
                                {
                                    // The exact match needs the same names in any order. A
                                    // partial overlap returns true with deviceInfo null.
                                    deviceInfo = sameRoomsInFlatFiasDevices.Where(p => p.MunicipalResources.Select(o => o.MunicipalResourceName).OrderBy(o => o).SequenceEqual(dataDeviceMetering.ResourceBlocks.OrderBy(o => o))).SingleOrDefault();
                                    return true;
                                }

                                return false;
                            }
                            else
                                return false;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Maps "Текущее" (current) to CURRENT and "Контрольное" (control) to VERIFICATION. Any
        /// other value, null included, throws with the device number in the message.
        /// </summary>
        internal string GetMeteringTypeGisLike()
        {
            switch (MeteringType)
            {
                case "Текущее":
                    return "CURRENT";
                case "Контрольное":
                    return "VERIFICATION";
                default:
                    throw new Exception("Показания для прибора учета " + DeviceNumber + " - не распознано обязательное поле \"Тип показания\"");
            }
        }

        /// <summary>
        /// Builds one current reading per resource in neededDeviceMeteringResources. Each reading
        /// points at the same DeviceRef instance and uses that resource's ValueDate.
        /// meteringDeviceInfo and its DeviceType must be non-null because both are dereferenced
        /// directly.
        /// </summary>
        internal Model.Device.DeviceCurrentMeterings GetCurrentCreateData(List<DateDeviceMeteringResource> neededDeviceMeteringResources, MeteringDeviceInfo meteringDeviceInfo)
        {
            // The list that resource names are resolved against to get each municipal resource
            // GUID.
            var populatedMunicipalResources = Client.tempData.MunicipalResourceAndMeteringDeviceOkeiUnitLink;

            var devRef = new Model.Device.DeviceRef
            {
                DeviceType = new Model.Device.DeviceType()
                {
                    Guid = meteringDeviceInfo.DeviceType.Guid,
                    Code = meteringDeviceInfo.DeviceType.Code,
                },
                Guid = meteringDeviceInfo.Guid,
                RootGuid = meteringDeviceInfo.RootGuid,
                LastUpdateUnixTime = meteringDeviceInfo.LastUpdateUnixTime,
                OrganizationGuid = meteringDeviceInfo.OrganizationGuid
            };

            var data = new Model.Device.DeviceCurrentMeterings();
            var meterings = new List<Model.Device.DeviceCurrentMetering>();

            foreach (var meteringRes in neededDeviceMeteringResources)
            {
                var deviceMetering = new Model.Device.DeviceCurrentMetering
                {
                    DeviceRef = devRef,
                    ValueDate = new Model.Device.ValueDate { RawDateTime = new Model.Device.RawDateTime { Date = meteringRes.ValueDate }, }
                };

                // Matching is by exact name. No match throws, and two entries with the same name
                // make SingleOrDefault throw.
                var tempMunRes = populatedMunicipalResources.Where(p => p.MunicipalResource.MunicipalResourceName == meteringRes.Resource).SingleOrDefault();

                if (tempMunRes == null)
                    throw new Exception($"Не найден коммунальный ресурс с наименованием \"{meteringRes.Resource}\"");

                // T1 is required for every resource; a missing value stops the whole batch, so
                // nothing is returned for the resources handled before it.
                if (meteringRes.Metering1.HasValue)
                    deviceMetering.CustomMetering1 = meteringRes.Metering1;
                else
                    throw new Exception("Не заполнено обязательное поле - Базовое показание T1");

                // T2 and T3 are accepted only for "Электрическая энергия" (electric energy).
                // Example: electric energy with T1=100 and T2=50 sets both values; any other
                // resource with T2=5 throws.
                if (meteringRes.Metering2.HasValue && meteringRes.Resource == "Электрическая энергия")
                    deviceMetering.CustomMetering2 = meteringRes.Metering2;
                else if(meteringRes.Metering2.HasValue)
                    throw new Exception($"Двух/трех тарифные ПУ доступны только для ресурса: Электрическая энергия");

                if (meteringRes.Metering3.HasValue && meteringRes.Resource == "Электрическая энергия")
                    deviceMetering.CustomMetering3 = meteringRes.Metering3;
                else if (meteringRes.Metering3.HasValue)
                    throw new Exception($"Двух/трех тарифные ПУ доступны только для ресурса: Электрическая энергия");

                deviceMetering.MunicipalResource = new Model.Device.MunicipalResource { Guid = tempMunRes.MunicipalResource.Guid };

                meterings.Add(deviceMetering);
            }

            // An empty resource list gives an empty array, not an exception.
            data.DeviceMeteringsList = meterings.ToArray();

            return data;
        }

        /// <summary>
        /// Unlike the current variant, the DeviceRef and the date sit once on the outer object, and
        /// the date comes from this record's MeteringDate, not from each resource's ValueDate. The
        /// list only holds the per-resource values.
        /// </summary>
        internal Model.Device.DeviceControlMetering GetControlCreateData(List<DateDeviceMeteringResource> neededDeviceMeteringResources, MeteringDeviceInfo meteringDeviceInfo)
        {
            var populatedMunicipalResources = Client.tempData.MunicipalResourceAndMeteringDeviceOkeiUnitLink;

            var devRef = new Model.Device.DeviceRef
            {
                DeviceType = new Model.Device.DeviceType()
                {
                    Guid = meteringDeviceInfo.DeviceType.Guid,
                    Code = meteringDeviceInfo.DeviceType.Code,
                },
                Guid = meteringDeviceInfo.Guid,
                RootGuid = meteringDeviceInfo.RootGuid,
                LastUpdateUnixTime = meteringDeviceInfo.LastUpdateUnixTime,
                OrganizationGuid = meteringDeviceInfo.OrganizationGuid
            };

            var data = new Model.Device.DeviceControlMetering();
            var controlMetering = new List<Model.Device.ControlDeviceMetering>();

            data.DeviceRef = devRef;
            data.ValueDate = new Model.Device.ValueDate { RawDateTime = new Model.Device.RawDateTime { Date = this.MeteringDate }, };

            foreach (var meteringRes in neededDeviceMeteringResources)
            {
                var deviceMetering = new Model.Device.ControlDeviceMetering();
                // Same name lookup and T1/T2/T3 rules as in GetCurrentCreateData, except that the
                // values go into Metering1..3 instead of CustomMetering1..3.
                var tempMunRes = populatedMunicipalResources.Where(p => p.MunicipalResource.MunicipalResourceName == meteringRes.Resource).SingleOrDefault();

                if (tempMunRes == null)
                    throw new Exception($"Не найден коммунальный ресурс с наименованием \"{meteringRes.Resource}\"");

                if (meteringRes.Metering1.HasValue)
                    deviceMetering.Metering1 = meteringRes.Metering1;
                else
                    throw new Exception("Не заполнено обязательное поле - Базовое показание T1");

                if (meteringRes.Metering2.HasValue && meteringRes.Resource == "Электрическая энергия")
                    deviceMetering.Metering2 = meteringRes.Metering2;
                else if (meteringRes.Metering2.HasValue)
                    throw new Exception($"Двух/трех тарифные ПУ доступны только для ресурса: Электрическая энергия");

                if (meteringRes.Metering3.HasValue && meteringRes.Resource == "Электрическая энергия")
                    deviceMetering.Metering3 = meteringRes.Metering3;
                else if (meteringRes.Metering3.HasValue)
                    throw new Exception($"Двух/трех тарифные ПУ доступны только для ресурса: Электрическая энергия");

                deviceMetering.MunicipalResource = new Model.Device.MunicipalResource { Guid = tempMunRes.MunicipalResource.Guid };

                controlMetering.Add(deviceMetering);
            }

            // The array keeps the order of neededDeviceMeteringResources.
            data.ControlDeviceMeteringList = controlMetering.ToArray();

            return data;
        }
    }
}
