/*
 * Maps house records between local database rows and the remote housing service's models, in both
 * directions. DataHouse reads house fields from database rows, then GetCreateData checks them and
 * turns them into a HouseNew creation model. Along the way it looks up time zone, management
 * basis, OKTMO, condition and life cycle stage identifiers through Service, and throws with a
 * Russian message when a required value is missing or not recognised. The HouseData constructor
 * goes the other way: it turns a service record back into the same string fields and reads its
 * stored parameter values. DataManagedObject does the same for a managed object attached to an
 * agreement.
 */
using GisGkhHttp.Model;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.Houses.AdditionalClasses;
using GisGkhHttp.Model.Houses.EstateObjectParams;
using GisGkhHttp.Model.Managment.ContractObjectService;
using GisGkhHttp.Model.Nsi;
using GisGkhHttp.Model.Nsi.Result;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using DBSetExtension;

namespace GisGkhHttp.Data
{
    /// <summary>
    /// Holds house data as plain strings and numbers, so values read from the database and values
    /// read from the service pass through one shape before GetCreateData converts them.
    /// </summary>
    public class DataHouse : DataBase, IEquatable<DataHouse>
    {
        public string Fias { get; set; }
        public long? OperationYear { get; set; }
        public string HouseType { get; set; }
        public string Oktmo { get; set; }
        public string FloorCount { get; set; }
        public string UndergroundFloorCount { get; set; }
        public double? TotalSquare { get; set; }
        /// <summary>
        /// Private and filled only by FillFromRow and the HouseData constructor; an empty string
        /// here means "no cadastre number" to GetCreateData.
        /// </summary>
        string CadastreNumber { get; set; }
        public string CulturalHeritage { get; set; }
        public string Condition { get; set; }
        public string BlockHouse { get; set; }
        public string LifeCycleStage { get; set; }
        public List<House.DataHouseParams> AdditionalInfoList { get; set; }

        /// <summary>
        /// Reads the matching HOME row for FIAS and OKTMO; every other field comes through
        /// GetDBValue. The house type is resolved from its id to its display name, because
        /// GetCreateData matches on that name.
        /// </summary>
        public override void FillFromRow(DBRow row)
        {
            DBRow hrow = ProfileDataHelper.Client.Set.GetRow("HOME", new object[] { "HOME_ID", row["HOME_ID"] });
            
            Fias = Convert.ToString(hrow["HOME_FIAS"]);
            OperationYear = GetDBValue<long?>("MKD_YEARCOMMIS");
            HouseType = Convert.ToString(ProfileDataHelper.Client.Set.GetRow("MKDTYPE", new object[] { "MKDTYPE_ID", GetDBValue<string>("MKDTYPE_ID") })["MKDTYPE_NAME"]);
            // A null int? gives an empty string from ToString, so a missing floor count ends up
            // empty and is rejected later for apartment buildings.
            FloorCount = GetDBValue<int?>("MKD_NUMFLOORMX").ToString();
            UndergroundFloorCount = GetDBValue<string>("MKD_UNDERGROUNDFLOORCOUNT");
            TotalSquare = GetDBValue<double?>("MKD_SHOME");
            // A database null is stored as an empty string, so GetCreateData sets the absent flag
            // instead of sending a null number.
            CadastreNumber = String.IsNullOrEmpty(GetDBValue<string>("MKD_AREANUMKADGIS")) ? "" : GetDBValue<string>("MKD_AREANUMKADGIS");
            CulturalHeritage = GetDBValue<string>("MKD_CULTURALHERITAGE");
            Condition = GetDBValue<string>("MKD_STATE");
            LifeCycleStage = GetDBValue<string>("MKD_LIFECYCLESTAGE");
            Oktmo = Convert.ToString(hrow["HOME_OKTMO"]);
            BlockHouse = GetDBValue<string>("MKD_BLOCKHOUSE");
            // Loads only MKDSPECIFIED rows of type COMMON_ATTRIBUTE_DESCRIPTION for this MKD_ID;
            // each becomes a parameter value that is merged into hn.Params at the end of
            // GetCreateData.
            AdditionalInfoList = Client.Set.GetRows("MKDSPECIFIED", new object[] { "MKD_ID", row["MKD_ID"], "MKDSPECIFIED_TYPE", "COMMON_ATTRIBUTE_DESCRIPTION" }).Select(p => new House.DataHouseParams(ProfileDataHelper, p)).ToList();
        }

