/*
 * Lazily caches reference dictionaries and per-house lists fetched through an authorized
 * GisService, so each dataset is requested at most once per TemporaryData instance and then
 * reused. Each property checks its backing field for null, calls the matching Service method on
 * first access and returns the stored value from then on; there is no expiry or reload. Per-house
 * lookups keep dictionaries that are created on first use and keyed by the house GUID, FIAS code
 * or room request. The constructor must succeed first, because every loader goes through the
 * Service it stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GisGkhHttp.Model;
using GisGkhHttp.Model.Nsi;
using GisGkhHttp.Model.Nsi.Result;
using GisGkhHttp.Model.Votes;
using GisGkhHttp.Model.Houses.Apartment;
using GisGkhHttp.Model.Houses.AdditionalClasses;
using GisGkhHttp.Model.Houses.Rooms;
using GisGkhHtml.Model.MeteringDevices;
using GisGkhHtml.Model.MeteringDevices.MeteringDeviceArchive;
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriodBreaks;
using GisGkhHttp.Model.Voting.AdditionalClasses;

namespace GisGkhHttp
{
    public partial class ProfileDataHelper
    {
    }

    public class TemporaryData
    {
        /// <summary>
        /// Set once in the constructor and used by every loader below.
        /// </summary>
        private GisService Service;


        NsiDefaultType[] ptOkei;


        NsiDictionaryTable ptRequiredServices;

        Datum[] ptGeneralMeetingDecisionsType;

        DocumentTypeResult[] ptNsiDocumentTypes;

        MajorRepairsFormingMethod[] ptRepairsFormingMethods;

        HouseManagementType[] ptHouseManagementTypes;

        Model.Nsi.Result.MunicipalResource[] municipalResources;
        MunicipalResourceAndMeteringDeviceOkeiUnitLink[] municipalResourceAndMeteringDeviceOkeiUnitLink;
        List<MeteringDeviceInfo> meteringDevices;

        Model.Nsi.Result.DeviceType[] meteringDeviceTypes;

        /// <summary>
        /// Created lazily by the Get… methods; each entry is filled once per key and never
        /// refreshed.
        /// </summary>
        Dictionary<string, ApartmentInfo[]> houseApartments;
        Dictionary<string, PorchSummary[]> housePorches;
        Dictionary<RoomSearchRequest, RoomInfo[]> rooms;

        Dictionary<string, Address> addresses;

        TariffTypes[] meteringDeviceTariffTypes;

        CalibirationInterval[] calibrationIntervals;

        Model.Nsi.Result.DeviceType[] deviceTypes;
        MunicipalServiceOkeiLinkResource getNsiTariffMunicipalLink;
        LifeCycleStageResult[] getLifeCycleStage;
        DeviceArchivingReasonRef[] deviceArchivingReasons;
        Model.AgreementInfo.AgreementInfo[] agreementInfoRUNNING;
        /// <summary>
        /// The authorization check runs before Service is stored, so an instance can only exist
        /// over an authorized service; otherwise a plain Exception is thrown.
        /// </summary>
        public TemporaryData(GisGkhHttpClient Client)
        {
            if (!Client.Service.Authorized) 
                throw new Exception("Client should be authorized");
            Service = Client.Service;
        }

        /// <summary>
        /// Единицы измерения
        /// </summary>
        public NsiDefaultType[] Okei
        {
            get
            {
                // Caching keys on null, so a loader that yields null is simply called again on the
                // next access.
                if (ptOkei == null) LoadOkei();
                return ptOkei;
            }
        }
        void LoadOkei()
        {
            // Asks only for actual entries of the "Okei" dictionary; the result is copied into an
            // array for the cache.
            DictionaryNodeRequest request = new DictionaryNodeRequest() { Actual = true, NsiObjectName = "Okei" };
            ptOkei = Service.GetNsiRootsAndChilds(request, "AdditionalServiceType").ToArray();
        }


        /// <summary>
        /// Работы и услуги
        /// </summary>
        public NsiDictionaryTable RequiredServices
        {
            get
            {
                if (ptRequiredServices == null) LoadReqWorks();
                return ptRequiredServices;
            }
        }
        void LoadReqWorks()
        {
            ptRequiredServices = Service.GetNsiDictionaryTable("RequiredService");
        }

        /// <summary>
        /// Повестка дня общего собрания
        /// </summary>
        public Datum[] GeneralMeetingDecisionsType
        {
            get
            {
                if (ptGeneralMeetingDecisionsType == null) LoadGeneralMeetingDecisionsType();
                return ptGeneralMeetingDecisionsType;
            }
        }
        void LoadGeneralMeetingDecisionsType()
        {
            // Every row's FieldValue2 has trailing whitespace removed in place, e.g. "Text  "
            // becomes "Text"; a row whose FieldValue2 is null would throw here.
            List<Datum> data = Service.GetNsiDictionaryTable("GeneralMeetingDecisionsType").Data.ToList();
            List<Datum> datumList = new List<Datum>();
            foreach (var item in data)
            {
                item.FieldValue2 = item.FieldValue2.TrimEnd();
                datumList.Add(item);
            }
            ptGeneralMeetingDecisionsType = datumList.ToArray();            
        }

        public DocumentTypeResult[] NsiDocumentTypes
        {
            get
            {
                if (ptNsiDocumentTypes == null) LoadDocumentTypes();
                return ptNsiDocumentTypes;
            }
        }
        void LoadDocumentTypes()
        {
            ptNsiDocumentTypes = Service.GetNsiIndividualsRegistryDocumentTypes();
        }

        public MajorRepairsFormingMethod[] RepairsFormingMethods
        {
            get
            {
                if (ptRepairsFormingMethods == null) LoadRepairsFormingMethods();
                return ptRepairsFormingMethods;
            }
        }
        void LoadRepairsFormingMethods()
        {
            // Only ResultList is kept; the rest of the returned wrapper is dropped.
            ptRepairsFormingMethods = Service.GetNsiVotingMajorRepairsFormingMethods().ResultList;
        }

        public HouseManagementType[] HouseManagementTypes
        {
            get
            {
                if (ptHouseManagementTypes == null) LoadHouseManagementTypes();
                return ptHouseManagementTypes;
            }
        }
        void LoadHouseManagementTypes()
        {
            ptHouseManagementTypes = Service.GetNsiHouseManagmentTypes();
        }

        public Model.Nsi.Result.MunicipalResource[] MunicipalResources
        {
            get
            {
                if (municipalResources == null)
                    municipalResources = Service.GetNsiDeviceMunicipalResources();
                return municipalResources;
            }
        }
        public MunicipalResourceAndMeteringDeviceOkeiUnitLink[] MunicipalResourceAndMeteringDeviceOkeiUnitLink
        {
            get
            {
                if (municipalResourceAndMeteringDeviceOkeiUnitLink == null)
                    municipalResourceAndMeteringDeviceOkeiUnitLink = Service.GetMunicipalResourceAndMeteringDeviceOkeiUnitLinks();
                return municipalResourceAndMeteringDeviceOkeiUnitLink;
            }
        }






        /// <summary>
        /// A private auto-property rather than a field, but it follows the same
        /// null-means-not-loaded rule.
        /// </summary>
        Model.Nsi.Result.MunicipalService[] ptMunicipalServices { get; set; }
        public Model.Nsi.Result.MunicipalService[] MunicipalServices
        {
            get
            {
                if (ptMunicipalServices == null) LoadMunicipalService(); return ptMunicipalServices;
            }
        }
        void LoadMunicipalService()
        {
            ptMunicipalServices = Service.GetNsiDeviceMunicipalServices();
        }

        public List<MeteringDeviceInfo> MeteringDevices
        {
            get
            {
                // Items are copied into a List that callers receive directly, so any Add or Remove
                // they make changes the cached list for later callers too.
                if (meteringDevices == null)
                    meteringDevices = Service.GetDeviceList().Items.ToList();
                return meteringDevices;
            }
        }

        public Model.Nsi.Result.DeviceType[] MeteringDeviceTypes
        {
            get
            {
                // Device types are cached both here and in DeviceTypes; each property calls
                // GetNsiDeviceTypes on its own first access.
                if (meteringDeviceTypes == null) LoadMeteringDeviceTypes();
                return meteringDeviceTypes;
            }
        }
        private void LoadMeteringDeviceTypes()
        {
            meteringDeviceTypes = Service.GetNsiDeviceTypes();
        }

        public ApartmentInfo[] GetHouseApartments(string houseGuid)
        {
            // A null houseGuid would make ContainsKey throw, since Dictionary rejects null keys.
            if (houseApartments == null) houseApartments = new Dictionary<string, ApartmentInfo[]>();
            if (!houseApartments.ContainsKey(houseGuid))
            {
                // A null response or a null Items both become an empty array, which is cached so
                // houses without apartments are not requested again.
                var apartments = Service.GetApartmentList(houseGuid)?.Items;
                if (apartments == null) apartments = new ApartmentInfo[] { };
                houseApartments.Add(houseGuid, apartments);
            }
            return houseApartments[houseGuid];
        }
        public PorchSummary[] GetHousePorches(string houseGuid)
        {
            if (housePorches == null) housePorches = new Dictionary<string, PorchSummary[]>();
            if (!housePorches.ContainsKey(houseGuid))
            {
                // Same pattern as apartments: a missing or null PorchSummary is stored as an empty
                // array.
                var porches = Service.GetPorches(houseGuid)?.PorchSummary;
                if (porches == null) porches = new PorchSummary[] { };
                housePorches.Add(houseGuid, porches);
            }
            return housePorches[houseGuid];
        }

        public RoomInfo[] GetHouseRooms(string houseGuid = null, string apartmentGuid = null)
        {
            if (rooms == null) rooms = new Dictionary<RoomSearchRequest, RoomInfo[]>();
            // The cache key is found by comparing both GUIDs instead of a dictionary lookup, so a
            // call with the same values reuses the earlier entry even though a new
            // RoomSearchRequest is built each time; calling with no arguments matches the key
            // whose GUIDs are both null.
            var request = rooms.Keys.FirstOrDefault(r => r.HouseGuid == houseGuid && r.ApartmentGuid == apartmentGuid);
            if (request == null)
            {
                request = new RoomSearchRequest()
                {
                    HouseGuid = houseGuid,
                    ApartmentGuid = apartmentGuid,
                };
                // The service request carries only ApartmentGuid; houseGuid affects the cache key
                // but not the query, and Items is stored exactly as returned.
                rooms.Add(request, Service.GetRoomList(new RoomSearchRequest() { ApartmentGuid = apartmentGuid }).Items);
            }

            return rooms[request];
        }

        public Address GetAddress(string houseFIAS)
        {
            if (addresses == null) addresses = new Dictionary<string, Address>();
            if (!addresses.ContainsKey(houseFIAS))
            {
                // Whatever GetAddressHouse returns, including null, is stored, so unlike the lazy
                // properties a null address is not requested again.
                addresses.Add(houseFIAS, Service.GetAddressHouse(houseFIAS));
            }
            return addresses[houseFIAS];
        }

        public TariffTypes[] MeteringDeviceTariffTypes
        {
            get
            {
                if (meteringDeviceTariffTypes == null)
                    meteringDeviceTariffTypes = Service.GetNsiDeviceTariffTypes();
                return meteringDeviceTariffTypes;
            }
        }
        public CalibirationInterval[] CalibrationIntervals
        {
            get
            {
                if (calibrationIntervals == null)
                    calibrationIntervals = Service.GetNsiDeviceCalibirationIntervals();
                return calibrationIntervals;
            }
        }

        public Model.Nsi.Result.DeviceType[] DeviceTypes
        {
            get
            {
                // Separate cache from MeteringDeviceTypes even though both use GetNsiDeviceTypes.
                if (deviceTypes == null)
                    deviceTypes = Service.GetNsiDeviceTypes();
                return deviceTypes;
            }
        }
        public MunicipalServiceOkeiLinkResource GetNsiTariffMunicipalLink
        {
            get
            {
                if (getNsiTariffMunicipalLink == null)
                    getNsiTariffMunicipalLink = Service.GetNsiTariffMunicipalLink();
                return getNsiTariffMunicipalLink;
            }
        }
        public LifeCycleStageResult[] GetLifeCycleStagek
        {
            get
            {
                if (getLifeCycleStage == null)
                    getLifeCycleStage = Service.GetLifeCycleStage();
                return getLifeCycleStage;
            }
        }

        public DeviceArchivingReasonRef[] DeviceArchivingReason
        {
            get
            {
                if (deviceArchivingReasons == null)
                    deviceArchivingReasons = Service.GetNsiDeviceArchiveReasons();
                return deviceArchivingReasons;
            }
        }

        public Model.AgreementInfo.AgreementInfo[] AgreementInfoRUNNING
        {
            get
            {
                // Only agreements in RUNNING status are fetched and cached; other statuses are not
                // covered by this property.
                if (agreementInfoRUNNING == null)
                    agreementInfoRUNNING = Service.GetAgreementList(Model.Enums.ManagementAgreementStatus.RUNNING);
                return agreementInfoRUNNING;
            }
        }
    }    
}
