/*
 * Holds one entrance of a house, filled from an ENTRANCEMKD row or from an entrance of the house
 * export, and turns it into the create and update parts of the UO and RSO house import requests or
 * writes it back to ENTRANCEMKD. The four Get methods build the same fields in four request types.
 * The update builders take the GUID from the exported entrance they are given. Nullable storey
 * count and creation year travel with Specified flags, so a missing value is left out rather than
 * sent as zero.
 */
using System;
using System.Linq;
using GisGkhApi.HouseManagementService;

namespace GisGkhApi.Data
{
    /// <summary>
    /// An entrance of a house: the ENTRANCEMKD row or an entrance of the house export, and the
    /// entrance parts of the house import requests.
    /// </summary>
    public class DataEntrance : DataBase
    {
        /// <summary>
        /// Database key of the ENTRANCEMKD row; only FillFromDB sets it.
        /// </summary>
        public long Id { get; set; }
        public long MkdId { get; set; }
        public int Number { get; set; }
        public short? StoreysCount { get; set; }
        public short? CreationYear { get; set; }
        public string EntranceGUID { get; set; }

        /// <summary>
        /// The row constructor also stores the house id passed by the caller in MkdId.
        /// </summary>
        public DataEntrance(ProfileDataHelper dataHelper, object rowData, long mkdId) : base(dataHelper, rowData) { MkdId = mkdId; }
        public DataEntrance(ProfileDataHelper dataHelper, string homeFIAS, object apiData, bool immediatelyFill) : base(dataHelper, homeFIAS, apiData, immediatelyFill) { }

        public override void FillFromDB()
        {
            Id = GetDBValue<long>("ENTRANCEMKD_ID");
            Number = GetDBValue<int>("ENTRANCEMKD_NUM");
            StoreysCount = GetDBValue<short?>("ENTRANCEMKD_STOREYCOUNT");
            // The creation year is read from ENTRANCEMKD_CREATIONDATE as a short.
            CreationYear = GetDBValue<short?>("ENTRANCEMKD_CREATIONDATE");
        }

        public override void FillFromApi(object apiData, string homeFIAS = null)
        {
            var entrance = apiData as exportHouseResultTypeApartmentHouseEntrance;
            // An object of any other type leaves every property unchanged.
            if (entrance == null) return;
            int number;
            // The export holds the number as text. "2" becomes 2, while text that does not parse
            // as an integer, such as "2a", becomes 0.
            Number = int.TryParse(entrance.EntranceNum, out number) ? number : 0;
            StoreysCount = entrance.StoreysCountSpecified ? entrance.StoreysCount : (short?)null;
            CreationYear = entrance.CreationYearSpecified ? entrance.CreationYear : (short?)null;
            // Stored here, but the update builders take the GUID from their argument instead.
            EntranceGUID = entrance.EntranceGUID;
        }

        public importHouseUORequestApartmentHouseEntranceToCreate GetCreateDataUO()
        {
            // When StoreysCount is null, StoreysCount goes as 0 with StoreysCountSpecified false,
            // so XML serialization leaves the element out. The creation year works the same way,
            // and each call makes a fresh TransportGUID.
            return new importHouseUORequestApartmentHouseEntranceToCreate
            {
                EntranceNum = Number.ToString(), StoreysCount = StoreysCount ?? 0, StoreysCountSpecified = StoreysCount != null,
                CreationYear = CreationYear ?? 0, CreationYearSpecified = CreationYear != null, TransportGUID = ServiceHelper.GenerateGUID()
            };
        }

        public importHouseRSORequestApartmentHouseEntranceToCreate GetCreateDataRSO()
        {
            return new importHouseRSORequestApartmentHouseEntranceToCreate
            {
                EntranceNum = Number.ToString(), StoreysCount = StoreysCount ?? 0, StoreysCountSpecified = StoreysCount != null,
                CreationYear = CreationYear ?? 0, CreationYearSpecified = CreationYear != null, TransportGUID = ServiceHelper.GenerateGUID()
            };
        }

        public importHouseUORequestApartmentHouseEntranceToUpdate GetUpdateDataUO(exportHouseResultTypeApartmentHouseEntrance apiEntrance)
        {
            // EntranceGUID comes from apiEntrance, not from this object, so apiEntrance must be
            // the exported entrance matched with this one.
            return new importHouseUORequestApartmentHouseEntranceToUpdate
            {
                EntranceGUID = apiEntrance.EntranceGUID, EntranceNum = Number.ToString(), StoreysCount = StoreysCount ?? 0, StoreysCountSpecified = StoreysCount != null,
                CreationYear = CreationYear ?? 0, CreationYearSpecified = CreationYear != null, TransportGUID = ServiceHelper.GenerateGUID()
            };
        }

        public importHouseRSORequestApartmentHouseEntranceToUpdate GetUpdateDataRSO(exportHouseResultTypeApartmentHouseEntrance apiEntrance)
        {
            return new importHouseRSORequestApartmentHouseEntranceToUpdate
            {
                EntranceGUID = apiEntrance.EntranceGUID, EntranceNum = Number.ToString(), StoreysCount = StoreysCount ?? 0, StoreysCountSpecified = StoreysCount != null,
                CreationYear = CreationYear ?? 0, CreationYearSpecified = CreationYear != null, TransportGUID = ServiceHelper.GenerateGUID()
            };
        }

        /// <summary>Writes the entrance into ENTRANCEMKD of the house (matched by number).</summary>
        public void SaveToDB()
        {
            // The row is looked up by MKD_ID and entrance number. A null storey count or year
            // leaves the stored column untouched, so a save never clears it.
            var row = Set.GetRowOrNew("ENTRANCEMKD", "MKD_ID", MKD_ID, "ENTRANCEMKD_NUM", Number);
            if (StoreysCount != null) row["ENTRANCEMKD_STOREYCOUNT"] = StoreysCount;
            if (CreationYear != null) row["ENTRANCEMKD_CREATIONDATE"] = CreationYear;
        }
    }
}
