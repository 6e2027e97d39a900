/*
 * Sends the voting protocols of a house to the service and saves the protocols of the export back
 * to the database. CreateOrUpdate builds one importVotingProtocol request for each VOTINGPROTOKOL
 * row of the house, with decisions built from that row's VOTINGPROTOKOLRES rows. SaveToDB exports
 * the house's protocols and hands each decision to DataProtocolResult to store.
 */
using System;
using System.Linq;
using GisGkhApi.HouseManagementService;

namespace GisGkhApi.Data
{
    /// <summary>
    /// The voting protocols of a house: VOTINGPROTOKOL rows with their results (DataProtocolResult)
    /// sent with importVotingProtocol, and the protocols of the export written back.
    /// </summary>
    public class DataProtocolBase : DataBase
    {
        public exportHouseResult exportHouse;

        public DataProtocolBase(ProfileDataHelper dataHelper, object rowData) : base(dataHelper, rowData) { }
        public DataProtocolBase(ProfileDataHelper dataHelper) : base(dataHelper, false) { }

        public override void CreateOrUpdate()
        {
            HomeFIAS = GetDBValue<string>("HOME_FIAS");
            var rows = Set.GetRows("VOTINGPROTOKOL", "MKD_ID", MKD_ID);
            if (rows.Count == 0)
            {
                Client.OnLog("\tПротоколы собраний не найдены");
                return;
            }
            // Each protocol goes in its own request. An error ends the loop with an exception, and
            // protocols sent before it stay sent.
            foreach (var row in rows)
            {
                var protocol = new importVotingProtocolRequestProtocol
                {
                    FIASHouseGuid = HomeFIAS,
                    ProtocolNum = Convert.ToString(row["VOTINGPROTOKOL_NUMBER"]),
                    ProtocolDate = Convert.ToDateTime(row["VOTINGPROTOKOL_DATE"]),
                    DecisionList = Set.GetRows("VOTINGPROTOKOLRES", "VOTINGPROTOKOL_ID", row["VOTINGPROTOKOL_ID"])
                        .Select(res => new DataProtocolResult(DataHelper, res).GetCreateData()).ToArray()
                };
                GisGkhApiClient.ThrowErrorIfExists(Client.SendRequest(() => Service.importVotingProtocol(protocol)));
                Client.OnLog($"\tПротокол № {protocol.ProtocolNum} выгружен");
            }
        }

        /// <summary>Writes the protocols of the export and their decisions into the database.</summary>
        public void SaveToDB(bool downloadFiles)
        {
            // The FIAS code is read from the data helper's house row rather than from this
            // object's own row.
            HomeFIAS = GetDBValue<string>("HOME_FIAS", DataHelper.HomeRow);
            var result = Client.SendRequest(() => Service.exportVotingProtocolData(HomeFIAS));
            GisGkhApiClient.ThrowIfNonExportError(result);
            foreach (var protocol in GisGkhApiClient.GetItems<exportVotingProtocolResultType>(result))
                foreach (var decision in protocol.DecisionList ?? new ProtocolTypeDecisionList[0])
                {
                    var data = new DataProtocolResult(DataHelper, HomeFIAS, decision) { ProtocolNumber = protocol.ProtocolNum };
                    data.SaveToDB();
                }
        }
    }
}