        /// <summary>
        /// Builds the creation model field by field and stops at the first invalid field by
        /// throwing. Most fields are required only when HouseType is the apartment-building name;
        /// BlockHouse is required only for the other accepted type.
        /// </summary>
        public HouseNew GetCreateData()
        {
            var hn = new HouseNew();
            if (!String.IsNullOrEmpty(Fias))
            {
                // The address is looked up from the FIAS guid so that its region guid can select
                // the time zone list.
                var address = Service.GetAddressHouse(Fias);
                var timeZones = Service.GetNsiPpaTimeZones(address.Region.Guid);
                // Takes the first Olson entry of the first time zone returned for the region; any
                // null along the chain leads to the exception below.
                var timeZoneGuid = timeZones?.FirstOrDefault()?.OlsonTZList?.FirstOrDefault()?.Guid;
                if (timeZoneGuid == null)
                {
                    throw new Exception($"Не найдена Часовая зона по идентификатору дома {Fias}");
                }
                hn.OlsonTZ = new OlsonTZ() { Guid = timeZoneGuid};
                var managementType = Service.GetHouseManagmentBaseByCode(Fias);
                if (managementType == null)
                {
                    throw new Exception($"Не найдено основание управления по идентификатору дома {Fias}");
                }
                hn.HouseManagementType = new HouseManagementType() { Guid = managementType.HouseManagementType.Guid };
            }
            else
            {
                throw new Exception("Не заполнено обязателньое поле - ФИАС");
            }
            
            if (String.IsNullOrEmpty(CadastreNumber))
            {
                hn.CadastreNumberIsAbsent = true;
                hn.CadastreNumber = "";
            }
            else
            {
                hn.CadastreNumberIsAbsent = false;
                hn.CadastreNumber = CadastreNumber;
            }
            // Only these two type names are accepted and are mapped to codes "1" and "2"; the
            // HouseData constructor maps code "1" back to the first name and any other code to the
            // second.
            if (HouseType == "Многоквартирный")
            {
                hn.HouseType = new HouseType { Code = "1" };
            }
            else if (HouseType == "Жилой")
            {
                hn.HouseType = new HouseType { Code = "2" };
            }
            else
            {
                throw new Exception("Не распознано поле - Тип дома");
            }

            if (!String.IsNullOrEmpty(Oktmo))
            {
                // Searches for actual OKTMO entries by the stored code. No match gives null and
                // the custom exception; more than one match makes SingleOrDefault itself throw
                // InvalidOperationException before the null check.
                var oktmoResult = Service.GetNsiOktmo(new OktmoRequest { Actual = true, SearchString = Oktmo, UseCodesHierarchyScope = "CHILDREN" }, 1);
                var oktmo = oktmoResult?.OktmoList?.SingleOrDefault();
                if (oktmo == null)
                {
                    throw new Exception($"Не найден идентификатор ОКТМО(или найдено более одного) по коду \"{Oktmo}\"");
                }
                hn.Oktmo = new Oktmo { Guid = oktmo?.Guid, Code = oktmo?.Code };
            }
            else
            {
                throw new Exception("Не заполнено обязателньое поле - ОКТМО");
            }

            if (!String.IsNullOrEmpty(CulturalHeritage))
            {
                // The database stores the flag as the text "1" or "0"; the HouseData constructor
                // writes the same two values back.
                if (CulturalHeritage == "1")
                {
                    hn.CulturalHeritage = true;
                }
                else if (CulturalHeritage == "0")
                {
                    hn.CulturalHeritage = false;
                }
                else
                {
                    throw new Exception("Не распознано поле - Наличие статуса объекта культурного наследия");
                }
            }
            else
            {
                if (HouseType == "Многоквартирный")
                {
                    throw new Exception("Не указано значение обязательного поля \"Наличие статуса объекта культурного наследия\"");
                }
            }

            hn.CulturalHeritageReadOnly = false;

            if (!String.IsNullOrEmpty(Condition))
            {
                // Matches the condition by its exact name. As with OKTMO, duplicate names make
                // SingleOrDefault throw before the custom message.
                var conditionResult = Service.GetNsiHouseConditions()?.Where(p => p.HouseCondition == Condition)?.SingleOrDefault();
                if (conditionResult?.Guid == null)
                {
                    throw new Exception($"Не найден идентификатор состояния по описанию \"{Condition}\"");
                }
                hn.HouseCondition = new HouseCondition { Guid = conditionResult.Guid };
            }
            else
            {
                if (HouseType == "Многоквартирный")
                {
                    throw new Exception("Не заполнено обязательное поле - Состояние");
                }
            }

            if (OperationYear != null)
            {
                hn.OperationYear = (int)OperationYear;
            }
            else
            {
                if (HouseType == "Многоквартирный")
                {
                    throw new Exception("Не заполнено обязателньое поле - Год ввода в эксплуатацию");
                }
            }

            if (!String.IsNullOrEmpty(FloorCount))
            {
                hn.FloorCount = FloorCount;
                hn.FloorCountReadOnly = false;
            }
            else
            {
                if (HouseType == "Многоквартирный")
                {
                    throw new Exception("Не заполнено обязателньое поле - Количество этажей");
                }
            }

            if (!String.IsNullOrEmpty(UndergroundFloorCount))
            {
                hn.UndergroundFloorCount = UndergroundFloorCount;
                hn.UndergroundFloorCountReadOnly = false;
            }
            else
            {
                if (HouseType == "Многоквартирный")
                {
                    throw new Exception("Не заполнено обязателньое поле - Количество подземных этажей");
                }
            }

            if (TotalSquare != null)
            {
                // Invariant culture keeps a dot as the decimal separator, so 1234.5 becomes
                // "1234.5" whatever the current culture is.
                hn.TotalSquare = Convert.ToString(TotalSquare, CultureInfo.InvariantCulture);
            }
            else
            {
                if (HouseType == "Многоквартирный")
                {
                    throw new Exception("Не заполнено обязателньое поле - Общая площадь дома");
                }
            }

            if (!String.IsNullOrEmpty(BlockHouse))
            {
                // The database stores blocked-house status as the words "Да" and "Нет"; the
                // HouseData constructor produces the same strings.
                if (BlockHouse == "Да")
                {
                    hn.BlockedHouse = true;
                }
                else if (BlockHouse == "Нет")
                {
                    hn.BlockedHouse = false;
                }
                else
                {
                    throw new Exception("Не распознано поле - Жилой дом блокированной застройки");
                }
            }
            else
            {
                if (HouseType == "Жилой")
                {
                    throw new Exception("Не заполнено обязателньое поле - Жилой дом блокированной застройки");
                }
            }
            

            // Looks up the stage guid by its exact name in cached client data. Without a match,
            // the guid is null and is still assigned, with no exception raised.
            var agreementTypeGuid = Client.tempData.GetLifeCycleStagek.Where(p => p.LifeCycleStage == LifeCycleStage).SingleOrDefault()?.Guid;
            hn.LifeCycleStage = new LifeCycleStageInfo { Guid = agreementTypeGuid };

            // Fetches the parameter descriptions for this house type and keeps only leaf entries
            // without children, then combines them with the values loaded in FillFromRow.
            var list = GetOneLevelListFromRecursion(GetRecursionParams(new EstateObjectParamsSearchRequest(HouseType, null), Service)).Where(p => p.HousingFundAttributeDescription.HasChildren == false).ToList();
            hn.Params = GetParamsListFromModel(list, AdditionalInfoList);

            return hn;
        }

