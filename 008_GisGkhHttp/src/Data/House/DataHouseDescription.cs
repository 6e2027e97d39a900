/*
 * Assembles the parameter sets of one house (structural components, in-house networks and lifts)
 * and turns them into save requests or compares them. Data arrives either from local database rows
 * through FillFromRow, or from the service through the HouseInfo constructor, which fills only the
 * component and network lists. GetCreateData turns the local lists into requests. For each kind it
 * fetches the service's classifier of attributes and keeps those without children. It then matches
 * local values to them by code and sends an empty entry for every attribute that has no local
 * value. GetCreateData reads LiftRows and LiftList, which only FillFromRow sets, so FillFromRow
 * has to run first.
 */
using System.Collections.Generic;
using System.Linq;
using DBSetExtension;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.Houses.Enums;
using GisGkhHttp.Model.Houses.EstateObjectParams;
using GisGkhHttp.Model.Houses.Lift;
using GisGkhHttp.Model.Houses.Lift.Save;
using FenveVik.Helpers;

namespace GisGkhHttp.Data.House
{
    /// <summary>
    /// Класс, содержащий информацию о параметрах дома
    /// </summary>
    public class DataHouseDescription : DataBase, System.IEquatable<DataHouseDescription>
    {
        /// <summary>
        /// Конструктивные элементы
        /// </summary>
        public List<DataHouseParams> ConstructiveElementList { get; set; }

        /// <summary>
        /// Внутридомовые системы
        /// </summary>
        public List<DataHouseParams> InNouseNetworkList { get; set; }

        /// <summary>
        /// Подьемники
        /// </summary>
        public List<DataHouseParams> LiftList { get; set; }

        /// <summary>
        /// Lift rows of the house, kept from FillFromRow so that GetCreateData can build one lift
        /// request per row; until FillFromRow runs this is null.
        /// </summary>
        private DBRowCollection LiftRows;

        public override void FillFromRow(DBRow row)
        {
            // Component and network rows come from the same MKDSPECIFIED table and differ only in
            // the MKDSPECIFIED_TYPE filter value.
            ConstructiveElementList = Client.Set.GetRows("MKDSPECIFIED", "MKD_ID", row["MKD_ID"],
                    "MKDSPECIFIED_TYPE", "STRUCTURAL_COMPONENTS")
                .Select(p => new DataHouseParams(ProfileDataHelper, p)).ToList();

            InNouseNetworkList = Client.Set.GetRows("MKDSPECIFIED", "MKD_ID", row["MKD_ID"], "MKDSPECIFIED_TYPE",
                    "HOUSE_NETS")
                .Select(p => new DataHouseParams(ProfileDataHelper, p)).ToList();

            // Lift parameters are stored in MKDSPECIFIED with MKDSPECIFIED_TYPE equal to the
            // lift's number. Each lift's rows are added to one flat list, which
            // GetLiftListFromModel later splits again by Type == number. Two lift rows with the
            // same number would add the same parameter rows twice.
            LiftRows = Client.Set.GetRows("MKDLIFTS", "MKD_ID", row["MKD_ID"]);
            LiftList = new List<DataHouseParams>();
            foreach (var rowLift in LiftRows)
            {
                LiftList.AddRange(Client.Set.GetRows("MKDSPECIFIED", "MKD_ID", row["MKD_ID"], "MKDSPECIFIED_TYPE",
                        rowLift["MKDLIFTS_NUMBER"])
                    .Select(p => new DataHouseParams(ProfileDataHelper, p)));
            }
        }

