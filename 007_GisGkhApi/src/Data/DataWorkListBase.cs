namespace GisGkhApi.Data
{
    /// <summary>
    /// The working list of a house under the name the contract export uses; ContractGuid is the
    /// management contract the list is placed for.
    /// </summary>
    public class DataWorkListBase : DataWorkingListBase
    {
        public string ContractGuid { get; set; }

        public DataWorkListBase(ProfileDataHelper dataHelper, object rowData) : base(dataHelper, rowData) { }
    }
}