        /// <summary>
        /// Converts the service's parameter list into the same DataHouseParams shape that
        /// FillFromRow produces, so both sources can be handled alike.
        /// </summary>
        List<House.DataHouseParams> GetAdditionalInfoFromEstateObject(List<EstateObjectParam> estateObjectList)
        {
            var result = new List<House.DataHouseParams>();

            foreach (var estateObject in estateObjectList)
            {
                // A parameter is skipped only when its single Value is empty and Values is either
                // null or made up entirely of empty entries.
                if (estateObject.Value == null || estateObject.Value.IsEmpty())
                {
                    if (estateObject.Values == null)
                    {
                        continue;
                    }
                        

                    if (estateObject.Values.All(p => p.IsEmpty()))
                    {
                        continue;
                    }
                }

                // Multi-valued parameters add one entry per element of Values, including any empty
                // ones, as long as at least one element passed the check above.
                if ((bool)estateObject.AllowMultipleValues)
                {
                    foreach (var value in estateObject.Values)
                    {
                        var info = ExtractValue(value, estateObject.HousingFundAttributeDescription, ProfileDataHelper);
                        result.Add(info);
                    }
                }
                else
                {
                    var info = ExtractValue(estateObject.Value, estateObject.HousingFundAttributeDescription, ProfileDataHelper);
                    result.Add(info);
                }
            }

            return result;
        }