        /// <summary>
        /// Builds the full save request. The component and network requests are looked up by house
        /// type name, while each lift's classifier is looked up by the lift's service Guid.
        /// </summary>
        internal ObjectParamSave GetCreateData(HouseInfo dataHouse)
        {
            var objectParamSave = new ObjectParamSave();

            var oneLevelListElements = GetOneLevelListFromRecursion(GetRecursionParams(
                new EstateObjectParamsSearchRequest(
                    EstateObjectParamsRequestType.STRUCTURAL_COMPONENTS, dataHouse.HouseType.HouseTypeName), Service));
            // Entries that have children are dropped, so only attributes without children can be
            // matched or filled with empty values.
            oneLevelListElements = oneLevelListElements.Where(p => p.HousingFundAttributeDescription.HasChildren == false)
                .ToList();
            objectParamSave.ConstructiveElementRequest = GetParamsListFromModel(oneLevelListElements,
                ConstructiveElementList, EstateObjectParamsRequestType.STRUCTURAL_COMPONENTS, dataHouse);

            var inNosueNetwork = GetOneLevelListFromRecursion(GetRecursionParams(
                new EstateObjectParamsSearchRequest(EstateObjectParamsRequestType.HOUSE_NETS,
                    dataHouse.HouseType.HouseTypeName), Service));
            inNosueNetwork = inNosueNetwork.Where(p => p.HousingFundAttributeDescription.HasChildren == false).ToList();
            objectParamSave.InNouseNetworkRequest = GetParamsListFromModel(inNosueNetwork, InNouseNetworkList,
                EstateObjectParamsRequestType.HOUSE_NETS, dataHouse);

            objectParamSave.LiftsRequest = new List<LiftSave>();
            // A local lift row is matched to a service lift by number. With no match, serverLift
            // is null, the classifier request goes out with a null Guid, and the lift request
            // carries no Guid or RootGuid.
            var currentLifts = Service.GetLiftList(dataHouse);
            foreach (var rowList in LiftRows)
            {
                var serverLift =
                    currentLifts?.Where(p => p?.Number == rowList["MKDLIFTS_NUMBER"].ToString())
                        .FirstOrDefault();

                var oneLevelListLiftElements = GetOneLevelListFromRecursion(GetRecursionParams(
                    new EstateObjectParamsSearchRequest(null, null, serverLift?.Guid), Service));

                oneLevelListLiftElements = oneLevelListLiftElements
                    .Where(p => p.HousingFundAttributeDescription.HasChildren == false).ToList();

                objectParamSave.LiftsRequest.Add(GetLiftListFromModel(oneLevelListLiftElements, LiftList, rowList,
                    serverLift, dataHouse));
            }

            return objectParamSave;
        }

        /// <summary>
        /// Builds one request for a parameter type. Local values are grouped by code and matched
        /// against the classifier descriptions, and unmatched descriptions are appended with empty
        /// values.
        /// </summary>
        private EstateObjectParamSave GetParamsListFromModel(List<EstateObjectParam> estateObjectList,
            List<DataHouseParams> houseParams, EstateObjectParamsRequestType type, HouseInfo dataHouse)
        {
            var result = new EstateObjectParamSave();
            var attributeDescriptionList = estateObjectList.Select(p => p.HousingFundAttributeDescription).ToList();
            var paramList = new List<global::GisGkhHttp.Model.Houses.AdditionalClasses.Param>();
            // Applicability is set only for these two house type names; any other name leaves it
            // at its default.
            if (dataHouse.HouseType.HouseTypeName == "Жилой")
            {
                result.Applicability = EstateObjectParamsRequestApplicability.DWELLING_HOUSE;
            }
            else if (dataHouse.HouseType.HouseTypeName == "Многоквартирный")
            {
                result.Applicability = EstateObjectParamsRequestApplicability.APARTMENT_HOUSE;
            }

            result.RaoRef = new global::GisGkhHttp.Model.Houses.AdditionalClasses.RaoRef()
            {
                Guid = dataHouse.Guid,
                Type = "HOUSE"
            };

            result.Status = "APPROVED";
            result.Type = type;
            // Codes that have no classifier entry are skipped without notice. SingleOrDefault
            // throws if the classifier holds two descriptions with the same code.
            foreach (var param in houseParams.GroupBy(p => p.Code))
            {
                var paramSave = new global::GisGkhHttp.Model.Houses.AdditionalClasses.Param();
                var code = param.Key;
                var paramFromClassifier = attributeDescriptionList.Where(p => p.Code == code).SingleOrDefault();
                if (paramFromClassifier != null)
                {
                    paramSave.AllowMultipleValues = paramFromClassifier.AllowMultipleValues;
                    paramSave.NsiRef = new global::GisGkhHttp.Model.Houses.AdditionalClasses.NsiRef()
                    {
                        Guid = paramFromClassifier.Guid,
                        Code = paramFromClassifier.Code
                    };

                    // A multi-valued attribute gets every local row of its code as an array. A
                    // single-valued one takes exactly one row, and Single throws if the group
                    // holds two.
                    if (paramFromClassifier.AllowMultipleValues)
                    {
                        var s = new List<Value>();
                        foreach (var p in param)
                        {
                            var houseParam = ExtractValue(p, paramFromClassifier);
                            s.Add(houseParam);
                        }

                        paramSave.Name = "multipleParam";
                        paramSave.Values = s.ToArray();
                    }
                    else
                    {
                        var houseParam = ExtractValue(param.Single(), paramFromClassifier);
                        paramSave.Name = "param";
                        paramSave.Value = houseParam;
                    }

                    paramList.Add(paramSave);
                    // Removing the matched description leaves in the list only the classifier
                    // attributes that had no local data, which the next loop fills.
                    attributeDescriptionList.Remove(paramFromClassifier);
                }
            }

            // Every leftover description gets an empty entry, so the request covers every
            // classifier attribute without children. For example, with classifier codes A, B and C
            // and local data only for A, A carries its value while B and C go out as an empty
            // value or an empty array.
            foreach (var value in attributeDescriptionList)
            {
                var param = new global::GisGkhHttp.Model.Houses.AdditionalClasses.Param()
                {
                    AllowMultipleValues = value.AllowMultipleValues,
                    NsiRef = new global::GisGkhHttp.Model.Houses.AdditionalClasses.NsiRef()
                    {
                        Code = value.Code,
                        Guid = value.Guid
                    }
                };

                if (param.AllowMultipleValues)
                {
                    param.Name = "multipleParam";
                    param.Values = new Value[0];
                }
                else
                {
                    param.Name = "param";
                    param.Value = new Value();
                }

                paramList.Add(param);
            }

            result.Params = paramList;
            return result;
        }

