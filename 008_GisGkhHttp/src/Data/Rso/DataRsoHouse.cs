/*
 * Holds one housing object served by a resource supply contract and turns it into request payloads
 * for the portal. FillFromRow builds it from local database rows. The contract row gives the
 * supplier GUID used for the house-type and address lookups, and each linked pair row becomes a
 * DataRsoHouseService whose create data forms the service list. The second constructor builds the
 * same shape from portal RsoHouseData instead. GetCreateData and GetEditData both go through
 * ConvertFiasHouseAddress and ConvertRsoHouseServiceList, whose create flag drops the fields a
 * create request leaves out. Equals compares identity, address references and services field by
 * field.
 */
using GisGkhHttp.Helpers;
using GisGkhHttp.Model;
using GisGkhHttp.Model.Nsi.Result;
using GisGkhHttp.Model.Rso.House;
using GisGkhHttp.Model.Rso.Metric;
using GisGkhHttp.Model.Rso.PVAFM;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using HouseType = GisGkhHttp.Model.Rso.House.HouseType;

namespace GisGkhHttp.Data.Rso
{
	// Объекты ЖФ дома
	class DataRsoHouse : DataBase, IEquatable<DataRsoHouse>
    {
        /// <summary>
        /// Portal GUID of the object, read from SRCOJF_GUID; GetEditData sends it both as Guid and
        /// as RootEntityGuid.
        /// </summary>
        public string Guid { get; set; }
        // Адрес
        public FiasHouseAddress FiasHouseAddress { get; set; }
        // Коммунальная услуга
        public List<RsoHouseServiceList> RsoHouseServiceList { get; set; }
        // Тип дома
        public HouseType HouseType { get; set; }
        // Номер комнаты
        public string RoomNumber { get; set; }
        // Номер квартиры
        public string ApartmentNumber { get; set; }
        // Guid объекта учёта
        public string RootEntityGuid { get; set; }
        // Guid РСО
        public string RsoGuid { get; set; }
        // Код ФИАС дома
        public string FiasHouse { get; set; }
        // Адрес дома
        public string AddressHouse { get; set; }

        // Считывает все данные из dbrow
        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            // Процедура по ИД
            DBSetExtension.DBRow dbrowRso = ProfileDataHelper.Client.Set.GetRow("SRC",
             new object[] { "SRC_ID", GetDBValue<int>("SRC_ID") });

            // Тип дома
            var houseType = Service.GetNsiHouseType(dbrowRso["SRC_GUID", DBSetExtension.DBRowFieldMode.WithName]!.ToString())
                 .Where(p => p.HouseTypeName == GetDBValue<string>("SRCOJF_HOUSETYPE")).FirstOrDefault();
            // Fields are read before the house type is applied; if no portal house type matches
            // SRCOJF_HOUSETYPE, HouseType stays null and the edit request carries no house type.
            Guid = GetDBValue<string>("SRCOJF_GUID");
            // FiasHouse and RsoGuid together are the keys for the address lookup at the end of
            // this method.
            FiasHouse = GetDBValue<string>("HOME_FIAS");
            AddressHouse = GetDBValue<string>("HOME_ADDRESS");
            ApartmentNumber = GetDBValue<string>("SRCOJF_APARTMENTNUMBER");
            RoomNumber = GetDBValue<string>("SRCOJF_ROOMNUMBER");
            if (houseType is not null)
            {
                // Only the code is kept, and Equals and GetEditData use nothing else of the house
                // type.
                HouseType = new HouseType()
                {
                    Code = houseType.Code,
                };
            }
            // Список услуг
            var lustServiceHouse = ProfileDataHelper.Client.Set.GetRows("SRCOJFPAIR", new object[]{
                "SRCOJF_ID",
                GetDBValue<int>("SRCOJF_ID") }).Select(p => new DataRsoHouseService(ProfileDataHelper, p).GetCreateData()).ToList();
            // With no pair rows the service list is set to null rather than to an empty list.
            if (lustServiceHouse.Count == 0)
            {
                RsoHouseServiceList = null;
            }
            else
            {
                // Entries from DataRsoHouseService.GetCreateData are copied with the non-create
                // conversion, which keeps the feed mode and the first supply type.
                RsoHouseServiceList = ConvertRsoHouseServiceList(lustServiceHouse);
            }
            // Поставщик
            RsoGuid = dbrowRso["SRC_GUID", DBSetExtension.DBRowFieldMode.WithName].ToString();
            // Адрес
            var fiasHouseAddress = Service.GetRsoFiasHouseAddress(FiasHouse, RsoGuid);
            // The looked-up address is copied with create false, so the building and structure
            // numbers, aggregated flag, postal code and text address are kept.
            FiasHouseAddress = ConvertFiasHouseAddress(fiasHouseAddress);
        }

