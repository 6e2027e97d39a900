/*
 * Maps one residential premise between three forms: its PREMISES database row, its entry in the
 * house export, and its entries in the UO and RSO house import requests. FillFromDB and
 * FillFromApi set the entrance and characteristic on top of the premise fields the base class
 * handles. SaveToDB writes these back into the row found by house, premise type and number. The
 * four request builders only copy the current field values, so they produce useful data after one
 * of the fill methods has run.
 */
using GisGkhApi.HouseManagementService;

namespace GisGkhApi.Data
{
    /// <summary>A residential premise (PREMISESTYPE_ID 1) and its parts of the house import requests.</summary>
    public class DataResidentalPremise : DataPremise
    {
        public string EntranceNum { get; set; }
        public string Characteristic { get; set; }
        /// <summary>
        /// Premise-type key: SaveToDB passes it with the house id and premise number to
        /// GetRowOrNew, so rows of other premise types with the same number stay separate.
        /// </summary>
        protected override int PremisesType { get { return 1; } }

        public DataResidentalPremise(ProfileDataHelper dataHelper, object rowData) : base(dataHelper, rowData) { }
        public DataResidentalPremise(ProfileDataHelper dataHelper, string homeFIAS, object apiData, bool immediatelyFill) : base(dataHelper, homeFIAS, apiData, immediatelyFill) { }

        public override void FillFromDB()
        {
            base.FillFromDB();
            EntranceNum = GetDBValue<string>("PREMISES_ENTRANCENUM");
            Characteristic = GetDBValue<string>("PREMISES_CHARACTERISTIC");
        }

        public override void FillFromApi(object apiData, string homeFIAS = null)
        {
            var premise = apiData as exportHouseResultTypeApartmentHouseResidentialPremises;
            if (premise == null) return;
            Number = premise.PremisesNum;
            // When the export leaves the area out, TotalAreaSpecified is false and the area stays
            // null rather than becoming 0.
            TotalArea = premise.TotalAreaSpecified ? premise.TotalArea : (decimal?)null;
            // Item can hold a type other than string; the as-cast then leaves EntranceNum null.
            EntranceNum = premise.Item as string;
            Characteristic = premise.PremisesCharacteristic?.Name;
            PremisesGUID = premise.PremisesGUID;
        }

        public override void SaveToDB()
        {
            base.SaveToDB();
            var row = Set.GetRowOrNew("PREMISES", "MKD_ID", MKD_ID, "PREMISESTYPE_ID", PremisesType, "PREMISES_PREMISESNUM", Number);
            // An empty value is not written, so whatever the returned row already holds in that
            // column stays as it is.
            if (!string.IsNullOrEmpty(EntranceNum)) row["PREMISES_ENTRANCENUM"] = EntranceNum;
            if (!string.IsNullOrEmpty(Characteristic)) row["PREMISES_CHARACTERISTIC"] = Characteristic;
        }

        /// <summary>
        /// An empty characteristic gives null, and a null reference element is left out of the
        /// request XML.
        /// </summary>
        nsiRef CharacteristicRef { get { return string.IsNullOrEmpty(Characteristic) ? null : Nsi.GetNsi<nsiRef>(30, Characteristic); } }

        public importHouseUORequestApartmentHouseResidentialPremises GetCreateDataUO()
        {
            // The UO create type has no TotalAreaSpecified, so the area is always sent and an
            // unknown area goes out as 0.
            var toCreate = new importHouseUORequestApartmentHouseResidentialPremisesResidentialPremisesToCreate
            {
                PremisesNum = Number, TotalArea = TotalArea ?? 0, PremisesCharacteristic = CharacteristicRef,
                TransportGUID = ServiceHelper.GenerateGUID()
            };
            SetCadastral((items, names) => { toCreate.Items = items; toCreate.ItemsElementName = names; });
            return new importHouseUORequestApartmentHouseResidentialPremises { Item = toCreate };
        }

        public importHouseRSORequestApartmentHouseResidentialPremises GetCreateDataRSO()
        {
            // The RSO variant sets the flag: a null area gives 0 with the flag false, so the
            // element is omitted, while 54.3 gives 54.3 with the flag true.
            var toCreate = new importHouseRSORequestApartmentHouseResidentialPremisesResidentialPremisesToCreate
            {
                PremisesNum = Number, TotalArea = TotalArea ?? 0, TotalAreaSpecified = TotalArea != null, PremisesCharacteristic = CharacteristicRef,
                TransportGUID = ServiceHelper.GenerateGUID()
            };
            SetCadastralRSO((items, names) => { toCreate.Items = items; toCreate.ItemsElementName = names; });
            return new importHouseRSORequestApartmentHouseResidentialPremises { Item = toCreate };
        }

        public importHouseUORequestApartmentHouseResidentialPremises GetUpdateDataUO(exportHouseResultTypeApartmentHouseResidentialPremises apiPremise)
        {
            // PremisesGUID is taken from the exported premise, which ties the update to that
            // portal record; each call makes a fresh TransportGUID.
            var toUpdate = new importHouseUORequestApartmentHouseResidentialPremisesResidentialPremisesToUpdate
            {
                PremisesGUID = apiPremise.PremisesGUID, PremisesNum = Number, TotalArea = TotalArea ?? 0, TotalAreaSpecified = TotalArea != null,
                PremisesCharacteristic = CharacteristicRef, TransportGUID = ServiceHelper.GenerateGUID()
            };
            SetCadastral((items, names) => { toUpdate.Items = items; toUpdate.ItemsElementName = names; });
            return new importHouseUORequestApartmentHouseResidentialPremises { Item = toUpdate };
        }

        public importHouseRSORequestApartmentHouseResidentialPremises GetUpdateDataRSO(exportHouseResultTypeApartmentHouseResidentialPremises apiPremise)
        {
            var toUpdate = new importHouseRSORequestApartmentHouseResidentialPremisesResidentialPremisesToUpdate
            {
                PremisesGUID = apiPremise.PremisesGUID, PremisesNum = Number, TotalArea = TotalArea ?? 0, TotalAreaSpecified = TotalArea != null,
                PremisesCharacteristic = CharacteristicRef, TransportGUID = ServiceHelper.GenerateGUID()
            };
            return new importHouseRSORequestApartmentHouseResidentialPremises { Item = toUpdate };
        }
    }
}
