/*
 * Holds one quality indicator of a communal service under a supply contract and turns it into a
 * create request. FillFromRow reads the contract row and the contract-service row, then resolves
 * service and resource through the contract's service links. It finds the measure unit and, for
 * standard indicators, the indicator code and GUID in the contract's reference lists. It then
 * reads the value columns that match the value type. GetCreateData copies all this into a
 * RsoMetricData, adding the GUID for custom indicators and the reference code and GUID for
 * standard ones.
 */
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks;
using GisGkhHttp.Helpers;
using GisGkhHttp.Model;
using GisGkhHttp.Model.Nsi.Result;
using GisGkhHttp.Model.Rso.Metric;
using GisGkhHttp.Model.Rso.PVAFM;
using FenveVik.Helpers;
using System;
using System.Linq;
using GisGkhHttp.Model.Rso.Enums;

namespace GisGkhHttp.Data.Rso
{
	// Регламентированный показатель качества КУ
	class DataRsoMetric : DataBase, IEquatable<DataRsoMetric>
    {
        // Глобальный ИД
        public string Guid { get; set; }
        // Направление изменения
        public int LastUpdate { get; set; }
        // GUID договора
        public string AgreementGuid { get; set; }
        // Муниципальная услуга
        public CommunalService MunicipalService { get; set; }
        // Оплачиваемый ресурс
        public CommunalResource MunicipalResource { get; set; }
        // Показатель
        public Metric Metric { get; set; }
        // Начальное значение регламентного показателя
        public string ValueStart { get; set; }
        // ЕИ показателя по ОКЕИ
        public Measure Measure { get; set; }
        // Тип показателя
        public string MetricType { get; set; }
        // Формат показателя:
        public DRsoFieldType ValueType { get; set; }
        // Дополнительная информация
        public string AdditionalInfo { get; set; }
        // Порядковый индекс для сортировки показателей по возрастанию при экспорте в XLS
        public int SortIndex { get; set; }
        /// <summary>
        /// Set only for the BOOLEAN value type. NUMBER fills only ValueStart, and any other type
        /// fills both ValueStart and ValueEnd.
        /// </summary>
        public bool? BooleanValue { get; set; }
        // Конечное значение если диапазон
        public string ValueEnd { get; set; }
        // Глобальный ИД объекта учета
        public string RsoHouseRootGuid { get; set; }

        /// <summary>
        /// Nothing is read when the contract service row is missing, and every field then keeps its
        /// default. dbrowRso must exist, because SRC_GUID is read from it once the service row is
        /// found.
        /// </summary>
        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            // Процедура по ИД
            DBSetExtension.DBRow dbrowRso = ProfileDataHelper.Client.Set.GetRow("SRC",
             new object[] { "SRC_ID", GetDBValue<int>("SRC_ID") });
            DBSetExtension.DBRow dbrowRsoService = ProfileDataHelper.Client.Set.GetRow("SRCCS",
             new object[] { "SRCCS_ID", GetDBValue<int>("SRCCS_ID") });
            if (dbrowRsoService is not null)
            {
                Guid = GetDBValue<string>("SRCQUAL_GUID");
                AgreementGuid = dbrowRso["SRC_GUID", DBSetExtension.DBRowFieldMode.WithName]!.ToString();
                // Uses AgreementGuid, so SRC_GUID must be read first; service and resource stay null
                // when the pair is not found in the contract's links.
                GetServiceMunicipal(dbrowRsoService["SRCCS_SERVICETYPE", DBSetExtension.DBRowFieldMode.WithName]!.ToString(),
                    dbrowRsoService["SRCCS_MUNICIPALRESOURCE", DBSetExtension.DBRowFieldMode.WithName]!.ToString());
                MetricType = GetDBValue<string>("SRCQUAL_TYPE");
                AdditionalInfo = GetDBValue<string>("SRCQUAL_ADDITIONAL");
                string okeiName = GetDBValue<string>("SRCQUAL_OKEI");
                // okei is taken by either national or international symbol; if none matches,
                // Measure is left without a GUID or code.
                OkeiResult okei = Service.GetNsiOkeiActual(AgreementGuid).Where(p => (p.NationalSymbolName == okeiName || p.InternationalSymbolName == okeiName)).FirstOrDefault();
                // Measure is never null after this point, so GetCreateData can read its GUID and
                // code.
                Measure = okei is null ? new Measure() : new Measure()
                {
                    Guid = okei.Guid,
                    Code = okei.Code,
                };
                // The metric name comes from SRCQUAL_NAME for CUSTOM and from SRCQUAL_INDICATOR
                // for GENERAL. Any other type leaves the name null.
                Metric = new Metric();
                // Если пользовательский
                if (MetricType == "CUSTOM")
                    Metric.Name = GetDBValue<string>("SRCQUAL_NAME");
                // Если стандартный
                if (MetricType == "GENERAL")
                {
                    Metric.Name = GetDBValue<string>("SRCQUAL_INDICATOR");
                    // Looks up the indicator by name in the contract's quality index list. With no
                    // match, the code and GUID stay null and only the name is sent.
                    var res = Service.GetNsiContractServiceQualityIndexResource(AgreementGuid).ResultList.Where(p => p.IndexName == Metric.Name).FirstOrDefault();
                    if(res is not null)
                    {
                        Metric.Code = res.Code;
                        Metric.Guid = res.Guid;
                    }
                }
                // ValueType.ToString() gives the enum member name, so the checks below compare
                // against member names.
                ValueType = GetDBValue<string>("SRCQUAL_VALUETYPE").ToEnumValue<DRsoFieldType>();
                if (ValueType.ToString() == "NUMBER")
                {
                    ValueStart = GetDBValue<string>("SRCQUAL_VALUE");
                    return;
                }
                if (ValueType.ToString() == "BOOLEAN")
                {
                    // True only when SRCQUAL_CORRESPOND equals the literal "Да"; any other value,
                    // including null, gives false.
                    BooleanValue = Convert.ToBoolean(GetDBValue<string>("SRCQUAL_CORRESPOND") == "Да" ? 1 : 0);
                    return;
                }
                // Any other value type is treated as a range with a start and an end value.
                ValueStart = GetDBValue<string>("SRCQUAL_STARTRANGE");
                ValueEnd = GetDBValue<string>("SRCQUAL_ENDRANGE");
            }
        }