        public DataRsoHouse(ProfileDataHelper pdf, DBSetExtension.DBRow row) : base(pdf, row)
        { }
        /// <summary>
        /// Builds the object from portal edit data. FiasHouse, AddressHouse, RsoGuid and
        /// RootEntityGuid stay unset. rsoHouseData.HouseType is dereferenced without a null check,
        /// so it must be present.
        /// </summary>
        public DataRsoHouse(ProfileDataHelper pdf, RsoHouseData rsoHouseData) : base(pdf)
        {
            Guid = rsoHouseData.Guid;
            ApartmentNumber = rsoHouseData.ApartmentNumber;
            RoomNumber = rsoHouseData.RoomNumber;
            RsoHouseServiceList = ConvertRsoHouseServiceList(rsoHouseData.RsoHouseServiceList);
            FiasHouseAddress = ConvertFiasHouseAddress(rsoHouseData.FiasHouseAddress);
            // Unlike FillFromRow, this path always creates a HouseType, even when its code is
            // null.
            HouseType = new HouseType()
            {
                Code = rsoHouseData.HouseType.Code,
            };
        }

        // Формирование данных для запроса (СОЗДАНИЕ)
        internal ElementList GetCreateData()
        {
            // The create payload carries only the address and the services, both converted with
            // create true. As a result the address building and structure numbers stay null, and
            // the services lose feed mode and supply types. Identity, apartment, room and house
            // type are not sent.
            return new ElementList()
            {
                // Адрес
                FiasHouseAddress = ConvertFiasHouseAddress(FiasHouseAddress, true),
                RsoHouseServiceList = ConvertRsoHouseServiceList(RsoHouseServiceList, true)
            };
        }

