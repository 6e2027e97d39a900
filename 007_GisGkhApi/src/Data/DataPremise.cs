using System;
using GisGkhApi.HouseManagementService;

namespace GisGkhApi.Data
{
    /// <summary>
    /// A premise of a house (a PREMISES row or a premise of the house export); PremisesType is
    /// PREMISESTYPE_ID: 1 residential, 2 non-residential.
    /// </summary>
    public abstract class DataPremise : DataBase
    {
        public string Number { get; set; }
        public decimal? TotalArea { get; set; }
        public string CadastralNumber { get; set; }
        public string PremisesGUID { get; set; }
        protected abstract int PremisesType { get; }

        protected DataPremise(ProfileDataHelper dataHelper, object rowData) : base(dataHelper, rowData) { }
        protected DataPremise(ProfileDataHelper dataHelper, string homeFIAS, object apiData, bool immediatelyFill) : base(dataHelper, homeFIAS, apiData, immediatelyFill) { }

        public override void FillFromDB()
        {
            Number = GetDBValue<string>("PREMISES_PREMISESNUM");
            TotalArea = GetDBValue<decimal?>("PREMISES_TOTALAREA");
            CadastralNumber = GetDBValue<string>("PREMISES_CADASTRALNUM");
        }

        /// <summary>Writes the premise into PREMISES of the house (matched by type and number).</summary>
        public virtual void SaveToDB()
        {
            var row = Set.GetRowOrNew("PREMISES", "MKD_ID", MKD_ID, "PREMISESTYPE_ID", PremisesType, "PREMISES_PREMISESNUM", Number);
            if (TotalArea != null) row["PREMISES_TOTALAREA"] = TotalArea;
            if (!string.IsNullOrEmpty(CadastralNumber)) row["PREMISES_CADASTRALNUM"] = CadastralNumber;
        }

        /// <summary>The cadastral number, or the flag that the premise has none registered.</summary>
        protected void SetCadastral(Action<object[], ItemsChoiceType6[]> set)
        {
            if (!string.IsNullOrEmpty(CadastralNumber)) set(new object[] { CadastralNumber }, new[] { ItemsChoiceType6.CadastralNumber });
            else set(new object[] { true }, new[] { ItemsChoiceType6.No_RSO_GKN_EGRP_Registered });
        }

        /// <summary>The same for the RSO requests, whose choice is named by ItemsChoiceType13.</summary>
        protected void SetCadastralRSO(Action<object[], ItemsChoiceType13[]> set)
        {
            if (!string.IsNullOrEmpty(CadastralNumber)) set(new object[] { CadastralNumber }, new[] { ItemsChoiceType13.CadastralNumber });
            else set(new object[] { true }, new[] { ItemsChoiceType13.No_RSO_GKN_EGRP_Registered });
        }
    }
}
