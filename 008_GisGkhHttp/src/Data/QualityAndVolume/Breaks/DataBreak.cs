/*
 * Represents one service break on an agreement, built either from a record received from GIS or
 * from a BREAK database row together with its BREAKCO child rows. Both constructors reduce the
 * data to the same flat text form: the type as enum text, the service and resource by name, and
 * the start and end as separate date and time strings. Equals compares that flat form, so a GIS
 * record can be matched against a stored row. GetCreateData goes the other way. It validates the
 * fields and converts the names back into NSI and agreement references to build a
 * RegistrationPeriodBreakAdd request.
 */
using GisGkhHttp.Helpers;
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation;
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks;
using FenveVik.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhHttp.Data.QualityAndVolume.Breaks
{
    public class DataBreak : IEquatable<DataBreak>
    {
        /// <summary>
        /// Set by both constructors. GetCreateData relies on it to call the NSI and agreement-house
        /// services.
        /// </summary>
        ProfileDataHelper DataHelper;

        public string AgreementNumber { get; set; }

        public string Type { get; set; }

        public string ServiceType { get; set; }

        public string ResourceType { get; set; }

        public DateTime? StartDate { get; set; }

        public string StartTime { get; set; }

        public DateTime? EndDate { get; set; }

        public string EndTime { get; set; }

        public string Reason { get; set; }

        public List<DataBreakContractObject> ContractObjectList { get; set; }

        public string Status = "";


        //from gis
        public DataBreak(ProfileDataHelper dataHelper, GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.RegistrationPeriodBreakInfo gisData, string agreementNumber)
        {
            DataHelper = dataHelper;
            AgreementNumber = agreementNumber;

            // The type is kept as its text so it compares directly with the text read from the
            // database; GetCreateData maps that text back to the enum.
            Type = gisData.Type.GetText();

            // Only the first municipal pair is read. The service is found by code in the cached
            // NSI link list, and First throws when there is no pair or no matching entry.
            var service = DataHelper.TempData.GetNsiTariffMunicipalLink.ResultList.Where(p => p.MunicipalService.Code == gisData.MunicipalPairs.First().Service.Code).First();
            ServiceType = service.MunicipalService.Name;
            // The resource name is looked up only among the resources linked to the service found
            // above, matched by the first pair's resource code.
            ResourceType = service.PaidResourceRateDimensionUnits.Where(p => p.PaidResource.Code == gisData.MunicipalPairs.First().Resource.Code).First().PaidResource.PaidResourceName;


            // Start must have a value. The date and the "HH:mm" time are stored separately, for
            // example "08:30", and "HH:mm" is the first pattern ParseTime accepts.
            StartDate = gisData.Start.Value.Date;
            StartTime = gisData.Start.Value.ToString("HH:mm");
            // The finish is optional. When it is missing, the null-conditional leaves both EndDate
            // and EndTime null.
            EndDate = gisData.Finish?.Date;
            EndTime = gisData.Finish?.ToString("HH:mm");
            Reason = gisData.Reason;

            ContractObjectList = gisData.Houses.Select(p => new DataBreakContractObject(dataHelper, p)).ToList();
        }

        /// <summary>
        /// The combined periods are compared instead of the raw time strings, so start times
        /// "08:30" and "08.30" on the same date count as equal.
        /// </summary>
        public bool Equals(DataBreak other)
        {
            if (AgreementNumber != other.AgreementNumber)
                return false;

            if (Type != other.Type)
                return false;

            if (ServiceType != other.ServiceType)
                return false;

            if (ResourceType != other.ResourceType)
                return false;

            if (PeriodEnd != other.PeriodEnd)
                return false;

            if (PeriodStart != other.PeriodStart)
                return false;

            if (Reason != other.Reason)
                return false;

            // Houses are sorted by HomeFias on both sides, so order does not matter, but the
            // counts must match. Each pair is compared with DataBreakContractObject.Equals, which
            // looks only at HomeFias.
            if (!ContractObjectList.OrderBy(t => t.HomeFias).SequenceEqual(other.ContractObjectList.OrderBy(t => t.HomeFias)))
                return false;

            return true;
        }

        /// <summary>
        /// Column names are fixed here, and the row's BREAK_ID links it to its house rows.
        /// </summary>
        public DataBreak(ProfileDataHelper dataHelper, DBSetExtension.DBRow row)
        {
            DataHelper = dataHelper;

            AgreementNumber = DataBase.GetDBValue<string>("BREAK_AGREEMENTNUMBER", row);
            Type = DataBase.GetDBValue<string>("BREAK_TYPE", row);
            ServiceType = DataBase.GetDBValue<string>("BREAK_SERVICETYPE", row);
            ResourceType = DataBase.GetDBValue<string>("BREAK_RESOURCETYPE", row);
            StartDate = DataBase.GetDBValue<DateTime?>("BREAK_STARTDATE", row);
            StartTime = DataBase.GetDBValue<string>("BREAK_STARTTIME", row);
            EndDate = DataBase.GetDBValue<DateTime?>("BREAK_ENDDATE", row);
            EndTime = DataBase.GetDBValue<string>("BREAK_ENDTIME", row);
            Reason = DataBase.GetDBValue<string>("BREAK_REASON", row);

            var breakId = DataBase.GetDBValue<object>("BREAK_ID", row);
            // Child rows in the BREAKCO set are selected where BREAK_ID equals this row's id, and
            // each one becomes a contract object.
            ContractObjectList = dataHelper.Client.Set.GetRows("BREAKCO", new object[] { "BREAK_ID", breakId }).Select(p => new DataBreakContractObject(dataHelper, p)).ToList();
        }


        /// <summary>
        /// Falls back to the bare date when the time string does not parse; see GetDate.
        /// </summary>
        internal DateTime? PeriodStart => GetDate(StartDate, StartTime);

        internal DateTime? PeriodEnd => GetDate(EndDate, EndTime);

        /// <summary>
        /// Checks the fields in a fixed order: type, service, resource, start, end order, reason.
        /// The first missing or unrecognized value throws an exception naming the field. The end
        /// and the house list are optional.
        /// </summary>
        public RegistrationPeriodBreakAdd GetCreateData(string VolumeQualityGuid, AgreementInfo agreement)
        {
            var data = new RegistrationPeriodBreakAdd();

            data.VolumeQualityGuid = VolumeQualityGuid;

            if (!string.IsNullOrEmpty(Type))
            {
                // The stored text is compared with each enum value's GetText in turn. Text that
                // matches none of the three throws.
                if (Type == GisGkhHttp.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods.RegistrationPeriodTypeEnum.LIMITATION.GetText())
                    data.Type = Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods.RegistrationPeriodTypeEnum.LIMITATION;
                else if (Type == GisGkhHttp.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods.RegistrationPeriodTypeEnum.PAUSE.GetText())
                    data.Type = Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods.RegistrationPeriodTypeEnum.PAUSE;
                else if (Type == GisGkhHttp.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods.RegistrationPeriodTypeEnum.SUSPENSION.GetText())
                    data.Type = Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods.RegistrationPeriodTypeEnum.SUSPENSION;
                else
                    throw new Exception("Не распознано значение поля \"Тип\"");
            }
            else
                throw new Exception("Не заполнено обязательное поле \"Тип\"");


            //Услуга и ресурс
            var municipalResourcesNsi = DataHelper.Service.GetNsiTariffMunicipalLink();
            // Reads the link list through Service, while the GIS constructor reads the TempData
            // copy.
            if (!string.IsNullOrEmpty(ServiceType))
            {
                // SingleOrDefault throws if two services share the same name, and returns null
                // when none match, which is reported below.
                var service = municipalResourcesNsi.ResultList.SingleOrDefault(p => p.MunicipalService.Name == ServiceType);
                if (service == null)
                    throw new Exception($"В справочнике \"Коммунальные услуги\" не найден элемент со значением {ServiceType}");

                data.MunicipalService = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.MunicipalService()
                {
                    Guid = service.MunicipalService.Guid,
                    Code = service.MunicipalService.Code,
                    Actual = false,
                    LastUpdate = 0,
                    Name = service.MunicipalService.Name
                };

                if (!string.IsNullOrEmpty(ResourceType))
                {
                    // The resource is searched only inside the chosen service, so a resource name
                    // that exists only under another service is not found.
                    var resource = service.PaidResourceRateDimensionUnits.SingleOrDefault(p => p.PaidResource.PaidResourceName == ResourceType);
                    if (resource == null)
                        throw new Exception($"В справочнике \"Коммунальные ресурсы\" не найден элемент связанный со значением \"{ResourceType}\", связанный с Коммунальной услуги \"{ServiceType}\"");
                    data.MunicipalResource = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.MunicipalResource()
                    {
                        Guid = resource.PaidResource.Guid,
                        Code = resource.PaidResource.Code,
                        Name = resource.PaidResource.PaidResourceName
                    };
                }
                else
                    throw new Exception("Не заполнено обязательное поле \"Вид коммунального ресурса\"");

            }
            else
                throw new Exception("Не заполнено обязательное поле \"Вид коммунальной услуги\"");

            //Время перерыва
            if (StartDate != null && !string.IsNullOrEmpty(StartTime))
            {
                // Called for its exception: GetDate swallows parse failures and would silently
                // return the bare date, so this call makes a bad start time fail.
                ParseTime(StartTime);
                data.Start = GetDate(StartDate, StartTime);
            }
            else
                throw new Exception("Не заполнен обязательные блок \"Дата и время начала перерыва\"");


            // The end is optional: a null end date gives a null Finish, and an empty end time
            // gives the end date at midnight; an unrecognized end time throws.
            if (EndDate != null && !string.IsNullOrEmpty(EndTime))
                ParseTime(EndTime);
            data.Finish = GetDate(EndDate, EndTime);

            // Both values are checked only when present. An equal start and end, for example 10:00
            // to 10:00 on the same date, is rejected as well as a reversed order.
            if (PeriodStart != null && PeriodEnd != null && PeriodStart >= PeriodEnd)
                throw new Exception("Дата и время начала перерыва должны быть раньше даты и времени окончания перерыва");

            //Причина перерыва
            if (!string.IsNullOrEmpty(Reason))
                data.Reason = Reason;
            else
                throw new Exception("Не заполнено обязательное поле \"Причина перерыва\"");

            //Жилые дома, в отношении которых устанавливается перерыв
            if (ContractObjectList != null && ContractObjectList.Count > 0)
            {
                // The agreement's houses are fetched once and shared by every contract object's
                // lookup.
                var houses = DataHelper.Service.GetAgreementHouses(agreement.Guid, 100);
                data.Houses = ContractObjectList.Select(p => p.GetCreateData(houses)).ToArray();
            }
            else
                data.Houses = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.House[0];

            return data;
        }

        /// <summary>
        /// Returns null for a null date. Otherwise it adds the parsed hour and minute to the date,
        /// so a midnight date with "14.05" gives 14:05. Any failure, including a null or empty
        /// time, returns the date unchanged.
        /// </summary>
        DateTime? GetDate(DateTime? date, string time)
        {
            if (date == null)
                return null;

            DateTime? resultTime;
            try
            {
                resultTime = ParseTime(time);

                // The hours and minutes are added to whatever time the date already holds; GIS
                // dates come in as midnight through .Date.
                var resultDateTime = date.Value;
                resultDateTime = resultDateTime.AddHours(resultTime.Value.Hour);
                resultDateTime = resultDateTime.AddMinutes(resultTime.Value.Minute);

                return resultDateTime;
            }
            catch
            {
                return date;
            }
        }

        /// <summary>
        /// Tries the ":", space and "." separators in that order with the invariant culture.
        /// Callers use only the Hour and Minute of the result.
        /// </summary>
        DateTime ParseTime(string time)
        {
            var culture = System.Globalization.CultureInfo.InvariantCulture;
            if (DateTime.TryParseExact(time, "HH:mm", culture, System.Globalization.DateTimeStyles.None, out DateTime converted))
                return converted;
            else if (DateTime.TryParseExact(time, "HH mm", culture, System.Globalization.DateTimeStyles.None, out converted))
                return converted;
            else if (DateTime.TryParseExact(time, "HH.mm", culture, System.Globalization.DateTimeStyles.None, out converted))
                return converted;
            else
                throw new Exception($"Не удалось получить значение времени из строки \"{time}\"");
        }
    }
}