        // Формирование данных для запроса (РЕДАКТИРОВАНИЕ)
        internal RsoHouseData GetEditData()
        {
            // The edit payload sends the full converted address and services plus identity, with
            // both Manual flags always true. FiasHouseAddress must be non-null for
            // AggregatesOrAggregated. TerracedHouse is true only when ApartmentNumber is set and
            // the house type code is "2", and null otherwise. For example, code "2" with apartment
            // "5" gives true, while code "1" gives null.
            return new RsoHouseData()
            {
                FiasHouseAddress = ConvertFiasHouseAddress(FiasHouseAddress),
                RsoHouseServiceList = ConvertRsoHouseServiceList(RsoHouseServiceList),
                Guid = Guid,
                RootEntityGuid = Guid,
                RoomNumberManual = true,
                ApartmentNumberManual = true,
                HouseType = HouseType is null ? null : new HouseType()
                {
                    Code = HouseType.Code,
                },
                AggregatesOrAggregated = FiasHouseAddress.Aggregated,
                RoomNumber = RoomNumber,
                ApartmentNumber = ApartmentNumber,
                TerracedHouse = ApartmentNumber is not null && HouseType?.Code == "2" ? true : null,
            };
        }
        // Формирование адреса
        internal FiasHouseAddress ConvertFiasHouseAddress(FiasHouseAddress fha, bool create = false)
        {
            // Each reference keeps only its GUID and LastUpdate is forced to 0, so every nested
            // ref of fha must be non-null. Building and structure numbers start as null. They are
            // filled, together with the other optional fields, only when create is false.
            FiasHouseAddress fiasHouseAddress = new()
            {
                LastUpdate = 0,
                CityRef = new Ref()
                {
                    Guid = fha.CityRef.Guid
                },
                HouseRef = new Ref()
                {
                    Guid = fha.HouseRef.Guid,
                },
                RegionRef = new Ref()
                {
                    Guid = fha.RegionRef.Guid,
                },
                StreetRef = new Ref()
                {
                    Guid = fha.StreetRef.Guid,
                },
                BuildingNumber = null,
                EstStatus = fha.EstStatus,
                FormattedAddress = fha.FormattedAddress,
                HouseNumber = fha.HouseNumber,
                StrStatus = fha.StrStatus,
                StructNumber = null,
            };
            if (!create)
            {
                fiasHouseAddress.BuildingNumber = fha.BuildingNumber;
                fiasHouseAddress.StructNumber = fha.StructNumber;
                fiasHouseAddress.Aggregated = fha.Aggregated;
                fiasHouseAddress.PostalCode = fha.PostalCode;
                fiasHouseAddress.HouseTextAddress = fha.HouseTextAddress;
            }
            return fiasHouseAddress;
        }
        // Формирование списка услуг
        internal List<RsoHouseServiceList> ConvertRsoHouseServiceList(List<RsoHouseServiceList> rhsl, bool create = false)
        {
            List<RsoHouseServiceList> rsoHouseServiceList = new();
            // rhsl must not be null, and an empty list gives an empty result. Service, resource
            // and supply period are copied into new objects, so each item must have all three set.
            foreach (RsoHouseServiceList item in rhsl)
            {
                var house = new RsoHouseServiceList()
                {
                    CommunalServiceType = new CommunalService()
                    {
                        Guid = item.CommunalServiceType.Guid,
                        Code = item.CommunalServiceType.Code,
                        Name = item.CommunalServiceType.Name,
                    },
                    Resource = new CommunalResource()
                    {
                        Guid = item.Resource.Guid,
                        Code = item.Resource.Code,
                        Name = item.Resource.Name
                    },
                    SupplyPeriod = new Model.Rso.Period()
                    {
                        From = item.SupplyPeriod.From,
                        To = item.SupplyPeriod.To
                    }
                };
                // Outside create mode the feed mode is assigned as it is and only the first supply
                // type is kept. A null source supply list stays null.
                if (!create)
                {
                    house.HouseServiceSupplyTypes = new();
                    house.FeedMode = item.FeedMode;
                    if (item.HouseServiceSupplyTypes != null)
                    {
                        house.HouseServiceSupplyTypes.Add(item.HouseServiceSupplyTypes.FirstOrDefault());
                    }
                    else
                    {
                        house.HouseServiceSupplyTypes = null;
                    }
                }
                rsoHouseServiceList.Add(house);
            }
            return rsoHouseServiceList;
        }
        /// <summary>
        /// Compares identity fields, the house type code and the address reference GUIDs plus the
        /// building, structure and status fields. Two missing house types count as equal. Formatted
        /// address, house number, postal code, FiasHouse and RsoGuid are not compared. other, both
        /// addresses and both service lists must be non-null.
        /// </summary>
        public bool Equals(DataRsoHouse other)
        {
            if (this == other)
            {
                return true;
            }
            if (Guid != other.Guid)
            {
                return false;
            }
            if (ApartmentNumber != other.ApartmentNumber)
            {
                return false;
            }
            if (RoomNumber != other.RoomNumber)
            {
                return false;
            }
            if (HouseType?.Code != other.HouseType?.Code)
            {
                return false;
            }
            if (FiasHouseAddress.CityRef.Guid != other.FiasHouseAddress.CityRef.Guid)
            {
                return false;
            }
            if (FiasHouseAddress.HouseRef.Guid != other.FiasHouseAddress.HouseRef.Guid)
            {
                return false;
            }
            if (FiasHouseAddress.RegionRef.Guid != other.FiasHouseAddress.RegionRef.Guid)
            {
                return false;
            }
            if (FiasHouseAddress.StreetRef.Guid != other.FiasHouseAddress.StreetRef.Guid)
            {
                return false;
            }
            if (FiasHouseAddress.BuildingNumber != other.FiasHouseAddress.BuildingNumber)
            {
                return false;
            }
            if (FiasHouseAddress.EstStatus != other.FiasHouseAddress.EstStatus)
            {
                return false;
            }
            if (FiasHouseAddress.StrStatus != other.FiasHouseAddress.StrStatus)
            {
                return false;
            }
            if (FiasHouseAddress.StructNumber != other.FiasHouseAddress.StructNumber)
            {
                return false;
            }

            // Сравнение услуг
            if (this.RsoHouseServiceList.Count != other.RsoHouseServiceList.Count)
            {
                return false;
            }
            foreach (var thisRsoHouseService in this.RsoHouseServiceList)
            {
                // warning starts at 1 and rises once for each entry of other with the same service
                // type and resource GUIDs. If it is still 1 after the loop, this service has no
                // partner in other.
                int warning = 1;

                // Matching is one-directional; extra services only in other are caught by the
                // count check above.
                foreach (var otherRsoHouseService in other.RsoHouseServiceList.Where(p => p.CommunalServiceType.Guid == thisRsoHouseService.CommunalServiceType.Guid
                        && p.Resource.Guid == thisRsoHouseService.Resource.Guid))
                {
                    warning++;
                    // These two GUID checks repeat the filter condition, so a mismatch here comes
                    // from the supply period or the feed mode. FeedMode and its Okei must be
                    // non-null on both sides.
                    if (thisRsoHouseService.CommunalServiceType.Guid != otherRsoHouseService.CommunalServiceType.Guid)
                    {
                        return false;
                    }
                    if (thisRsoHouseService.Resource.Guid != otherRsoHouseService.Resource.Guid)
                    {
                        return false;
                    }
                    if (thisRsoHouseService.SupplyPeriod.From != otherRsoHouseService.SupplyPeriod.From)
                    {
                        return false;
                    }
                    if (thisRsoHouseService.SupplyPeriod.To != otherRsoHouseService.SupplyPeriod.To)
                    {
                        return false;
                    }
                    if (thisRsoHouseService.FeedMode.FeedMode != otherRsoHouseService.FeedMode.FeedMode)
                    {
                        return false;
                    }
                    if (thisRsoHouseService.FeedMode.Volume != otherRsoHouseService.FeedMode.Volume)
                    {
                        return false;
                    }
                    if (thisRsoHouseService.FeedMode.Okei.Code != otherRsoHouseService.FeedMode.Okei.Code)
                    {
                        return false;
                    }
                }
                // Example: this holds services A and B, and other holds A and C. The counts match
                // at 2, but B finds no partner, so warning stays 1 and the result is false.
                if (warning == 1)
                {
                    return false;
                }
            }
            // Reached only when every service of this found at least one partner and all of them
            // matched.
            return true;
        }
    }
}
