/*
 * Builds one communal service entry of a housing object from a local pair row and exposes it as a
 * RsoHouseServiceList for requests. FillFromRow looks up the linked contract service row and takes
 * service and resource identity from a DataRsoService built on it. It takes the supply dates and
 * heat-supply types from the pair row. It reads the contract's SRC_VOLUMEBY value to decide
 * whether the feed mode details are filled. DataRsoHouse.FillFromRow creates one instance per pair
 * row and calls GetCreateData.
 */
using GisGkhHttp.Helpers;
using GisGkhHttp.Model;
using GisGkhHttp.Model.Rso.Enums;
using GisGkhHttp.Model.Rso.House;
using GisGkhHttp.Model.Rso.PVAFM;
using FenveVik.Helpers;
using System;
using System.Collections.Generic;

namespace GisGkhHttp.Data.Rso
{
	// Коммунальная услуга ЖФ дома
	class DataRsoHouseService : DataBase, IEquatable<DataRsoHouseService>
    {
        // Коммунальная услуга
        public CommunalService CommunalServiceType { get; set; }
        // Коммунальныей ресурс
        public CommunalResource Resource { get; set; }
        // Период поставки ресурса
        public Model.Rso.Period SupplyPeriod { get; set; }
        /// <summary>
        /// Either null or a single entry, built only when both heat-supply columns are filled.
        /// </summary>
        public List<HouseServiceSupplyType> HouseServiceSupplyTypes { get; set; }
        // Способ подачи т.р.
        public FeedModeHouse FeedMode { get; set; }

        // Метод считывания из строки
        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            // Процедура по ИИ
            DBSetExtension.DBRow dbrowRsoService = ProfileDataHelper.Client.Set.GetRow("SRCCS",
             new object[] { "SRCCS_ID", GetDBValue<int>("SRCCS_ID") });
            // Услуги 
            if (dbrowRsoService is not null)
            {
                // Service and resource are copied field by field into new objects instead of
                // reusing the ones held by DataRsoService.
                DataRsoService dataRsoService = new(ProfileDataHelper, dbrowRsoService);

                CommunalServiceType = new CommunalService()
                {
                    Guid = dataRsoService.CommunalService.Guid,
                    Code = dataRsoService.CommunalService.Code,
                    Name = dataRsoService.CommunalService.Name,
                };
                Resource = new CommunalResource()
                {
                    Guid = dataRsoService.CommunalResource.Guid,
                    Code = dataRsoService.CommunalResource.Code,
                    Name = dataRsoService.CommunalResource.Name,
                };
                SupplyPeriod = new Model.Rso.Period()
                {
                    From = GetDBValue<DateTime>("SRCOJFPAIR_DATESTART"),
                    To = GetDBValue<DateTime>("SRCOJFPAIR_DATEEND")
                };
                HouseServiceSupplyTypes = new();
                // Both columns must be non-null, and each is converted to its enum by member name.
                // If either column is missing, the list is replaced by null rather than left
                // empty.
                if (GetDBValue<string>("SRCOJFPAIR_OPENORNOT") is not null && GetDBValue<string>("SRCOJFPAIR_CENTRALIZEDORNOT") is not null)
                {
                    HouseServiceSupplyType houseServiceSupplyTypes = new()
                    {
                        HeatSupplyType = GetDBValue<string>("SRCOJFPAIR_OPENORNOT").ToEnumValue<HeatSupplyType>(),
                        HeatSupplyTypeByPlace = GetDBValue<string>("SRCOJFPAIR_CENTRALIZEDORNOT").ToEnumValue<HeatSupplyTypeByPlace>(),
                    };
                    HouseServiceSupplyTypes.Add(houseServiceSupplyTypes);
                }
                else
                {
                    HouseServiceSupplyTypes = null;
                }
                // The flag is 1 when the contract row's SRC_VOLUMEBY equals the literal "в разрезе
                // договора", and 0 otherwise. The SRC row must exist and that column must be
                // non-null.
                int isSrcBy = ProfileDataHelper.Client.Set.GetRow("SRC", new object[]{
                    "SRC_ID",
                    dbrowRsoService["SRC_ID", DBSetExtension.DBRowFieldMode.WithName]!.ToString()
                })["SRC_VOLUMEBY", DBSetExtension.DBRowFieldMode.WithName]!.ToString() == "в разрезе договора" ? 1 : 0;
                // Feed mode is always created with LastUpdate 0 and a non-actual Okei, so later
                // code can read FeedMode.Okei without a null check.
                FeedMode = new FeedModeHouse()
                {
                    LastUpdate = 0,
                    Okei = new Model.Rso.Okei()
                    {
                        Actual = false,
                        LastUpdate = 0,
                    },
                };
                // Feed mode, volume and unit code come from the contract service only when the
                // flag is 0; with flag 1 they stay unset. A null FeedingMode leaves
                // FeedMode.FeedMode untouched, and dataRsoService.Okei must be non-null.
                if (isSrcBy == 0)
                {
                    if (dataRsoService.FeedingMode is not null)
                    {
                        FeedMode.FeedMode = dataRsoService.FeedingMode;
                    }
                    FeedMode.Volume = dataRsoService.Volume;
                    FeedMode.Okei.Code = dataRsoService.Okei.Code;
                }
            }
        }

        public DataRsoHouseService(ProfileDataHelper pdf, DBSetExtension.DBRow row) : base(pdf, row)
        { }
        public DataRsoHouseService(ProfileDataHelper pdf, RsoHouseServiceList rsoHouseServiceList) : base (pdf)
        {

        }

        // Метод создания
        internal RsoHouseServiceList GetCreateData()
        {
            // Returns the stored objects themselves, not copies; DataRsoHouse copies them
            // afterwards through its own conversion.
            return new RsoHouseServiceList()
            {
                CommunalServiceType = CommunalServiceType,
                Resource = Resource,
                HouseServiceSupplyTypes = HouseServiceSupplyTypes,
                SupplyPeriod = SupplyPeriod,
                FeedMode = FeedMode,
            };
        }
        /// <summary>
        /// True only when this == other holds; no field is compared.
        /// </summary>
        public bool Equals(DataRsoHouseService other)
        {
            if (this == other)
            {
                return true;
            }
            return false;
        }
    }
}
