/*
 * Walks the cached data set table by table and creates an empty directory on disk for each export
 * item it finds, such as management agreements with their reports and payments, inspection acts,
 * supply contracts, work photo dates, protocols, insurance, appeals and rent agreements. The
 * constructor passes the INN to a GisGkhFilePathHelper, whose methods turn row values into full
 * paths. CreateFolders then runs one long pass that reads rows from the DBSet and hands each path
 * to CreateOnlyFolder. This class writes nothing into the folders and leaves existing folders as
 * they are, so the pass can be repeated.
 */
namespace FenveVik.Export
{
    using global::DBSetExtension;

    using System;
    using System.Linq;
    using System.IO;


    /// <summary>
    /// Создаёт новые папки для выгрузки по договорам содержания и ремонта
    /// </summary>
    public class GisGkhFolderHelper
    {
        /// <summary>
        /// Data cache that every loop queries through GetRows and GetRow; this class only reads
        /// from it.
        /// </summary>
        private DBSet Set;
        private string Inn;

        /// <summary>
        /// Builds every directory path this class creates; it is made once in the constructor from
        /// the same INN.
        /// </summary>
        private GisGkhFilePathHelper PathHelper;
        /// <summary>
        /// Создаёт новый экземпляр класса <see cref="GisGkhFolderHelper"/>
        /// </summary>
        /// <param name="set">КЭШ</param>
        /// <param name="inn">Введённый ИНН организации</param>
        public GisGkhFolderHelper(DBSet set, string inn)
        {
            Set = set;
            Inn = inn;

            PathHelper = new GisGkhFilePathHelper(inn);
        }

        /// <summary>
        /// Создаёт папки для договоров
        /// </summary>
        public void CreateFolders()
        {
            // The only public entry point; all work happens in the single private pass below, so
            // one call creates the whole folder tree for the current data.
            CreateFolderAgreements();
        }