        public DataRsoMetric(ProfileDataHelper pdf, DBSetExtension.DBRow row) : base(pdf, row) 
        { 
        }
        public DataRsoMetric(ProfileDataHelper pdf, RsoMetricData rsoMetricEdit) : base(pdf)
        {}

        internal RsoMetricData GetCreateData()
        {
            // Measure and Metric are rebuilt from name, GUID and code, while the service and
            // resource objects are passed as they are. Both Measure and Metric must be non-null,
            // which FillFromRow ensures only when the contract service row was found.
            RsoMetricData rsoMetricData = new()
            {
                AgreementGuid = AgreementGuid,
                AdditionalInfo = AdditionalInfo,
                Measure = new Measure()
                {
                    Guid = Measure.Guid,
                    Code = Measure.Code,
                },
                Metric = new Metric()
                {
                    Name = Metric.Name,
                },
                MetricType = MetricType,
                MunicipalService = MunicipalService,
                MunicipalResource = MunicipalResource,
                ValueStart = ValueStart,
                ValueEnd = ValueEnd,
                BooleanValue = BooleanValue,
                ValueType = ValueType,
            };
            // Only CUSTOM indicators carry this object's GUID. GENERAL ones carry the reference
            // code and GUID instead, and other types carry neither.
            if(MetricType == "CUSTOM")
            {
                rsoMetricData.Guid = Guid;
            }
            if(MetricType == "GENERAL")
            {
                rsoMetricData.Metric.Code = Metric.Code;
                rsoMetricData.Metric.Guid = Metric.Guid;
            }
            return rsoMetricData;
        }

        internal void GetServiceMunicipal(string service, string municipal)
        {
            // SingleOrDefault throws if more than one link has the same service name, or if more
            // than one paid resource matches the resource name.
            var munic = Service.GetNsiContractServiceMunicipalLink(AgreementGuid).ResultList.Where(p => p.MunicipalService.Name == service)
                .SingleOrDefault();
            var municRes = munic?.PaidResourceRateDimensionUnits.Where(p => p.PaidResource.PaidResourceName == municipal).SingleOrDefault();
            // Both fields are set only when both the service and the resource are found; otherwise
            // they are left unchanged.
            if(munic is not null)
            {
                if(municRes is not null)
                {
                    MunicipalService = new CommunalService()
                    {
                        Code = munic.MunicipalService.Code,
                        Guid = munic.MunicipalService.Guid,
                        Name = munic.MunicipalService.Name,
                    };
                    MunicipalResource = new CommunalResource()
                    {
                        Code = municRes.PaidResource.Code,
                        Guid = municRes.PaidResource.Guid,
                        Name = municRes.PaidResource.PaidResourceName,
                    };
                }
            }
        }
        /// <summary>
        /// True only when this == other holds; no field is compared.
        /// </summary>
        public bool Equals(DataRsoMetric other)
        {
            if (this == other)
            {
                return true;
            }
            return false;
        }
    }
}
