/*
 * Turns a group of database rows for one house into the services section of a contract object. The
 * DataObjectServices constructor reads MOSERVICE_TYPE on each row and wraps it as a communal or
 * additional service, handing each wrapper the same ProfileDataHelper. GetCreateData then has each
 * wrapper build its item against the agreement, collapses items that share a service GUID, and
 * fills the header fields from the managed object and the agreement. Each wrapper looks up its
 * service name in reference data reached through the helper, so that data must be available when
 * GetCreateData runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBSetExtension;
using GisGkhHttp.Helpers;
using GisGkhHttp.Model.Managment.ContractObjectService;
using GisGkhHttp.Model.Managment.Agreement.AgreementData;
using GisGkhHttp.Model.Managment.Agreement.AdditionalClasses;
using GisGkhHttp.Model.Nsi;
using GisGkhHttp.Model.Nsi.Result;

namespace GisGkhHttp.Data.NsiCustom.ContractObject
{
    public class DataObjectServices
    {
        public List<DataObjectAdditionalService> AdditionalServiceList { get; set; }
        public List<DataObjectMunicipalService> MunicipalServiceList { get; set; }
        public string HomeFias { get; set; }
        public string Address { get; set; }

        private ProfileDataHelper dataHelper;

        /// <summary>
        /// The group key is dynamic, so it must expose HomeFias and Address, or the lookup fails at
        /// runtime. A row of type 1 becomes a communal service and a row of type 2 an additional
        /// one. Any other type, null included, throws, so one bad row stops the whole group.
        /// </summary>
        public DataObjectServices(ProfileDataHelper dataHelper, IGrouping<dynamic, DBRow> fiasGroup)
        {
            this.dataHelper = dataHelper;
            HomeFias = fiasGroup.Key.HomeFias;
            Address = fiasGroup.Key.Address;

            // These locals hide the properties of the same name. A property is assigned only when
            // its list gets at least one row, so an empty category leaves it null rather than an
            // empty list.
            List<DataObjectAdditionalService> AdditionalServiceList = new List<DataObjectAdditionalService>();
            List<DataObjectMunicipalService> MunicipalServiceList = new List<DataObjectMunicipalService>();

            foreach (DBRow row in fiasGroup)
            {
                long? type = DataBase.GetDBValue<long?>("MOSERVICE_TYPE", row);

                if (type == 1)
                {
                    MunicipalServiceList.Add(new DataObjectMunicipalService(dataHelper, row));
                }
                else if (type == 2)
                {
                    AdditionalServiceList.Add(new DataObjectAdditionalService(dataHelper, row));
                }
                else
                {
                    throw new Exception("type может быть 1(КомУслуга) или 2(ДопУслуга)");
                }
            }

            if (AdditionalServiceList.Count != 0)
            {
                this.AdditionalServiceList = AdditionalServiceList;
            }
            if (MunicipalServiceList.Count != 0)
            {
                this.MunicipalServiceList = MunicipalServiceList;
            }
        }

        /// <summary>
        /// For example, if three additional rows name two distinct reference services, three items
        /// are built and two remain after the distinct step. A list that was never assigned stays
        /// null through the null-conditional calls and becomes an empty array at the end.
        /// ManagedByOrg is true whenever the agreement has a management organisation GUID.
        /// </summary>
        public ContractObjectServices GetCreateData(ManagedObject managedObject, AgreementData agreement)
        {
            ContractObjectServices result = new ContractObjectServices();
            result.AdditionalServiceList = AdditionalServiceList?.Select(p => p.GetCreateData(agreement)).ToArray();
            result.CommunalServiceList = MunicipalServiceList?.Select(p => p.GetCreateData(agreement)).ToArray();

            // When a list is null, Length yields null and the message ends after the label with no
            // number.
            dataHelper.Client.OnLog($"Дополнительные услуги для ОЖФ - количество {result.AdditionalServiceList?.Length}");
            dataHelper.Client.OnLog($"Коммунальные услуги для ОЖФ - количество {result.CommunalServiceList?.Length}");

            // The agreement GUID serves as both the base document and the document of the contract
            // object.
            result.BaseDocumentGuid = agreement.Guid;
            result.DocumentGuid = agreement.Guid;
            result.ManagedDateStart = agreement.EffectiveDate;
            result.ManagedDateEnd = agreement.EndDate;
            result.ManagedByOrg = agreement.ManagementOrgGuid != null;
            result.Published = managedObject.Published;
            result.LastUpdate = agreement.LastUpdate;
            result.Guid = managedObject.Guid;
            result.FiasHouseAddress = managedObject.FiasHouseAddress;
            // Items are collapsed by the GUID of the resolved reference service, not by the name
            // read from the row.
            result.AdditionalServiceList = result.AdditionalServiceList?.DistinctBy(p => p.Service.Guid).ToArray();
            result.CommunalServiceList = result.CommunalServiceList?.DistinctBy(p => p.Service.Guid).ToArray();

            // Empty arrays replace nulls, so the result always carries both lists.
            if (result.AdditionalServiceList == null)
            {
                result.AdditionalServiceList = new AdditionalServiceCO[0];
            }

            if (result.CommunalServiceList == null)
            {
                result.CommunalServiceList = new CommunalServiceCO[0];
            }

            return result;
        }
    }


    /// <summary>
    /// Holds one additional-service row: its name, which is used to find the reference entry, and
    /// its providing dates.
    /// </summary>
    public class DataObjectAdditionalService
    {
        public string ServiceName { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Services listed for a managed object are the ones its management agreement provides;
        /// the database keeps no flag that says otherwise, so this is true unless a caller clears it.
        /// </summary>
        public bool IsEnvisagedByManagingContract { get; set; } = true;


        private ProfileDataHelper dataHelper;

        public DataObjectAdditionalService(ProfileDataHelper dataHelper, DBRow additionalServiceRow)
        {
            this.dataHelper = dataHelper;
            ServiceName = DataBase.GetDBValue<string>("MOSERVICE_NAME", additionalServiceRow);
            StartDate = DataBase.GetDBValue<DateTime?>("MOSERVICE_STARTDATE", additionalServiceRow);
            EndDate = DataBase.GetDBValue<DateTime?>("MOSERVICE_ENDDATE", additionalServiceRow);
        }

        internal AdditionalServiceCO GetCreateData(AgreementData agreement)
        {
            // The name is compared with the text of FieldValue2 on each reference entry.
            // SingleOrDefault throws if more than one entry matches, and gives null, handled
            // below, if none does.
            NsiDefaultType nsiAddintionalService = dataHelper.Service.GetAdditionalServices().Where(p => p.FieldValue2.ToString() == ServiceName).SingleOrDefault();
            if (nsiAddintionalService == null)
            {
                throw new Exception($"Не найдена дополнительная услуга \"{ServiceName}\". Проверьте ее наличие и актуальность в справочнике");
            }

            AdditionalServiceCO result = new AdditionalServiceCO();

            // Individual residential agreements take their dates as DateFrom/DateTo and link the
            // agreement as the base document. Every other type uses the providing dates, and
            // OrganizationSendPayment gets the agreement GUID.
            if(agreement.AgreementType == ContractType.IndividualResidental)
            {
                result.DateFrom = StartDate;
                result.DateTo = EndDate;
                result.BaseDocumentGuid = agreement.Guid;
            }
            else
            {
                result.ProvidingDateStart = StartDate;
                result.ProvidingDateFinish = EndDate;
                result.OrganizationSendPayment = agreement.Guid;
            }
                
            // A null Guid with status ADDED marks the item as a new entry rather than an update of
            // an existing one.
            result.Guid = null;
            result.Status = "ADDED";
            result.Service = new ServiceAdditonal()
            {
                Code = nsiAddintionalService.FieldValue1.ToString(),
                Guid = nsiAddintionalService.Guid,
                Actual = true
            };
            return result;
        }
    }

    /// <summary>
    /// Holds one communal-service row with the same fields as the additional service. It is
    /// resolved against a different reference list.
    /// </summary>
    public class DataObjectMunicipalService
    {
        public string ServiceName { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Services listed for a managed object are the ones its management agreement provides;
        /// the database keeps no flag that says otherwise, so this is true unless a caller clears it.
        /// </summary>
        public bool IsEnvisagedByManagingContract { get; set; } = true;


        private ProfileDataHelper dataHelper;

        public DataObjectMunicipalService(ProfileDataHelper dataHelper, DBRow municipalServiceRow)
        {
            this.dataHelper = dataHelper;
            ServiceName = DataBase.GetDBValue<string>("MOSERVICE_NAME", municipalServiceRow);
            StartDate = DataBase.GetDBValue<DateTime?>("MOSERVICE_STARTDATE", municipalServiceRow);
            EndDate = DataBase.GetDBValue<DateTime?>("MOSERVICE_ENDDATE", municipalServiceRow);
        }

        internal CommunalServiceCO GetCreateData(AgreementData agreement)
        {
            // Communal services are matched by Name against the client's tempData list.
            // SingleOrDefault throws when more than one entry has this name.
            var nsiMunicipalService = dataHelper.Client.tempData.MunicipalServices.Where(p => p.Name == ServiceName).SingleOrDefault();

            CommunalServiceCO result = new CommunalServiceCO()
            {
                Guid = null,
                Status = "ADDED",
                Service = new ServiceCommunal()
                {
                    Guid = nsiMunicipalService.Guid,
                    Code = nsiMunicipalService.Code,
                },
            };

            // Uses the same split as the additional service: individual residential agreements get
            // DateFrom/DateTo with a base document, and other types get providing dates and the
            // paying organisation.
            if (agreement.AgreementType == ContractType.IndividualResidental)
            {
                result.DateFrom = StartDate;
                result.DateTo = EndDate;
                result.BaseDocumentGuid = agreement.Guid;
            }
            else
            {
                result.ProvidingDateStart = StartDate;
                result.ProvidingDateFinish = EndDate;
                result.OrganizationSendPayment = agreement.Guid;
            }

            return result;
        }
    }
}