        /// <summary>
        /// Builds one lift request from its database row, the attributes without children from the
        /// lift's classifier, and the flat LiftList filtered to this lift's number.
        /// </summary>
        private LiftSave GetLiftListFromModel(List<EstateObjectParam> estateObjectList, List<DataHouseParams> houseParams,
            DBRow rowLift, LiftInfo liftInfo, HouseInfo dataHouse)
        {
            var result = new LiftSave();
            var attributeDescriptionList = estateObjectList.Select(p => p.HousingFundAttributeDescription).ToList();
            // Status and type come from the row's strings through ToEnumValue; the type enum
            // becomes the LiftTypeRef code.
            var status = rowLift["MKDLIFTS_STATUS"].ToString().ToEnumValue<LiftStatus>();
            var type = rowLift["MKDLIFTS_TYPE"].ToString().ToEnumValue<LiftType>();
            var number = rowLift["MKDLIFTS_NUMBER"].ToString();

            result.LiftData = new LiftData()
            {
                House = new GisGkhHttp.Model.Houses.Lift.Save.House()
                {
                    Guid = dataHouse.Guid
                },
                LiftTypeRef = new global::GisGkhHttp.Model.Houses.AdditionalClasses.LiftTypeRef()
                {
                    Code = type,
                },
                Number = number,
                PorchNumber = rowLift["MKDLIFTS_PORCHNUMBER"].ToString(),
                Params = new List<global::GisGkhHttp.Model.Houses.AdditionalClasses.Param>(),
                Status = LiftStatus.APPROVED
            };
            // The Guid and RootGuid of the matched service lift are copied only when a match
            // exists; otherwise the lift data has none.
            if (liftInfo != null)
            {
                result.LiftData.Guid = liftInfo.Guid;
                result.LiftData.RootGuid = liftInfo.RootGuid;
            }

            // The request status comes from the row, while LiftData.Status above is always
            // APPROVED.
            result.Status = status;
            // Only parameters whose Type equals this lift's number are used. Each code takes its
            // first row as a single value, even when the classifier allows several values.
            foreach (var param in houseParams.Where(p => p.Type == number).GroupBy(p => p.Code))
            {
                var paramSave = new global::GisGkhHttp.Model.Houses.AdditionalClasses.Param();

                var code = param.Key;
                var paramFromClassifier = attributeDescriptionList.Where(p => p.Code == code).SingleOrDefault();
                // Unlike the house-level requests, descriptions left unmatched are not added as
                // empty entries.
                if (paramFromClassifier != null)
                {
                    paramSave.AllowMultipleValues = paramFromClassifier.AllowMultipleValues;
                    paramSave.NsiRef = new global::GisGkhHttp.Model.Houses.AdditionalClasses.NsiRef()
                    {
                        Guid = paramFromClassifier.Guid,
                        Code = paramFromClassifier.Code
                    };

                    var p = ExtractValue(param.First(), paramFromClassifier);
                    paramSave.Name = "param";
                    paramSave.Value = p;

                    result.LiftData.Params.Add(paramSave);
                    attributeDescriptionList.Remove(paramFromClassifier);
                }
            }

            // When a parameter with classifier code 20007 is present, its string value is copied
            // into InventoryNumber.
            var inventoryNumberParam = result.LiftData.Params.Where(p => p.NsiRef.Code == "20007").FirstOrDefault();
            if (inventoryNumberParam != null)
            {
                result.LiftData.InventoryNumber = inventoryNumberParam.Value.String;
            }

            return result;
        }