        /// <summary>
        /// Fills the fields from a house already held by the service, turning booleans and codes
        /// back into the database's text forms.
        /// </summary>
        public DataHouse(ProfileDataHelper pdf, HouseData houseData) : base(pdf)
        {
            Fias = houseData.Address.House.HouseGuid;
            OperationYear = houseData.OperationYear == null ? null : (long?)houseData.OperationYear;
            HouseType = houseData.HouseType.Code == "1" ? "Многоквартирный" : "Жилой";
            FloorCount = houseData.FloorCount;
            UndergroundFloorCount = houseData.UndergroundFloorCount;
            TotalSquare = houseData.TotalSquare;
            // When the absent flag is null, CadastreNumber stays null rather than empty.
            if (houseData.CadastreNumberIsAbsent != null) 
            {
                if ((bool)houseData.CadastreNumberIsAbsent)
                {
                    CadastreNumber = "";
                }
                else
                {
                    CadastreNumber = houseData.CadastreNumber;
                }
            }
            if (houseData.CulturalHeritage != null)
            {
                CulturalHeritage = (bool)houseData.CulturalHeritage ? "1" : "0";
            }
            
            Condition = houseData.HouseCondition?.HouseConditionName;
            Oktmo = houseData.Oktmo.Code;
            if (houseData.BlockedHouse != null)
            {
                BlockHouse = (bool)houseData.BlockedHouse ? "Да" : "Нет";
            }

            // Unlike GetCreateData, the search includes the house guid through RaoRef, so the
            // results carry this house's stored values and not only descriptions.
            var searchParam = new EstateObjectParamsSearchRequest(HouseType, null) { RaoRef = new RaoRef() { Guid = houseData.Guid } };
            var recursionList = GetRecursionParams(searchParam, Service);
            var estateObjectList = GetOneLevelListFromRecursion(recursionList);
            AdditionalInfoList = GetAdditionalInfoFromEstateObject(estateObjectList);
        }



        /// <summary>
        /// Row-based constructor; the base class receives the row, and FillFromRow does the field
        /// mapping.
        /// </summary>
        public DataHouse(ProfileDataHelper pdf, DBRow row) : base(pdf, row) { }

        public bool Equals(DataHouse other)
        {
            return false;
        }
    }

    /// <summary>
    /// Represents one house managed under an agreement, identified by its FIAS guid and management
    /// start and end dates.
    /// </summary>
    class DataManagedObject : DataBase, IEquatable<DataManagedObject>
    {
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string Fias { get; set; }
        public string Address { get; set; }
        public override void FillFromRow(DBRow row)
        {
            StartDate = GetDBValue<DateTime?>("MKDMANAGECO_DATEMNGSTARTGIS");
            EndDate = GetDBValue<DateTime?>("MKDMANAGECO_DATEMANAGEEND");
            // HOME_FIAS and HOME_ADDRESS are read from the same row as the management dates, so
            // that row must already include the house columns.
            Fias = GetDBValue<string>("HOME_FIAS");
            Address = GetDBValue<string>("HOME_ADDRESS");
        }

        public DataManagedObject(ProfileDataHelper pdf, DBRow row) : base(pdf, row) { }

        /// <summary>
        /// Builds from the service's managed object. The FIAS value is the code of the house
        /// reference, and Address is left unset.
        /// </summary>
        public DataManagedObject(ProfileDataHelper pdf, GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.ManagedObject obj):base(pdf)
        {
            StartDate = obj.ManagedDateStart;
            EndDate = obj.ManagedDateEnd;
            Fias = obj.FiasHouseAddress.HouseRef.Code;
        }

        internal GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.ManagedObject GetCreateData(GisGkhHttp.Model.Managment.Agreement.AgreementData.AgreementData agreement)
        {
            // Ties the object to the agreement by using its guid both as base document and as
            // document, and copies the agreement's LastUpdate. Guid is null, the service lists are
            // empty arrays, and the address chain is rebuilt from the FIAS guid.
            return new GisGkhHttp.Model.Managment.Agreement.AdditionalClasses.ManagedObject { AdditionalServiceList = new AdditionalServiceCO[0], CommunalServiceList = new CommunalServiceCO[0], BaseDocumentGuid = agreement.Guid, DocumentGuid = agreement.Guid, Guid = null, LastUpdate = agreement.LastUpdate, ManagedByOrg = false, ManagedDateEnd = EndDate, ManagedDateStart = StartDate, FiasHouseAddress = Service.GetAddressChain(Fias) };
        }

        /// <summary>
        /// Two objects are equal when start date, end date and FIAS all match; Address plays no
        /// part in the comparison.
        /// </summary>
        public bool Equals(DataManagedObject other)
        {
            if (StartDate != other.StartDate) return false;
            if (EndDate != other.EndDate) return false;
            if (Fias != other.Fias) return false;
            return true;
        }
    }
}
