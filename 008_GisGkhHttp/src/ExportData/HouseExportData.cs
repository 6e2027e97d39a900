/*
 * Holds one row of a house or premises export as plain strings, with JsonProperty names that
 * double as the keys of the string indexer. The indexer maps each of its 22 keys to the matching
 * property, so a reader can fill a record column by column from a field name alone. Unknown keys
 * read as null, and writes to them are dropped. FlatNumber is the one property with a side effect,
 * so the order in which it and ApartmentCategoryName are assigned decides the final category.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GisGkhHttp.ExportData
{
    public class HouseExportData
    {
        /// <summary>
        /// Backing field for FlatNumber, needed because that setter also has to update
        /// ApartmentCategoryName.
        /// </summary>
        private string _flatNumber;

        [JsonProperty("formattedAddress")]
        public string FormattedAddress { get; set; }

        /// <summary>
        /// HouseExportDataReader keeps a row only when this value is non-empty.
        /// </summary>
        [JsonProperty("houseGuid")]
        public string HouseGuid { get; set; }

        [JsonProperty("fiasHouseGuid")]
        public string FiasHouseGuid { get; set; }

        [JsonProperty("aoGuid")]
        public string AoGuid { get; set; }

        [JsonProperty("houseTypeName")]
        public string HouseTypeName { get; set; }

        [JsonProperty("houseNumber")]
        public string HouseNumber { get; set; }

        [JsonProperty("buildingNumber")]
        public string BuildingNumber { get; set; }

        [JsonProperty("structNumber")]
        public string StructNumber { get; set; }

        [JsonProperty("estStatus")]
        public string EstStatus { get; set; }

        [JsonProperty("strStatus")]
        public string StrStatus { get; set; }

        [JsonProperty("houseUid")]
        public string HouseUid { get; set; }

        /// <summary>
        /// Setting the flat number also overwrites ApartmentCategoryName, so that category must be
        /// assigned after FlatNumber or it is lost. For example, "12" gives "Жилое", while null
        /// or "" gives "Нежилое".
        /// </summary>
        [JsonProperty("flatNumber")]
        public string FlatNumber { get { return _flatNumber; } set { ApartmentCategoryName = !string.IsNullOrEmpty(value) ? "Жилое" : "Нежилое"; _flatNumber = value; } }

        [JsonProperty("blockNumber")]
        public string BlockNumber { get; set; }

        /// <summary>
        /// Has no effect on ApartmentCategoryName; only FlatNumber drives that category.
        /// </summary>
        [JsonProperty("nonResidentialFlatNumber")]
        public string NonResidentialFlatNumber { get; set; }

        [JsonProperty("nonResidentialBlockNumber")]
        public string NonResidentialBlockNumber { get; set; }

        /// <summary>
        /// Null on a new instance until FlatNumber is first assigned. HouseExportDataReader's
        /// default column list has no entry for this key, so on read it always comes from the flat
        /// number.
        /// </summary>
        [JsonProperty("apartmentCategoryName")]
        public string ApartmentCategoryName { get; set; }

        [JsonProperty("apartmentUid")]
        public string ApartmentUid { get; set; }

        [JsonProperty("roomNumber")]
        public string RoomNumber { get; set; }

        [JsonProperty("roomUid")]
        public string RoomUid { get; set; }

        [JsonProperty("cadastreNumber")]
        public string CadastreNumber { get; set; }

        /// <summary>
        /// Kept as raw cell or JSON text; no date parsing is done here.
        /// </summary>
        [JsonProperty("cancelDate")]
        public string CancelDate { get; set; }

        [JsonProperty("houseRefGuid")]
        public string HouseRefGuid { get; set; }

        /// <summary>
        /// Keys are compared case-sensitively and equal the JsonProperty names, so "houseGuid"
        /// reaches HouseGuid but "HouseGuid" matches no case. HouseExportDataReader writes through
        /// here with each ColumnDescription.FieldName.
        /// </summary>
        public string this[string fieldName]
        {
            get
            {
                switch (fieldName)
                {
                    case "formattedAddress": return FormattedAddress;
                    case "houseGuid": return HouseGuid;
                    case "fiasHouseGuid": return FiasHouseGuid;
                    case "aoGuid": return AoGuid;
                    case "houseTypeName": return HouseTypeName;
                    case "houseNumber": return HouseNumber;
                    case "buildingNumber": return BuildingNumber;
                    case "structNumber": return StructNumber;
                    case "estStatus": return EstStatus;
                    case "strStatus": return StrStatus;
                    case "houseUid": return HouseUid;
                    // Reading has no side effect; only the setter path changes the category.
                    case "flatNumber": return FlatNumber;
                    case "blockNumber": return BlockNumber;
                    case "nonResidentialFlatNumber": return NonResidentialFlatNumber;
                    case "nonResidentialBlockNumber": return NonResidentialBlockNumber;
                    case "apartmentCategoryName": return ApartmentCategoryName;
                    case "apartmentUid": return ApartmentUid;
                    case "roomNumber": return RoomNumber;
                    case "roomUid": return RoomUid;
                    case "cadastreNumber": return CadastreNumber;
                    case "houseRefGuid": return HouseRefGuid;
                    case "cancelDate": return CancelDate;
                }
                // Unknown names, and a null name, fall through every case and land here.
                return null;
            }
            // Nothing is assigned for an unknown field name, so a misspelled key is lost without
            // any error.
            set
            {
                // Every case writes through the public property, so setter logic, at present only
                // FlatNumber's, applies to indexer writes as well.
                switch (fieldName)
                {
                    case "formattedAddress":
                        FormattedAddress = value;
                        break;
                    case "houseGuid":
                        HouseGuid = value;
                        break;
                    case "fiasHouseGuid":
                        FiasHouseGuid = value;
                        break;
                    case "aoGuid":
                        AoGuid = value;
                        break;
                    case "houseTypeName":
                        HouseTypeName = value;
                        break;
                    case "houseNumber":
                        HouseNumber = value;
                        break;
                    case "buildingNumber":
                        BuildingNumber = value;
                        break;
                    case "structNumber":
                        StructNumber = value;
                        break;
                    case "estStatus":
                        EstStatus = value;
                        break;
                    case "strStatus":
                        StrStatus = value;
                        break;
                    case "houseUid":
                        HouseUid = value;
                        break;
                    // Goes through the FlatNumber setter, so this also rewrites
                    // ApartmentCategoryName.
                    case "flatNumber":
                        FlatNumber = value;
                        break;
                    case "blockNumber":
                        BlockNumber = value;
                        break;
                    case "nonResidentialFlatNumber":
                        NonResidentialFlatNumber = value;
                        break;
                    case "nonResidentialBlockNumber":
                        NonResidentialBlockNumber = value;
                        break;
                    // The value survives only if flatNumber is not written afterwards. For
                    // example, setting this key to "X" and then "flatNumber" to "5" leaves the
                    // category as "Жилое".
                    case "apartmentCategoryName":
                        ApartmentCategoryName = value;
                        break;
                    case "apartmentUid":
                        ApartmentUid = value;
                        break;
                    case "roomNumber":
                        RoomNumber = value;
                        break;
                    case "roomUid":
                        RoomUid = value;
                        break;
                    case "cadastreNumber":
                        CadastreNumber = value;
                        break;
                    case "cancelDate":
                        CancelDate = value;
                        break;
                    case "houseRefGuid":
                        HouseRefGuid = value;
                        break;
                }
            }
        }
    }
}
