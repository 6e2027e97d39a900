/*
 * Holds per-instance settings for an export built on ExportBase: integer limits, three
 * dictionaries that map codes to labels, and a form structure that is set up when the instance is
 * constructed.
 */
using FirebirdSql.Data.FirebirdClient;
using System.Collections.Generic;
using System.Windows.Forms;


namespace GkhImport.Export
{
    public partial class Export_gis_template : ExportBase
    {
        private const int startRowIndex = 6;
        /// <summary>
        /// The field initializer creates one OJFDataScheme per instance, before the constructor
        /// body runs.
        /// </summary>
        private GkhImport.DataTranferScheme.OJFDataScheme ojfScheme = new GkhImport.DataTranferScheme.OJFDataScheme();
        private const short entranceCount = 50;
        private const short accounDataCount = 20;
        private const int iDeviceAccountCount = 20;
        private const int iDeviceRoomCount = 10;
        private const int AgreementRentVotingResult = 10;
        private const int AgreementRentVoting = 5;
        private const int acknowledgmentCount = 25;
        private const int OGFColumnCount = 38;
        private const int pairCount = 20;
        private const int Count_19 = 19;
        private const int mkdServiceResourceCount = 8;
        private const int reqWorksCount = 5;
        private const int connectedPU = 10;
        private const int serviceCount = 100;
        /// <summary>
        /// Only the codes "0" and "1" are keys here and in the two dictionaries below, so any other
        /// code has no label.
        /// </summary>
        private readonly Dictionary<string, string> YES_NO_DIC = new Dictionary<string, string>
        {
          {"0","Нет" },
          {"1","Да" },
        };
        private readonly Dictionary<string, string> TERMS_DIC = new Dictionary<string, string>
        {
          {"0","Текущий" },
          {"1","Следующий" },
        };
        private readonly Dictionary<string, string> SEX_DIC = new Dictionary<string, string>
        {
          {"0","Женский" },
          {"1","Мужской" }
        };
        public Export_gis_template()
        {
            // Gives each new instance its own Structure_export as exportFormStructure.
            this.exportFormStructure = new Structure_export();
        }
    }
}