        #region Private methods
        /// <summary>
        /// Runs the table loops in a fixed order with no try/catch, so an exception from a
        /// conversion or cast in any loop stops the pass and leaves the later groups of folders
        /// uncreated, while folders already made stay on disk.
        /// </summary>
        private void CreateFolderAgreements()
        {
            // Shared by both management-firm loops and reassigned at the top of each iteration, so
            // no value carries over between rows.
            string status;
            string docNumber;
            // Firms with MKDMANAGEFIRM_TYPE 1 get the full set of agreement folders; type 2 is
            // handled by the second loop with a smaller set.
            foreach (DBRow manageFirm in Set.GetRows("MKDMANAGEFIRM", new object[] { "MKDMANAGEFIRM_TYPE", 1 }))
            {
                status = Convert.ToString(manageFirm["MKDMANAGEFIRM_STATUS"]);
                // Null-safe read: a missing value becomes an empty string, which matches neither
                // word and so selects the GUID branch.
                var isNumUnic = manageFirm["MKDMANAGEFIRM_ISNUMUNIC"]?.ToString()?.Trim() ?? string.Empty;
                // Comparison is on the trimmed, lower-cased text, so " Да " becomes "да" and
                // matches, and MKDMANAGEFIRM_NUMDOCGIS names the folders; any other value falls
                // back to MKDMANAGEFIRM_GUID.
                if (new string[] { "да", "истина" }.Contains(isNumUnic.ToLower()))
                {
                    docNumber = Convert.ToString(manageFirm["MKDMANAGEFIRM_NUMDOCGIS"]);
                }
                else
                {
                    docNumber = Convert.ToString(manageFirm["MKDMANAGEFIRM_GUID"]);
                }
                // Exact, case-sensitive match; a terminated agreement gets only its termination
                // folder plus the report and payment folders below, and its additional agreements
                // are skipped.
                if (status == "Расторгнут")
                {
                    CreateOnlyFolder(PathHelper.GetAgreementTerminationDocument(docNumber));
                }
                else
                {
                    string gisAgreementMasterKind = Convert.ToString(manageFirm["MKDMANAGEFIRM_MANAGEBASETYPEGIS"]);
                    string gisAgreementMasterKind2 = Convert.ToString(manageFirm["MKDMANAGEFIRM_SECONDORGTYPE"]);
                        
                    // Created for every agreement that is not terminated, whatever its basis.
                    CreateOnlyFolder(PathHelper.GetAgreementAdditionalInformation(docNumber));
                    if(gisAgreementMasterKind == "Открытый конкурс")
                    {
                        CreateOnlyFolder(PathHelper.GetAgreementOpenCompetitionProtocol(docNumber));
                    }
                    if (gisAgreementMasterKind == "Решение собрания собственников" && gisAgreementMasterKind2 == "Собственники объекта жилищного фонда")
                    {
                        CreateOnlyFolder(PathHelper.GetAgreementOwnerRegister(docNumber));
                    }
                    // Overlaps the open-competition check above: basis "Открытый конкурс" gets
                    // both a competition protocol folder and a meeting protocol folder, while
                    // "Решение собрания собственников" gets the meeting protocol and, only with
                    // second type "Собственники объекта жилищного фонда", also the owner register.
                    if (gisAgreementMasterKind == "Открытый конкурс" || gisAgreementMasterKind == "Решение собрания собственников")
                    {
                        CreateOnlyFolder(PathHelper.GetAgreementOwnerMeetingProtocol(docNumber));
                    }
                    if (gisAgreementMasterKind == "Решение органа управления застройщика" && gisAgreementMasterKind2 == "Застройщик")
                    {
                        CreateOnlyFolder(PathHelper.GetAgreementBuilderMeetingDecision(docNumber));
                    }
                    if (gisAgreementMasterKind == "Решение правления" && gisAgreementMasterKind2 == "ТСЖ / кооператив")
                    {
                        CreateOnlyFolder(PathHelper.GetAgreementCooperativeMeetingProtocol(docNumber));
                    }

                    // One folder per additional agreement linked by MKDMANAGEFIRM_ID, keyed by the
                    // parent's document number and the additional agreement number.
                    foreach (DBRow additionalAgreement in Set.GetRows("MKDAGREEMENTSCONTRACT", new object[] { "MKDMANAGEFIRM_ID", manageFirm["MKDMANAGEFIRM_ID"] }))
                    {
                        CreateOnlyFolder(PathHelper.GetAdditionalAgreement(docNumber, Convert.ToString(additionalAgreement["MKDAGREEMENTSCONTRACT_NUMBER"])));
                    }
                }
                // Reports and payments sit outside the status branch, so terminated agreements get
                // them too.
                foreach (DBRow report in Set.GetRows("AGREEMENTREPORT", new object[] { "MKDMANAGEFIRM_ID", manageFirm["MKDMANAGEFIRM_ID"] }))
                {
                    // The period label is two short dates joined by " - " and formatted by the
                    // current culture, so folder names follow the machine's regional settings;
                    // Convert.ToDateTime returns DateTime.MinValue for null but throws for values
                    // it cannot convert, such as DBNull.
                    string period = Convert.ToDateTime(report["AGREEMENTREPORT_PERIODFROM"]).ToShortDateString()
                                    + " - " + Convert.ToDateTime(report["AGREEMENTREPORT_PERIODTO"]).ToShortDateString();
                    CreateOnlyFolder(PathHelper.GetAgreementReport(docNumber, period));
                }

                foreach (DBRow payment in Set.GetRows("MKDMANAGEFIRMPAY", new object[] { "MKDMANAGEFIRM_ID", manageFirm["MKDMANAGEFIRM_ID"] }))
                {
                    string period = Convert.ToDateTime(payment["MKDMANAGEFIRMPAY_PERIODFROM"]).ToShortDateString()
                                    + " - " + Convert.ToDateTime(payment["MKDMANAGEFIRMPAY_PERIODTO"]).ToShortDateString();
                    CreateOnlyFolder(PathHelper.GetAgreementPayment(docNumber, period));
                }
            }
            // Type 2 firms always use MKDMANAGEFIRM_NUMDOCGIS with no uniqueness flag check, and
            // they get no report folders.
            foreach (DBRow manageFirm in Set.GetRows("MKDMANAGEFIRM", new object[] { "MKDMANAGEFIRM_TYPE", 2 }))
            {
                status = Convert.ToString(manageFirm["MKDMANAGEFIRM_STATUS"]);
                DBRow manageCo = Set.GetRow("MKDMANAGECO", new object[] { "MKDMANAGECO_GUID", manageFirm["MKDMANAGEFIRM_ID"] });
                docNumber = Convert.ToString(manageFirm["MKDMANAGEFIRM_NUMDOCGIS"]);
                if (status == "Расторгнут")
                {
                    CreateOnlyFolder(PathHelper.GetAgreementTerminationDocument(docNumber));
                }
                else
                {
                    // A type 2 agreement that is not terminated gets a regulation information
                    // folder and a meeting protocol folder.
                    CreateOnlyFolder(PathHelper.GetAgreementAdditionalInformationRegulation(docNumber));
                    CreateOnlyFolder(PathHelper.GetAgreementOwnerMeetingProtocol(docNumber));
                }

                foreach (DBRow payment in Set.GetRows("MKDMANAGEFIRMPAY", new object[] { "MKDMANAGEFIRM_ID", manageFirm["MKDMANAGEFIRM_ID"] }))
                {
                    string period = Convert.ToDateTime(payment["MKDMANAGEFIRMPAY_PERIODFROM"]).ToShortDateString()
                                    + " - " + Convert.ToDateTime(payment["MKDMANAGEFIRMPAY_PERIODTO"]).ToShortDateString();
                    CreateOnlyFolder(PathHelper.GetAgreementPayment(docNumber, period));
                }
            }

			// Inspection acts are grouped by house: the address comes from the HOME row and falls
			// back to HOME_FIAS when HOME_ADDRESS is empty, the same fallback used for the
			// quality, work and protocol folders below.
			foreach (DBRow mkd in Set.GetRows("MKD", null, null, DBSelectMode.OnlyDataBase))
			{
				DBRow home = Set.GetRow("HOME", new object[] { "HOME_ID", mkd["HOME_ID"] });
				string address = string.IsNullOrEmpty(Convert.ToString(home["HOME_ADDRESS"])) ? Convert.ToString(home["HOME_FIAS"]) : Convert.ToString(home["HOME_ADDRESS"]);
				
				foreach (DBRow inspectionAct in Set.GetRows("INSPECTIONBOOK", new object[] { "HOME_ID", mkd["HOME_ID"] }).ToList())
				{
					string element = Convert.ToString(inspectionAct["INSPECTIONBOOK_ELEMENT"]);
					string date = Convert.ToDateTime(inspectionAct["INSPECTIONBOOK_DATE"]).ToShortDateString();
					// The folder name is the element text, " от " and the short date, so two acts
					// for the same element on the same day share one folder.
					CreateOnlyFolder(PathHelper.GetOJFInspectionActs(address, element + " от " + date));
				}
			}

            foreach (DBRow src in Set.GetRows("SRC", null, null, DBSelectMode.OnlyDataBase))
            {
                string numbertype;
                var isNumUnic = src["SRC_ISNUMUNIC"]?.ToString()?.Trim() ?? string.Empty;
                // If the trimmed, lower-cased flag is one of these words, SRC_GUID names the
                // folder; any other value, an empty one included, uses SRC_NUMBER.
                if(new string[] { "нет", "истина", "ложь" }.Contains(isNumUnic.ToLower()))
                {
                    numbertype = Convert.ToString(src["SRC_GUID"]);
                }
                else
                {
                    numbertype = Convert.ToString(src["SRC_NUMBER"]);
                }

                CreateOnlyFolder(PathHelper.GetRso(numbertype));
            }

			foreach (DBRow member in Set.GetRows("HOAMEMBER", null, null, DBSelectMode.OnlyDataBase))
			{
                // The member's full name is the folder key, so members with identical names share
                // one folder.
                string makedRequestDocumentNumber = Convert.ToString(member["HOAMEMBER_FULLNAME"]);
                CreateOnlyFolder(PathHelper.GetHoaMemberTermination(makedRequestDocumentNumber));
			}

			foreach (DBRow qualityControl in Set.GetRows("QUALITYCONTROL", null, null, DBSelectMode.OnlyDataBase))
			{
				// These values use ToString directly rather than Convert.ToString, so a null
				// returned by the indexer would throw here.
				string homeAddress = qualityControl["QUALITYCONTROL_ADDRESS"].ToString();
				string homeFias = qualityControl["QUALITYCONTROL_HOMEFIAS"].ToString();
				string month = qualityControl["QUALITYCONTROL_MONTH"].ToString();
				string year = qualityControl["QUALITYCONTROL_YEAR"].ToString();
				string actName = qualityControl["QUALITYCONTROL_SERVICE"].ToString();

				foreach (DBRow qualityControlAct in Set.GetRows("QUALITYCONTROLACT", new object[] { "QUALITYCONTROL_ID", qualityControl["QUALITYCONTROL_ID"] }))
				{
					string actNumber = qualityControlAct["QUALITYCONTROLACT_NUMBER"].ToString();
					// An empty address falls back to the FIAS code; month, year and service pass
					// through as text, and each act under the same control row gets its own folder
					// by act number.
					if (string.IsNullOrEmpty(homeAddress))
					{
						CreateOnlyFolder(PathHelper.GetEstimationAct(homeFias, month, year, actName, actNumber));
					}
					else
					{
						CreateOnlyFolder(PathHelper.GetEstimationAct(homeAddress, month, year, actName, actNumber));
					}
				}
			}

			foreach (DBRow mkdWorkPlan in Set.GetRows("MKDWORKFIXPLAN", null, null, DBSelectMode.OnlyDataBase))
			{
				string homeAddress = Convert.ToString(mkdWorkPlan["MKDWORKFIX_HOMEADDRESS"]);
				string homeFias = Convert.ToString(mkdWorkPlan["MKDWORKFIX_HOMEFIAS"]);
				string workFixMonth = Convert.ToString(mkdWorkPlan["MKDWORKFIX_MONTH"]);
				string workFixYear = Convert.ToString(mkdWorkPlan["MKDWORKFIX_YEAR"]);
				string workFixService = Convert.ToString(mkdWorkPlan["MKDWORKFIXPLAN_SERVICE"]);

				// Each plan gets one folder with a null date, then one folder per photo date
				// linked by MKDWORKFIXPLAN_ID; the two branches differ only in whether the FIAS
				// code or the address identifies the house.
				if (string.IsNullOrEmpty(homeAddress))
				{
					CreateOnlyFolder(PathHelper.GetPlannedWorkFixDatePhoto(homeFias, workFixMonth, workFixYear, workFixService, null));
					foreach (var dates in Set.GetRows("PLANPHOTODATES", new object[] { "MKDWORKFIXPLAN_ID", mkdWorkPlan["MKDWORKFIXPLAN_ID"] }))
					{
						// This is an unboxing cast, so a null value throws NullReferenceException
						// and a DBNull or non-DateTime value throws InvalidCastException.
						DateTime date = (DateTime)dates["PLANPHOTODATES_DT"];
						CreateOnlyFolder(PathHelper.GetPlannedWorkFixDatePhoto(homeFias, workFixMonth, workFixYear, workFixService, date));
					}
				}
				else
				{
					CreateOnlyFolder(PathHelper.GetPlannedWorkFixDatePhoto(homeAddress, workFixMonth, workFixYear, workFixService, null));
					foreach (var dates in Set.GetRows("PLANPHOTODATES", new object[] { "MKDWORKFIXPLAN_ID", mkdWorkPlan["MKDWORKFIXPLAN_ID"] }))
					{
						DateTime date = (DateTime)dates["PLANPHOTODATES_DT"];
						CreateOnlyFolder(PathHelper.GetPlannedWorkFixDatePhoto(homeAddress, workFixMonth, workFixYear, workFixService, date));
					}
				}
			}

			foreach (DBRow mkdWorkUnplan in Set.GetRows("MKDWORKFIXUNPLAN", null, null, DBSelectMode.OnlyDataBase))
			{
				string homeAddress = Convert.ToString(mkdWorkUnplan["MKDWORKFIX_HOMEADDRESS"]);
				string homeFias = Convert.ToString(mkdWorkUnplan["MKDWORKFIX_HOMEFIAS"]);
				string workFixMonth = Convert.ToString(mkdWorkUnplan["MKDWORKFIX_MONTH"]);
				string workFixYear = Convert.ToString(mkdWorkUnplan["MKDWORKFIX_YEAR"]);
				string workFixService = Convert.ToString(mkdWorkUnplan["MKDWORKFIXUNPLAN_SERVICE"]);

				// Same layout as planned work, but it uses the unplanned helper method and the
				// UNPLANPHOTODATES table.
				if (string.IsNullOrEmpty(homeAddress))
				{
					CreateOnlyFolder(PathHelper.GetUnplannedWorkFixDatePhoto(homeFias, workFixMonth, workFixYear, workFixService, null));
					foreach (var dates in Set.GetRows("UNPLANPHOTODATES", new object[] { "MKDWORKFIXUNPLAN_ID", mkdWorkUnplan["MKDWORKFIXUNPLAN_ID"] }))
					{
						DateTime date = (DateTime)dates["UNPLANPHOTODATES_DT"];
						CreateOnlyFolder(PathHelper.GetUnplannedWorkFixDatePhoto(homeFias, workFixMonth, workFixYear, workFixService, date));
					}
				}
				else
				{
					CreateOnlyFolder(PathHelper.GetUnplannedWorkFixDatePhoto(homeAddress, workFixMonth, workFixYear, workFixService, null));
					foreach (var dates in Set.GetRows("UNPLANPHOTODATES", new object[] { "MKDWORKFIXUNPLAN_ID", mkdWorkUnplan["MKDWORKFIXUNPLAN_ID"] }))
                    {
                        DateTime date = (DateTime)dates["UNPLANPHOTODATES_DT"];
						CreateOnlyFolder(PathHelper.GetUnplannedWorkFixDatePhoto(homeAddress, workFixMonth, workFixYear, workFixService, date));
					}
				}
			}

			foreach (var agreementWork in Set.GetRows("AGREEMENTWORK", null, null, DBSelectMode.OnlyDataBase))
			{
				string agreementNumber = Convert.ToString(agreementWork["AGREEMENTWORK_NUMBER"]);
				// Every work agreement gets an information folder keyed by AGREEMENTWORK_NUMBER,
				// then one folder per act and one per payment period.
				CreateOnlyFolder(PathHelper.GetAgreementWorkAdditionalInformation(agreementNumber));

				foreach (var workAct in Set.GetRows("AGREEMENTWORKACT", new object[] { "AGREEMENTWORK_ID", agreementWork["AGREEMENTWORK_ID"] }))
				{
					string actNumber = Convert.ToString(workAct["AGREEMENTWORKACT_NUMBER"]);
					// The as DateTime? conversion gives null when the value is not a DateTime, so
					// an act with no date still gets a folder instead of failing.
					DateTime? actDate = workAct["AGREEMENTWORKACT_DATE"] as DateTime?;
					CreateOnlyFolder(PathHelper.GetAgreementWorkAct(agreementNumber, actNumber, actDate));
				}
				foreach (var workPayment in Set.GetRows("AGREEMENTWORKPAY", new object[] { "AGREEMENTWORK_ID", agreementWork["AGREEMENTWORK_ID"] }))
				{
					DateTime dateFrom = Convert.ToDateTime(workPayment["AGREEMENTWORKPAY_FROM"]);
					DateTime dateTo = Convert.ToDateTime(workPayment["AGREEMENTWORKPAY_TO"]);
					// Unlike the management-agreement payments, the two dates go to the path
					// helper as DateTime values, and the helper formats them.
					CreateOnlyFolder(PathHelper.GetAgreementWorkPayment(agreementNumber, dateFrom, dateTo));
				}
			}

			foreach (var protocol in Set.GetRows("PROTOCOL", null, null, DBSelectMode.OnlyDataBase))
			{
				DateTime date = (DateTime)protocol["PROTOCOL_DATE"];
                // Null-conditional reads keep a missing field as null; the address is used unless
                // it is null or empty.
                string code = protocol["PROTOCOL_CODE"]?.ToString();
                string homeFias = protocol["PROTOCOL_HOMEFIAS"]?.ToString();
                string address = protocol["PROTOCOL_HOMEADDRESS"]?.ToString();

                string homeAdressOrFias = string.IsNullOrEmpty(address) ? homeFias : address;

                CreateOnlyFolder(PathHelper.GetProtocolFolder(homeAdressOrFias, code, date));
			}

			foreach (var insurance in Set.GetRows("INSURANCE", null, null, DBSelectMode.OnlyDataBase))
			{
                string id = insurance["INSURANCE_ID"].ToString();
                string internumber = insurance["INSURANCE_INTNUMBER"].ToString();

                // An empty internal number falls back to the text of INSURANCE_ID.
                if(string.IsNullOrEmpty(internumber))
                {
                    internumber = id;
                }

				CreateOnlyFolder(PathHelper.GetInsuranceFolder(internumber));
			}

			foreach (var appeal in Set.GetRows("APPEAL", null, null, DBSelectMode.OnlyDataBase))
			{
				string resource = appeal["APPEAL_SERVICE"]?.ToString();
				string name = appeal["APPEAL_RESOURCE"]?.ToString();
				// This is a direct cast, so a null or DBNull APPEAL_DATE throws, while APPEAL_TIME
				// may stay null.
				DateTime date = (DateTime)appeal["APPEAL_DATE"];
                string time = appeal["APPEAL_TIME"]?.ToString();

				// Each appeal produces two folders from the same date, time and the two text
				// fields, passed in the same order.
				CreateOnlyFolder(PathHelper.GetVerificationActsFolder(date, time, resource, name));
				CreateOnlyFolder(PathHelper.GetQualityExamResultFolder(date, time, resource, name));
			}

			foreach (var rent in Set.GetRows("AGREEMENTRENT", null, null, DBSelectMode.OnlyDataBase))
			{
				string number = rent["AGREEMENTRENT_NUMBER"].ToString();
				DateTime date = (DateTime)rent["AGREEMENTRENT_DATE"];
				string address = rent["AGREEMENTRENT_ADDRESS"].ToString();

				CreateOnlyFolder(PathHelper.GetAgreementRentFolder(number, date, address));

				// Voting folders receive the parent rent agreement's number, date and address
				// along with the voting's own number and date.
				foreach (var votings in Set.GetRows("AGREEMENTRENTV", new object[] { "AGREEMENTRENT_ID", rent["AGREEMENTRENT_ID"] }))
				{
					string votingNumber = votings["AGREEMENTRENTV_NUMBER"].ToString();
                    DateTime votingDate = (DateTime)votings["AGREEMENTRENTV_DATE"];

                    CreateOnlyFolder(PathHelper.GetAgreementRentVotingsFolder(number, date, address, votingNumber, votingDate));
				}
			}
		}

		private static string CleanFileName(string fileName) => Path.GetInvalidFileNameChars().Aggregate(fileName, (current, c) => current.Replace(c.ToString(), "-"));

		/// <summary>
		/// Returns early for an existing path; Directory.CreateDirectory also builds any missing
		/// parent directories, and its exceptions, such as for invalid path characters, propagate
		/// to the caller.
		/// </summary>
		private static void CreateOnlyFolder(string directory)
        {
            if (Directory.Exists(directory))
            {
                return;
            }

            Directory.CreateDirectory(directory);
       }
        #endregion
    }
}
