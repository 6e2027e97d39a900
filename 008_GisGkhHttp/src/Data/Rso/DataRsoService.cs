/*
 * Turns one database row of SRCCS_ columns into a service-and-resource supply record and builds a
 * FeedModeDTO from it. FillFromRow reads the plain columns. It matches the service and resource
 * names against the links of the row's SRC contract through GetServiceMunicipal, and looks up the
 * unit name in the OKEI table. GetCreateData then copies the filled values into the DTO.
 */
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks;
using GisGkhHttp.Model.Rso;
using DBSetExtension;
using FenveVik;
using System;
using System.Linq;
using Newtonsoft.Json;
using GisGkhHttp.Model.Rso.PVAFM;

namespace GisGkhHttp.Data.Rso
{
    internal class DataRsoService : DataBase, IEquatable<DataRsoService>
    {
        #region Поля и свойства
        public GisGkhHttp.Model.Rso.PVAFM.CommunalService CommunalService { get; set; }
        public GisGkhHttp.Model.Rso.PVAFM.CommunalResource CommunalResource { get; set; }
        public DateTime? StartSupplyDate { get; set; }
        public DateTime? EndSupplyDate { get; set; }
        public double? Volume { get; set; }
        public Okei Okei { get; set; }
        public string FeedingMode { get; set; }

        public string Guid { get; set; }

        public DataOkei dataOkei;
        #endregion

        public override void FillFromRow(DBRow row)
        {
            Guid = GetDBValue<string>("SRCCS_GUID");
            var serviceType = GetDBValue<string>("SRCCS_SERVICETYPE");
            var municipal = GetDBValue<string>("SRCCS_MUNICIPALRESOURCE");
            // This runs the remote link lookup for every row. If the names match no link,
            // CommunalService and CommunalResource keep their previous values, which are null on a
            // fresh object.
            GetServiceMunicipal(serviceType, municipal);
            StartSupplyDate = GetDBValue<DateTime?>("SRCCS_STARTSUPPLYDATE");
            EndSupplyDate = GetDBValue<DateTime?>("SRCCS_ENDSUPPLYDATE");
            Volume = GetDBValue<double?>("SRCCS_VOLUME");
            var unit = GetDBValue<string>("SRCCS_UNIT");
            // Okei and dataOkei stay null when the column is null or when no OKEI row has that
            // name. The unit is matched by OKEI_NAME, not by code.
            if (unit != null)
            {
                var unitRow = ProfileDataHelper.Client.Set.GetRow("OKEI", "OKEI_NAME", unit);
                if (unitRow != null)
                {
                    dataOkei = new DataOkei(ProfileDataHelper, unitRow);
                    Okei = new Okei { Code = dataOkei.Code };
                }
            }
            FeedingMode = GetDBValue<string>("SRCCS_FEEDINGMODE");
        }

        public DataRsoService(ProfileDataHelper pdf, DBRow row) : base(pdf, row)
        {
        }
        public DataRsoService(ProfileDataHelper pdf, FeedModeDTO rsoFeedMode)
            : base(pdf)
        { }

        /// <summary>
        /// The supply dates read in FillFromRow are not part of this DTO. An unresolved service,
        /// resource or unit goes out as null.
        /// </summary>
        internal FeedModeDTO GetCreateData()
        {
            return new FeedModeDTO
            {
                Guid = Guid,
                CommunalService = CommunalService,
                CommunalResource = CommunalResource,
                Volume = Volume,
                Okei = Okei,
                FeedMode = FeedingMode
            };
        }

        internal void GetServiceMunicipal(string service, string municipal)
        {
            // The links are fetched per call for the contract's Guid (SRC_GUID).
            var contractPauseList = Service.GetNsiContractServiceMunicipalLink(ProfileDataHelper.Client.Set.GetRow("SRC", "SRC_ID", GetDBValue<int>("SRC_ID"))["SRC_GUID"]?.ToString());
            // SingleOrDefault throws if the contract has two links with the same service name and
            // yields null when none matches. The resource is then searched only within that one
            // service's paid resources.
            var municipalServiceLink = contractPauseList.ResultList.Where(p => p.MunicipalService.Name == service).SingleOrDefault();
            var municipalResourcesLink = municipalServiceLink?.PaidResourceRateDimensionUnits.Where(p => p.PaidResource.PaidResourceName == municipal).SingleOrDefault();
            // Both links must be found before either property is set, so a service is never
            // assigned without its resource.
            if (municipalServiceLink != null && municipalResourcesLink != null)
            {
                CommunalService = new CommunalService
                {
                    Code = municipalServiceLink.MunicipalService.Code,
                    Guid = municipalServiceLink.MunicipalService.Guid,
                    Name = municipalServiceLink.MunicipalService.Name
                };
                CommunalResource = new CommunalResource
                {
                    Code = municipalResourcesLink.PaidResource.Code,
                    Guid = municipalResourcesLink.PaidResource.Guid,
                    Name = municipalResourcesLink.PaidResource.PaidResourceName
                };
            }
        }
        /// <summary>
        /// Equality is by reference only, so two objects built from identical rows are not equal.
        /// </summary>
        public bool Equals(DataRsoService other)
        {
            if (Object.ReferenceEquals(this, other) == true) return true;
            return false;
        }

    }
}
