/*
 * Specialises the premise for non-residential premises and adds the common-property flag to the
 * shared number, area and cadastral fields. It reads the flag from PREMISES as an int and writes
 * it back as 1 or 0 after the base save. The four builders produce UO and RSO create and update
 * parts for the house import. The cadastral choice in the create parts and the UO update part
 * comes from the base helpers: either the cadastral number or the not-registered flag.
 */
using GisGkhApi.HouseManagementService;

namespace GisGkhApi.Data
{
    /// <summary>A non-residential premise (PREMISESTYPE_ID 2) and its parts of the house import requests.</summary>
    public class DataNonResidentalPremise : DataPremise
    {
        public bool? IsCommonProperty { get; set; }
        /// <summary>
        /// Used as PREMISESTYPE_ID both by the base row lookup and by this class's own write, so
        /// non-residential rows stay apart from residential ones with the same number.
        /// </summary>
        protected override int PremisesType { get { return 2; } }

        public DataNonResidentalPremise(ProfileDataHelper dataHelper, object rowData) : base(dataHelper, rowData) { }
        public DataNonResidentalPremise(ProfileDataHelper dataHelper, string homeFIAS, object apiData, bool immediatelyFill) : base(dataHelper, homeFIAS, apiData, immediatelyFill) { }

        public override void FillFromDB()
        {
            base.FillFromDB();
            // The column holds an int, which IntToBool turns into the flag.
            IsCommonProperty = IntToBool(GetDBValue<int?>("PREMISES_ISCOMMONPROPERTY"));
        }

        public override void FillFromApi(object apiData, string homeFIAS = null)
        {
            var premise = apiData as exportHouseResultTypeApartmentHouseNonResidentialPremises;
            if (premise == null) return;
            // The export yields no cadastral number here. Objects filled this way therefore send
            // the not-registered flag in their create parts, and SaveToDB leaves
            // PREMISES_CADASTRALNUM unchanged.
            Number = premise.PremisesNum;
            TotalArea = premise.TotalAreaSpecified ? premise.TotalArea : (decimal?)null;
            IsCommonProperty = premise.IsCommonPropertySpecified ? premise.IsCommonProperty : (bool?)null;
            PremisesGUID = premise.PremisesGUID;
        }

        public override void SaveToDB()
        {
            base.SaveToDB();
            // The row is looked up with the same MKD_ID, type and number keys as in base.SaveToDB,
            // and a null flag leaves the column as it is.
            if (IsCommonProperty != null)
                Set.GetRowOrNew("PREMISES", "MKD_ID", MKD_ID, "PREMISESTYPE_ID", PremisesType, "PREMISES_PREMISESNUM", Number)["PREMISES_ISCOMMONPROPERTY"] = IsCommonProperty.Value ? 1 : 0;
        }

        public importHouseUORequestApartmentHouseNonResidentialPremiseToCreate GetCreateDataUO()
        {
            var toCreate = new importHouseUORequestApartmentHouseNonResidentialPremiseToCreate
            { PremisesNum = Number, TotalArea = TotalArea ?? 0, IsCommonProperty = IsCommonProperty ?? false, TransportGUID = ServiceHelper.GenerateGUID() };
            SetCadastral((items, names) => { toCreate.Items = items; toCreate.ItemsElementName = names; });
            return toCreate;
        }

        public importHouseRSORequestApartmentHouseNonResidentialPremiseToCreate GetCreateDataRSO()
        {
            // Unlike the UO create part, this one sets the Specified flags, so a null area or flag
            // is left out rather than sent as 0 or false.
            var toCreate = new importHouseRSORequestApartmentHouseNonResidentialPremiseToCreate
            { PremisesNum = Number, TotalArea = TotalArea ?? 0, TotalAreaSpecified = TotalArea != null, IsCommonProperty = IsCommonProperty ?? false, IsCommonPropertySpecified = IsCommonProperty != null, TransportGUID = ServiceHelper.GenerateGUID() };
            SetCadastralRSO((items, names) => { toCreate.Items = items; toCreate.ItemsElementName = names; });
            return toCreate;
        }

        public importHouseUORequestApartmentHouseNonResidentialPremiseToUpdate GetUpdateDataUO(exportHouseResultTypeApartmentHouseNonResidentialPremises apiPremise)
        {
            // PremisesGUID comes from apiPremise, which must therefore be the exported premise
            // matched with this one.
            var toUpdate = new importHouseUORequestApartmentHouseNonResidentialPremiseToUpdate
            {
                PremisesGUID = apiPremise.PremisesGUID, PremisesNum = Number, TotalArea = TotalArea ?? 0, TotalAreaSpecified = TotalArea != null,
                IsCommonProperty = IsCommonProperty ?? false, IsCommonPropertySpecified = IsCommonProperty != null, TransportGUID = ServiceHelper.GenerateGUID()
            };
            SetCadastral((items, names) => { toUpdate.Items = items; toUpdate.ItemsElementName = names; });
            return toUpdate;
        }

        public importHouseRSORequestApartmentHouseNonResidentialPremiseToUpdate GetUpdateDataRSO(exportHouseResultTypeApartmentHouseNonResidentialPremises apiPremise)
        {
            return new importHouseRSORequestApartmentHouseNonResidentialPremiseToUpdate
            {
                PremisesGUID = apiPremise.PremisesGUID, PremisesNum = Number, TotalArea = TotalArea ?? 0, TotalAreaSpecified = TotalArea != null,
                IsCommonProperty = IsCommonProperty ?? false, IsCommonPropertySpecified = IsCommonProperty != null, TransportGUID = ServiceHelper.GenerateGUID()
            };
        }
    }
}
