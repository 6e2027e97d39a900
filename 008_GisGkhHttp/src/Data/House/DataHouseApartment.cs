/*
 * Maps one premise between a local database row and a GIS ZhKH premise record, so that the two can
 * be compared and a create request can be built. FillFromRow loads values from the database and
 * follows MKD and HOME rows to get the house FIAS code, then reads MKDSPECIFIED rows for extra
 * parameters. The ApartmentData constructor copies the same fields from an exported record and its
 * estate object parameters. Equals compares the mapped fields, GetCreateData turns local values
 * into an ApartmentNew for category 1 or 2 with Rosreestr lookups, and CanceRaoObject builds a
 * cancellation request. NSI category and type lists are fetched lazily and cached per instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GisGkhHttp.Model;
using GisGkhHttp.Model.HouseManagment;
using GisGkhHttp.Model.Houses.AdditionalClasses;
using GisGkhHttp.Model.Houses.Apartment;
using GisGkhHttp.Model.Houses.Enums;
using GisGkhHttp.Model.Houses.EstateObjectParams;
using GisGkhHttp.Model.Nsi.Result;
using GisGkhHttp.Model.Rosreestr;
using FenveVik.Helpers;
using ApartmentCategory = GisGkhHttp.Model.Houses.AdditionalClasses.ApartmentCategory;
using ResidentialPremise = GisGkhHttp.Model.Houses.AdditionalClasses.ResidentialPremise;
using ResidentialPremiseType = GisGkhHttp.Model.Houses.AdditionalClasses.ResidentialPremiseType;
using GisGkhHttp.Model.Houses;

namespace GisGkhHttp.Data.House
{
    /// <summary>
    /// Equality is by value over the mapped fields rather than identity; see Equals for which
    /// fields take part.
    /// </summary>
    internal class DataHouseApartment : DataBase, IEquatable<DataHouseApartment>
    {
        /// <summary>
        /// FIAS code of the containing house. FillFromRow reads it from HOME.HOME_FIAS, and the
        /// ApartmentData constructor takes it from the exported house address guid.
        /// </summary>
        public string HomeFias { get; set; }

        /// <summary>
        /// Premise category code. The values 1 and 2 select the residential and non-residential
        /// branches, and any other value leaves the created request empty. Its text form is also
        /// the NSI code used to find the category guid, so 1 becomes "1".
        /// </summary>
        public int? Category { get; set; }
        
        public string Number { get; set; }
        
        public string CadastreNumber { get; set; }
        
        public double? TotalSquare { get; set; }
        
        /// <summary>
        /// For residential premises this holds either a porch number or the separate-entrance text.
        /// GetCreateData turns that text into the porch guid "EMPTY", and the ApartmentData
        /// constructor turns the guid back into the text.
        /// </summary>
        public string PorchNumber { get; set; }
        
        public string PremiseType { get; set; }
        
        public double? ResidentialSquare { get; set; }
        
        public bool? IsCommonProperty { get; set; }
        
        public string AdditionalFunction { get; set; }

        public string CancellationReason { get; set; }

        /// <summary>
        /// Set only by the ApartmentData constructor. Equals requires it on the other side when
        /// this side has a cadastre number.
        /// </summary>
        public string RosreestrRootGuid { get; set; }

        public bool? ConfirmedBySupplier { get; set; }

        /// <summary>
        /// Extra premise parameters. Equals checks them one way, as a subset, and GetCreateData
        /// merges them into the request Params.
        /// </summary>
        public List<DataHouseParams> AdditionalInfoList { get; set; }

        /// <summary>
        /// Lazily filled caches of NSI lists, one per instance, so that repeated GetCreateData
        /// calls ask the service once.
        /// </summary>
        private GisGkhHttp.Model.Nsi.Result.ApartmentCategory[] apartmentCategories;

        private ApartmentType[] apartmentTypes;

        /// <summary>
        /// Returns the cached list and calls the service on first use. A null answer is not cached,
        /// so the next call asks again.
        /// </summary>
        private GisGkhHttp.Model.Nsi.Result.ApartmentCategory[] GetApartmentCategories()
        {
            if (apartmentCategories == null)
                apartmentCategories = Service.GetNsiApartmentCategories();
            return apartmentCategories;
        }

        private ApartmentType[] GetApartmentTypes()
        {
            if (apartmentTypes == null)
                apartmentTypes = Service.GetNsiApartmentTypes();
            return apartmentTypes;
        }

        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            #region Mapping

            // Number must be read before the MKDSPECIFIED query below, which uses it as the type
            // key.
            Category = GetDBValue<int?>("PREMISESTYPE_ID");
            Number = GetDBValue<string>("PREMISES_PREMISESNUM");
            CadastreNumber = GetDBValue<string>("PREMISES_CADASTRALNUM");
            TotalSquare = GetDBValue<double?>("PREMISES_TOTALAREA");
            PorchNumber = GetDBValue<string>("PREMISES_ENTRANCENUM");
            PremiseType = GetDBValue<string>("PREMISES_CHARACTERISTIC");
            ResidentialSquare = GetDBValue<double?>("PREMISES_GROSSAREA");
            // Nullable int flags become bool? only when a value is present: 0 gives false, any
            // other number gives true, and null leaves the property null.
            var isCommonProperty = GetDBValue<int?>("PREMISES_ISCOMMONPROPERTY");
            if (isCommonProperty != null)
                IsCommonProperty = Convert.ToBoolean(isCommonProperty);
            // The house FIAS code needs two lookups: from the premise row to its MKD row by
            // MKD_ID, then from the MKD row to the HOME row by HOME_ID.
            var MKD = ProfileDataHelper.Client.Set.GetRow("MKD",
                new object[] {"MKD_ID", row["MKD_ID", DBSetExtension.DBRowFieldMode.Default]});
            var home = ProfileDataHelper.Client.Set.GetRow("HOME",
                new object[] {"HOME_ID", MKD["HOME_ID", DBSetExtension.DBRowFieldMode.Default]});
            // Convert.ToString returns an empty string, not null, for a null or DBNull value.
            HomeFias = Convert.ToString(home["HOME_FIAS", DBSetExtension.DBRowFieldMode.Default]);
            AdditionalFunction = GetDBValue<string>("PREMISES_ADDITIONALFUNCTION");
            CancellationReason = GetDBValue<string>("PREMISES_ANNULREASON");
            var confirmedBySupplier = GetDBValue<int?>("PREMISES_CONFIRMEDBYSUPPLIER");
            if (confirmedBySupplier != null)
                ConfirmedBySupplier = Convert.ToBoolean(confirmedBySupplier);
            // Parameter rows are matched by the house MKD_ID and by MKDSPECIFIED_TYPE equal to
            // this premise's number. Two premises with the same number in one house therefore get
            // the same rows.
            AdditionalInfoList = Client.Set.GetRows("MKDSPECIFIED",
                new object[]
                {
                    "MKD_ID", row["MKD_ID", DBSetExtension.DBRowFieldMode.Default],
                    "MKDSPECIFIED_TYPE", Number
                }).Select(p => new DataHouseParams(ProfileDataHelper, p)).ToList();

            #endregion
        }

        /// <summary>
        /// Compares the mapped fields one by one and returns at the first difference.
        /// AdditionalFunction, CancellationReason and this side's RosreestrRootGuid are not
        /// compared. Squares are compared as exact doubles, so 42.5 and 42.50000001 differ.
        /// </summary>
        public bool Equals(DataHouseApartment other)
        {
            if (Category != other.Category) return false;
            if (Number != other.Number) return false;
            if (CadastreNumber != other.CadastreNumber) return false;
            if (TotalSquare != other.TotalSquare) return false;
            if (PorchNumber != other.PorchNumber) return false;
            if (PremiseType != other.PremiseType) return false;
            if (ResidentialSquare != other.ResidentialSquare) return false;
            if (IsCommonProperty != other.IsCommonProperty) return false;
            if (HomeFias != other.HomeFias) return false;
            if (ConfirmedBySupplier != other.ConfirmedBySupplier) return false;
            // Beyond equal cadastre numbers, a non-empty one also requires the other instance to
            // carry a Rosreestr root guid. With CadastreNumber "A" on both sides and
            // other.RosreestrRootGuid null, the result is false.
            if (!string.IsNullOrEmpty(CadastreNumber))
            {
                if (other.RosreestrRootGuid == null) return false;
            }

            // Each of this instance's parameters must appear in the other list with the same Code,
            // Type and Value. The check runs one way only: this {a} against other {a, b} is equal,
            // but this {a, b} against other {a} is not.
            foreach (var thisAIL in AdditionalInfoList)
            {
                if (other.AdditionalInfoList
                        .Where(p => p.Code == thisAIL.Code && p.Type == thisAIL.Type && object.Equals(p.Value, thisAIL.Value))
                        .Count() == 0)
                    return false;
            }

            return true;
        }
        
        public DataHouseApartment(ProfileDataHelper pdf, DBSetExtension.DBRow row) : base(pdf, row)
        {
        }

        /// <summary>
        /// Builds an instance from a premise exported from GIS so that it can be compared, through
        /// Equals, with one loaded from the database.
        /// </summary>
        public DataHouseApartment(ProfileDataHelper pdf, ApartmentData data) : base(pdf)
        {
            #region Mapping

            // The NSI code is parsed as a number, so a non-numeric code throws FormatException.
            Category = Convert.ToInt16(data.ApartmentCategory.Code);
            Number = data.FlatNumber;
            CadastreNumber = data.CadastreNumber;
            TotalSquare = data.TotalSquare;

            #region Ветки создания помещений

            switch (Category)
            {
                // For residential premises the porch guid "EMPTY" is stored as the
                // separate-entrance text. This is the inverse of the mapping in GetCreateData.
                case 1:
                    if (data.PorchRef.Guid == "EMPTY")
                        PorchNumber = "Отдельный вход";
                    else
                        PorchNumber = data.PorchRef.PorchNumber;
                    // A missing residential premise type leaves PremiseType null rather than
                    // throwing.
                    PremiseType = data.ResidentialPremiseType?.PremiseType;
                    ResidentialSquare = data.ResidentialSquare;
                    break;
                // Non-residential premises carry only the common property flag; porch, type and
                // residential square stay null.
                case 2:
                    IsCommonProperty = data.CommonProperty;
                    break;
            }

            #endregion

            HomeFias = data.House.Address.House.HouseGuid;
            RosreestrRootGuid = data.RosreestrRootGuid;
            ConfirmedBySupplier = data.ConfirmedBySupplier;
            // Parameters are fetched from the service for this premise guid and category code.
            // Each one is wrapped with the flat number, the same value FillFromRow uses to select
            // MKDSPECIFIED rows.
            var Params = Service.GetEstateObjectParamList(data.Guid, data.ApartmentCategory.Code,
                ObjectType.PREMISE);
            AdditionalInfoList = Params.Select(p => new DataHouseParams(ProfileDataHelper, p, data.FlatNumber))
                .ToList();

            #endregion
        }
        
        /// <summary>
        /// Builds the create request from local values and throws a plain Exception naming the
        /// first required field that is missing. exportedPorches and exportedHouseData describe the
        /// house already in GIS. apartmentData, when given, is the premise's existing GIS record:
        /// its Guid and ApartmentUid are copied, and its cadastre number decides which Rosreestr
        /// branch runs.
        /// </summary>
        internal ApartmentNew GetCreateData(PorchSummary[] exportedPorches, HouseData exportedHouseData, ApartmentData apartmentData = null)
        {
            var apartmentCategories = GetApartmentCategories();
            var createdApartment = new ApartmentNew();
            // General realty search seeded with the house and local cadastre numbers. The first
            // cadastre branch below replaces CadastralNumber with the exported number, and the
            // second sets LinkedWithHouseRegistry.
            var rosreestrRealtySearch = new RealtySearch()
            {
                BuildingCadastralNumber = exportedHouseData.CadastreNumber,
                CadastralNumber = CadastreNumber,
                FindOnlyActualRealty = true,
                OrderType = "OBJECT_NAME",
                RealtyObjectTypeList = new List<string> {"RESIDENTIAL", "NON_RESIDENTIAL"}
            };
            
            // Used only to ask whether non-actual realty exists for the exported cadastre number.
            // Without apartmentData, the list holds one empty string.
            var rosreestrApartmentSearch = new RealtySearchApartments()
            {
                CadastreNumberList = new List<string> {apartmentData?.CadastreNumber ?? ""},
                RealtyObjectType = Category == 1 ? "RESIDENTIAL" : "NON_RESIDENTIAL",
                LinkedWithRao = true,
            };

            #region Ветки создания помещений

            switch (Category)
            {
                // 1 - Жилое помещение
                case 1:
                    var apartmentTypes = GetApartmentTypes();
                    createdApartment.ResidentialPremise = new ResidentialPremise();
                    if (!string.IsNullOrEmpty(Number))
                        createdApartment.ResidentialPremise.FlatNumber = Number;
                    else
                        throw new Exception("Не заполнено обязательное поле - \"Номер помещения\"");
                    if (TotalSquare != null)
                        createdApartment.ResidentialPremise.TotalSquare = TotalSquare;
                    else
                        throw new Exception("Не заполнено обязательное поле - \"Общая площадь помещения\"");
                    createdApartment.ResidentialPremise.HouseGuid = exportedHouseData.Guid;
                    // The local characteristic text must match exactly one NSI apartment type.
                    // Single throws InvalidOperationException on zero matches or on several.
                    if (!string.IsNullOrEmpty(PremiseType))
                        createdApartment.ResidentialPremise.ResidentialPremiseType =
                            new ResidentialPremiseType()
                            {
                                Guid = apartmentTypes.Where(p => p.PremiseType == PremiseType).Single().Guid
                            };
                    else
                        throw new Exception("Не заполнено обязательное поле - \"Характеристика помещения\"");
                    // A missing residential square is sent as null with the absent flag set,
                    // instead of failing like the other required fields.
                    if (ResidentialSquare != null)
                    {
                        createdApartment.ResidentialPremise.ResidentialSquare = ResidentialSquare;
                        createdApartment.ResidentialPremise.ResidentialSquareIsAbsent = false;
                    }
                    else
                    {
                        createdApartment.ResidentialPremise.ResidentialSquare = null;
                        createdApartment.ResidentialPremise.ResidentialSquareIsAbsent = true;
                    }

                    if (!string.IsNullOrEmpty(PorchNumber))
                    {
                        // The separate-entrance text maps to the special porch guid "EMPTY". Any
                        // other text must match the number of exactly one exported porch.
                        if (PorchNumber == "Отдельный вход")
                        {
                            createdApartment.ResidentialPremise.PorchRef = new PorchRefAddEdit() {Guid = "EMPTY"};
                        }
                        else
                        {
                            // SingleOrDefault returns null when no porch matches, which leads to
                            // the not-found exception, and it throws if two porches share the
                            // number.
                            var apartmentPorch = exportedPorches.Where(p => p.PorchNumber == PorchNumber).SingleOrDefault();
                            if (apartmentPorch != null)
                            {
                                createdApartment.ResidentialPremise.PorchRef =
                                    new PorchRefAddEdit() {Guid = apartmentPorch.Guid};
                            }
                            else
                            {
                                throw new Exception("В ГИС ЖКХ не найден подъезд с номером " + PorchNumber);
                            }
                        }
                    }
                    else
                        throw new Exception("Не заполнено обязательное поле - \"Номер подъезда\"");

                    if (ConfirmedBySupplier != null)
                        createdApartment.ResidentialPremise.ConfirmedBySupplier = ConfirmedBySupplier.Value;
                    else
                        throw new Exception(
                            $"Не заполнено обязательное поле - \"Информация подтверждена поставщиком, ответственным за размещение сведений\"");

                    // Starts as an empty array and is replaced by the computed parameter list at
                    // the end of this branch.
                    createdApartment.ResidentialPremise.Params = new GisGkhHttp.Model.Houses.AdditionalClasses.Param[0];
                    
                    // The category guid is looked up by code text, so Category 1 must match
                    // exactly one NSI entry with Code "1".
                    createdApartment.ResidentialPremise.ApartmentCategory =
                        new ApartmentCategory()
                        {
                            Guid = apartmentCategories.Where(p => p.Code == Category?.ToString()).Single().Guid
                        };
                    
                    // Copying the existing identifiers binds the request to the premise already
                    // recorded in GIS.
                    if (apartmentData != null)
                    {
                        createdApartment.ResidentialPremise.Guid = apartmentData.Guid;
                        createdApartment.ResidentialPremise.ApartmentUid = apartmentData.ApartmentUid;
                    }

                    // Three cadastre cases follow. In this first one the local number is empty but
                    // an exported one exists. The cadastre fields are cleared and marked absent,
                    // and the flat number is left editable, only if Rosreestr reports no
                    // non-actual realty and a search by the exported number finds nothing. If the
                    // search does find something, these fields stay unset.
                    if (string.IsNullOrEmpty(CadastreNumber) && apartmentData?.CadastreNumber != null)
                    {
                        if (!Service.RosreestrRealtySearchApartments(rosreestrApartmentSearch).NotActualRealtyExists)
                        {
                            rosreestrRealtySearch.CadastralNumber = apartmentData?.CadastreNumber;
                            var rosreestredApartment = Service.GetRosreestrRealtySearchList(rosreestrRealtySearch);
                            // The null-conditional makes the first test false for a null list, so
                            // the second test catches the null case.
                            if (rosreestredApartment?.Count == 0 || rosreestredApartment == null)
                            {
                                createdApartment.ResidentialPremise.FlatNumberReadOnly = false;
                                createdApartment.ResidentialPremise.RosreestrRootGuid = null;
                                createdApartment.ResidentialPremise.CadastreNumber = null;
                                createdApartment.ResidentialPremise.ParentCadastreNumber = null;
                                createdApartment.ResidentialPremise.CadastreNumberIsAbsent = true;
                            }
                        }
                    }
                    else
                    {
                        // Second case: a local number is present but none was exported. Only when
                        // the registry-linked search returns exactly one hit are its details
                        // copied in. The Rosreestr area then overrides the local TotalSquare and
                        // is locked together with the flat number. With zero or several hits,
                        // nothing is set.
                        if (!string.IsNullOrEmpty(CadastreNumber) && apartmentData?.CadastreNumber == null)
                        {
                            rosreestrRealtySearch.LinkedWithHouseRegistry = true;
                            var rosreestredApartmentList = Service.GetRosreestrRealtySearchList(rosreestrRealtySearch);
                            if (rosreestredApartmentList?.Count == 1)
                            {
                                var rosreestredApartment = Service.RosreestrSearchApartmentsDetails(new DetailsSearch()
                                {
                                    RealtyRootGuidList = rosreestredApartmentList.Select(p => p.RootGuid)
                                        .ToList()
                                }).RealtyList.SingleOrDefault();
                                createdApartment.ResidentialPremise.FlatNumberReadOnly = true;
                                createdApartment.ResidentialPremise.RosreestrRootGuid = rosreestredApartment.RootGuid;
                                createdApartment.ResidentialPremise.CadastreNumber =
                                    rosreestredApartment.Register.RegisterNumber.CadastralNumber;
                                createdApartment.ResidentialPremise.ParentCadastreNumber =
                                    rosreestredApartment.Register.RegisterNumber.CadastralNumberParent;
                                createdApartment.ResidentialPremise.CadastreNumberIsAbsent = false;
                                createdApartment.ResidentialPremise.TotalSquare = rosreestredApartment.Area;
                                createdApartment.ResidentialPremise.TotalSquareReadOnly = true;
                            }
                        }
                        else
                        {
                            // In the remaining cases the exported number is sent. Local "A" with
                            // exported "B" sends "B", and with no apartmentData or no exported
                            // number the field is null.
                            createdApartment.ResidentialPremise.CadastreNumber = apartmentData?.CadastreNumber ?? null;
                        }
                    }
                    // Only leaf attribute descriptions (HasChildren false) from the flattened
                    // residential premise parameter list are kept. GetParamsListFromModel then
                    // combines them with AdditionalInfoList to form the request Params.
                    var apartmentProperties = GetOneLevelListFromRecursion(GetRecursionParams(new EstateObjectParamsSearchRequest(EstateObjectParamsRequestApplicability.RESIDENTIAL_PREMISE,
                        apartmentData?.Guid), Service)).Where(p => p.HousingFundAttributeDescription.HasChildren ==
                                                       false).ToList();
                    createdApartment.ResidentialPremise.Params =
                        GetParamsListFromModel(apartmentProperties, AdditionalInfoList);
                    break;
                // 2 - Нежилое помещение
                case 2:
                    // The non-residential branch requires the number, total square, common
                    // property flag and supplier confirmation, but no porch or premise type.
                    createdApartment.NonResidentialPremise = new NonResidentialPremise();
                    createdApartment.NonResidentialPremise.HouseGuid = exportedHouseData.Guid;
                    if (!string.IsNullOrEmpty(Number))
                        createdApartment.NonResidentialPremise.FlatNumber = Number;
                    else
                        throw new Exception("Не заполнено обязательное поле - \"Номер помещения\"");
                    // The cadastre fields are first set from the local number, and the Rosreestr
                    // branches below may clear or overwrite them. For example, local "A" with no
                    // apartmentData keeps "A" unless the registry-linked search returns exactly
                    // one hit.
                    if (string.IsNullOrEmpty(CadastreNumber))
                    {
                        createdApartment.NonResidentialPremise.CadastreNumber = null;
                        createdApartment.NonResidentialPremise.CadastreNumberIsAbsent = true;
                    }
                    else
                    {
                        createdApartment.NonResidentialPremise.CadastreNumber = CadastreNumber;
                        createdApartment.NonResidentialPremise.CadastreNumberIsAbsent = false;
                    }
                    if (TotalSquare != null)
                        createdApartment.NonResidentialPremise.TotalSquare = TotalSquare;
                    else
                        throw new Exception("Не заполнено обязательное поле - \"Общая площадь помещения\"");
                    if (IsCommonProperty != null)
                        createdApartment.NonResidentialPremise.CommonProperty = IsCommonProperty.Value;
                    else
                        throw new Exception(
                            "Не заполнено обязательное поле - \"Помещение, составляющее общее имущество в многоквартирном доме\"");
                    if(ConfirmedBySupplier != null)
                        createdApartment.NonResidentialPremise.ConfirmedBySupplier = ConfirmedBySupplier;
                    else
                        throw new Exception($"Не заполнено обязательное поле - \"Информация подтверждена поставщиком, ответственным за размещение сведений\"");
                    createdApartment.NonResidentialPremise.Params = new GisGkhHttp.Model.Houses.AdditionalClasses.Param[0];
                    createdApartment.NonResidentialPremise.ApartmentCategory = new ApartmentCategory()
                    {
                        Guid = apartmentCategories.Where(p => p.Code == Category?.ToString()).Single().Guid
                    };

                    if (apartmentData != null)
                    {
                        createdApartment.NonResidentialPremise.Guid = apartmentData.Guid;
                        createdApartment.NonResidentialPremise.ApartmentUid = apartmentData.ApartmentUid;
                    }
                
                    // The same three cadastre cases as in the residential branch, applied to
                    // NonResidentialPremise.
                    if (string.IsNullOrEmpty(CadastreNumber) && apartmentData?.CadastreNumber != null)
                    {
                        if (!Service.RosreestrRealtySearchApartments(rosreestrApartmentSearch).NotActualRealtyExists)
                        {
                            rosreestrRealtySearch.CadastralNumber = apartmentData?.CadastreNumber;
                            var rosreestredApartment = Service.GetRosreestrRealtySearchList(rosreestrRealtySearch);
                            if (rosreestredApartment?.Count == 0 || rosreestredApartment == null)
                            {
                                createdApartment.NonResidentialPremise.FlatNumberReadOnly = false;
                                createdApartment.NonResidentialPremise.RosreestrRootGuid = null;
                                createdApartment.NonResidentialPremise.CadastreNumber = null;
                                createdApartment.NonResidentialPremise.ParentCadastreNumber = null;
                                createdApartment.NonResidentialPremise.CadastreNumberIsAbsent = true;
                            }
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(CadastreNumber) && apartmentData?.CadastreNumber == null)
                        {
                            rosreestrRealtySearch.LinkedWithHouseRegistry = true;
                            var rosreestredApartmentList = Service.GetRosreestrRealtySearchList(rosreestrRealtySearch);
                            if (rosreestredApartmentList?.Count == 1)
                            {
                                var rosreestredApartment = Service.RosreestrSearchApartmentsDetails(new DetailsSearch()
                                {
                                    RealtyRootGuidList = rosreestredApartmentList.Select(p => p.RootGuid)
                                        .ToList()
                                }).RealtyList.SingleOrDefault();
                                createdApartment.NonResidentialPremise.FlatNumberReadOnly = true;
                                createdApartment.NonResidentialPremise.RosreestrRootGuid = rosreestredApartment.RootGuid;
                                createdApartment.NonResidentialPremise.CadastreNumber =
                                    rosreestredApartment.Register.RegisterNumber.CadastralNumber;
                                createdApartment.NonResidentialPremise.ParentCadastreNumber =
                                    rosreestredApartment.Register.RegisterNumber.CadastralNumberParent;
                                createdApartment.NonResidentialPremise.CadastreNumberIsAbsent = false;
                                createdApartment.NonResidentialPremise.TotalSquare =
                                    rosreestredApartment.Area;
                                createdApartment.NonResidentialPremise.TotalSquareReadOnly = true;
                            }
                        }
                        else
                        {
                            // Here the exported number overwrites the local one set above. With
                            // local "A" and exported "B" the request carries "B". With neither
                            // number it carries null, and CadastreNumberIsAbsent keeps the value
                            // set earlier.
                            createdApartment.NonResidentialPremise.CadastreNumber =
                                apartmentData?.CadastreNumber ?? null;
                        }
                    }
                    // Leaf parameters are taken from the non-residential premise list in the same
                    // way as in the residential branch.
                    var premiseProperties = GetOneLevelListFromRecursion(GetRecursionParams(new EstateObjectParamsSearchRequest(EstateObjectParamsRequestApplicability.NON_RESIDENTIAL_PREMISE,
                        apartmentData?.Guid), Service)).Where(p =>
                        p.HousingFundAttributeDescription.HasChildren == 
                        false).ToList();
                    createdApartment.NonResidentialPremise.Params =
                        GetParamsListFromModel(premiseProperties, AdditionalInfoList);
                    break;
            }

            #endregion

            return createdApartment;
        }
        
        /// <summary>
        /// Builds a cancellation request for the object with the given guid, typed as APARTMENT.
        /// The reason comes from parsing CancellationReason, which FillFromRow reads from
        /// PREMISES_ANNULREASON, into the CancellationReason enum. For an int-based enum
        /// GetHashCode returns the underlying value, so a member with value 3 is sent as "3".
        /// </summary>
        internal CanceRaoObject CanceRaoObject(string guid)
        {
            var annulReason = CancellationReason.ToEnumValue<CancellationReason>();
            return new CanceRaoObject()
            {
                CancellationReasonCode = annulReason.GetHashCode().ToString(),
                RaoObjectRef = new RaoObjectRef()
                {
                    Guid = guid,
                    Type = "APARTMENT"
                }
            };
        }

    }
}
