/*
 * Builds a GIS Appeal payload from an appeal record and its house rows. FillFromRow reads
 * agreement number, service, resource, date and time. It also loads every APPEALCO row with the
 * same APPEAL_ID as a DataAppealCO. GetCreateData joins date and time, resolves the service and
 * then the resource by exact name in the tariff-municipal link directory, and resolves each house
 * against the houses of the given agreement. It then uploads act and expertise files from folders
 * keyed by date, time, service and resource. A missing required value or an unmatched directory
 * entry raises an exception with a user-facing message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBSetExtension;
using System.Globalization;
using GisGkhHttp.Model.PublicServiceVolumeAndQualityInformation.Appeal;
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation;
using GisGkhHttp.Model.FileData;

namespace GisGkhHttp.Data.Appeals
{
    class DataAppeal : DataBase
    {
        #region Получаемые из базы данные

        public string AgreementNumber { get; set; }
        public string ServiceType { get; set; }
        public string Resource { get; set; }
        public DateTime? Date { get; set; }
        public string Time { get; set; }
        public List<DataAppealCO> ContractObjectList { get; set; }



        #endregion

        #region Ctor
        public DataAppeal(ProfileDataHelper dataHelper, DBRow row) 
            : base (dataHelper, row)
        { }
        #endregion

        #region Заполнение
        public override void FillFromRow(DBRow row)
        {
            AgreementNumber = GetDBValue<string>("APPEAL_AGREEMENTNUMBER", row);
            ServiceType = GetDBValue<string>("APPEAL_SERVICE", row);
            Resource = GetDBValue<string>("APPEAL_RESOURCE", row);
            Date = GetDBValue<DateTime?>("APPEAL_DATE", row);
            Time = GetDBValue<string>("APPEAL_TIME", row);
            //Код для получения идентификатора жилого дома
            ContractObjectList = (from DBRow houseRow in ProfileDataHelper.Set.GetRows("APPEALCO", "APPEAL_ID", GetDBValue<object>("APPEAL_ID", row))
                                 select new DataAppealCO(this.ProfileDataHelper, houseRow)).ToList();
        }
        #endregion

        /// <summary>
        /// Date and Time must both be set. Besides being required, Date.Value is also used later to
        /// locate the file folders.
        /// </summary>
        public Appeal GetCreateData(string VolumeQualityGuid, AgreementInfo agreement)
        {
            Appeal appeal = new Appeal();
            if (Date != null && !string.IsNullOrEmpty(Time))
            {
                appeal.Date = GetDate(Date, Time);
            } else throw new Exception("Не заполнен обязательные блок \"Дата и время обращения\"");

            // The directory is fetched on every call. It is searched by name below rather than by
            // id.
            var service = this.ProfileDataHelper.Service.GetNsiTariffMunicipalLink();

            if (!string.IsNullOrEmpty(ServiceType))
            {
                // SingleOrDefault yields null when nothing matches, which gives the explicit
                // message. It throws its own exception when more than one entry has the same name.
                var find = service.ResultList.Where(p => p.MunicipalService.Name == ServiceType).SingleOrDefault();
                if (find == null) throw new Exception($"В справочнике \"Коммунальные услуги\" не найден элемент со значением {ServiceType}");
                appeal.MunicipalService = new MunicipalService()
                {
                    Guid = find.MunicipalService.Guid,
                    Code = find.MunicipalService.Code,
                    Actual = false,
                    LastUpdate = 0,
                    Name = find.MunicipalService.Name
                };
                // The resource is searched only among the paid resources linked to the chosen
                // service. A resource name that exists only under a different service therefore
                // fails here.
                if (!string.IsNullOrEmpty(Resource))
                {
                    var findPaid = find.PaidResourceRateDimensionUnits.Where(p => p.PaidResource.PaidResourceName == Resource).SingleOrDefault();
                    if (findPaid == null) throw new Exception($"В справочнике \"Коммунальные ресурсы\" не найден элемент связанный со значением \"{Resource}\", связанный с Коммунальной услуги \"{ServiceType}\"");
                    appeal.MunicipalResource = new MunicipalResource()
                    {
                        Guid = findPaid.PaidResource.Guid,
                        Code = findPaid.PaidResource.Code,
                        Name = findPaid.PaidResource.PaidResourceName
                    };
                } else throw new Exception("Не заполнено обязательное поле \"Вид коммунального ресурса\"");
            } else throw new Exception("Не заполнено обязательное поле \"Вид коммунальной услуги\"");
            // The agreement's houses are fetched only when there are contract objects to resolve.
            // Each object must match exactly one of those houses.
            if (ContractObjectList != null && ContractObjectList.Count > 0)
            {
                var houses = ProfileDataHelper.Service.GetAgreementHouses(agreement.Guid, 100);
                appeal.Houses = ContractObjectList.Select(p => p.GetCrateData(houses)).ToArray();

            }
            else
            {
                // With no contract objects, Houses is an empty array rather than null.
                appeal.Houses = new GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks.House[] { };
            }
            #region Акты и результаты проведения контрольных мероприятий
            //Акты проведения проверок
            var actsPath = this.ProfileDataHelper.FileHelper.GetVerificationActsFolder(Date.Value, Time, ServiceType, Resource);
            // The null-conditional means Acts stays null if the upload returns null. Acts are
            // uploaded with flag true, while expertise results below use false.
            appeal.Acts = this.UploadFilesShortInfo(actsPath, true)?.Select(p => p.GetActData()).ToArray();

            //Документы с результатами проведения контрольных мероприятий
            var PathExam = this.ProfileDataHelper.FileHelper.GetQualityExamResultFolder(Date.Value, Time, ServiceType, Resource);
            appeal.ExpertiseResults = this.UploadFilesShortInfo(PathExam, false)?.Select(p => p.GetExpertiseResulData()).ToArray();
            appeal.VolumeQualityGuid = VolumeQualityGuid;
            #endregion
            return appeal;
        }

        /// <summary>
        /// Returns the date with the parsed hours and minutes added. For example, a midnight date
        /// with "09:30" becomes 09:30 on that day. If the time cannot be parsed, the exception from
        /// ParseTime is swallowed and the date is returned unchanged. Any time already present in
        /// the date is added to, not replaced.
        /// </summary>
        private DateTime? GetDate(DateTime? date, string time)
        {
            if (date == null) return null;
            try
            {
                var time1 = ParseTime(time);
                // Only Hour and Minute of the parsed value are used; its date part is ignored.
                DateTime time2 = (DateTime)date;

                time2 = time2.AddHours(time1.Hour);
                time2 = time2.AddMinutes(time1.Minute);
                return time2;
            }
            catch
            {
                return date;
            }
        }

        /// <summary>
        /// Tries the colon, space and dot separators in that order with the invariant culture,
        /// returning the first that parses. Any other form throws.
        /// </summary>
        private DateTime ParseTime(string time)
        {
            CultureInfo provider = CultureInfo.InvariantCulture;
            DateTime dateTime;

            if (DateTime.TryParseExact(time, "HH:mm", provider, DateTimeStyles.None, out dateTime)) return dateTime;
            if (DateTime.TryParseExact(time, "HH mm", provider, DateTimeStyles.None, out dateTime)) return dateTime;
            if (DateTime.TryParseExact(time, "HH.mm", provider, DateTimeStyles.None, out dateTime)) return dateTime;
            throw new Exception($"Не удалось получить значение времени из строки \"{time}\"");
        }

    }
}