        /// <summary>
        /// Converts service parameter values into DataHouseParams. A parameter is skipped when its
        /// single value is null or empty and its Values list is null or holds only empty entries.
        /// </summary>
        private List<DataHouseParams> GetParamsFromEstateObject(List<EstateObjectParam> estateObjectList)
        {
            var result = new List<DataHouseParams>();
            foreach (var param in estateObjectList)
            {
                if (param.Value == null || param.Value.IsEmpty())
                {
                    if (param.Values == null)
                        continue;
                    else if (param.Values.All(p => p.IsEmpty()))
                        continue;
                }

                // AllowMultipleValues is nullable and read through .Value, so a null here throws.
                // For a multi-valued parameter every entry of Values is converted, including empty
                // ones that sit next to non-empty ones.
                if (param.AllowMultipleValues.Value)
                {
                    foreach (var houseParam in param.Values)
                    {
                        var houseParams = ExtractValue(houseParam, param.HousingFundAttributeDescription,
                            ProfileDataHelper);
                        result.Add(houseParams);
                    }
                }
                else
                {
                    var houseParams = ExtractValue(param.Value, param.HousingFundAttributeDescription, ProfileDataHelper);
                    result.Add(houseParams);
                }
            }

            return result;
        }

        /// <summary>
        /// Fetches the service parameters of one type for an existing house. It searches by type,
        /// house type name and the house Guid, flattens the recursive result, and converts values
        /// through GetParamsFromEstateObject.
        /// </summary>
        public List<DataHouseParams> GetDataHouseParams(EstateObjectParamsRequestType type, HouseInfo houseData)
        {
            var request = new EstateObjectParamsSearchRequest(type, houseData.HouseType.HouseTypeName, houseData.Guid);
            var recursionParams = GetRecursionParams(request, Service);
            var oneLevelList = GetOneLevelListFromRecursion(recursionParams);
            return GetParamsFromEstateObject(oneLevelList);
        }

        public DataHouseDescription(ProfileDataHelper pdf, DBRow row) : base(pdf, row)
        {
        }

        /// <summary>
        /// Loads only the component and network lists from the service. LiftList and LiftRows stay
        /// unset, so Equals, which ignores lifts, is the intended use of such an instance.
        /// </summary>
        public DataHouseDescription(ProfileDataHelper pdf, HouseInfo houseData) : base(pdf)
        {
            ConstructiveElementList = GetDataHouseParams(EstateObjectParamsRequestType.STRUCTURAL_COMPONENTS, houseData);
            InNouseNetworkList = GetDataHouseParams(EstateObjectParamsRequestType.HOUSE_NETS, houseData);
        }

        /// <summary>
        /// Compares only the component and network lists, and lifts are not part of equality. Both
        /// sides are sorted by Code and then by the string form of Value, so the order of entries
        /// does not matter. Elements are compared with the element type's default equality, and a
        /// null other throws on its list access.
        /// </summary>
        public bool Equals(DataHouseDescription other)
        {
            if (ReferenceEquals(this, other))
                return true;
            if (!ConstructiveElementList.OrderBy(t => t.Code)
                .ThenBy(u => u.Value.ToString())
                .SequenceEqual(other.ConstructiveElementList.OrderBy(t => t.Code)
                    .ThenBy(u => u.Value.ToString())))
                return false;
            if (!InNouseNetworkList.OrderBy(t => t.Code).ThenBy(u => u.Value.ToString())
                .SequenceEqual(other.InNouseNetworkList.OrderBy(t => t.Code).ThenBy(u => u.Value.ToString())))
                return false;
            return true;
        }
    }
}
