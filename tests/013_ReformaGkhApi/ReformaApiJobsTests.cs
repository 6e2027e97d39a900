using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using FenveVik.DBSetExtension;
using FenveVik.AppSettings;
using FenveVik.Export;
using GkhImport;
using ObmeVio;
using ObmeVio.Controls.Importer;
using ObmeVio.DBModel.Repository;
using ReformaGkhApi;
using ReformaGkhApi.ReformaGkhService;
using Xunit;

namespace Tests.ReformaGkhApi
{
	/// <summary>
	/// J4.3 "АПИ reformagkh.ru" (Form_reformagkh_api from the import screen) and J5.1 "Выгрузить через АПИ" (the client
	/// calls ExportControl makes after the licence checks) against the Reforma API stand-in (stubs/ReformaApi on
	/// 127.0.0.1:18095, appSettings ReformaGkhApiUrl). The stand-in's data: company 6670000001, three houses, 2018
	/// (not 988), 2024 and 2025 periods.
	/// </summary>
	public class ReformaApiJobsTests : IDisposable
	{
		const string Inn = "6670000001";
		readonly AppDir app = new AppDir().WithDatabase();
		readonly string oldDirectory = Environment.CurrentDirectory;
		readonly PathSetting oldPathSetting = AppSetting.PathSetting;
		readonly Process server;
		readonly List<string> served = new List<string>();

		public ReformaApiJobsTests()
		{
			Environment.CurrentDirectory = app.Path;
			// The Reforma files (downloaded, to upload) in a folder of the test's own.
			AppSetting.PathSetting = new PathSetting();
			AppSetting.PathSetting.Edit(Path.Combine(app.Path, "Files"));
			server = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(AppDir.Root, "stubs", "ReformaApi", "reforma_api.py") + "\" 18095")
			{ UseShellExecute = false, RedirectStandardOutput = true });
			// The stand-in prints each call; its first line says it listens.
			server.OutputDataReceived += (s, e) => { lock (served) served.Add(e.Data); };
			server.BeginOutputReadLine();
			for (var end = DateTime.Now.AddSeconds(10); served.Count == 0 && DateTime.Now < end; ) System.Threading.Thread.Sleep(20);
		}

		/// <summary>Runs the API source from the import screen, as ImporterTests opens it.</summary>
		string Import(int year)
		{
			using (var form = new Form())
			using (var screen = new ImporterControl())
			{
				form.Controls.Add(screen);
				form.Show();
				screen.cbSource.SelectedValue = ImportType.reformagkh_api;
				var setting = (GkhImport.FormSetting.Setting_reformagkh_api)screen.propertyGrid.SelectedObject;
				setting.Login = "uk-test";
				setting.Password = "secret";
				setting.OrgInn = Inn;
				setting.ArchiveYear = year;
				setting.GetFileData = true;
				screen.RunToEnd();
				return screen.tbLog.Text;
			}
		}

		[Fact]
		public void ImportWritesCompanyAndHouses()
		{
			string log = Import(2025);

			Assert.Contains("Загрузка завершена.", log);
			Assert.Equal(Inn, app.Scalar("SELECT FIRM_INN FROM FIRM WHERE FIRM_NAME = 'ООО \"УК Лесная\"'"));
			Assert.Equal("1146670000001", app.Scalar("SELECT FIRM_NUMBEROGRN FROM FIRM"));
			Assert.Equal("066-000123", app.Scalar("SELECT FIRMLICENSE_NUMBER FROM FIRMLICENSE"));
			// The licence document (file 1 of the stand-in) is downloaded into the licence's folder.
			Assert.StartsWith("%PDF", File.ReadAllText(Path.Combine(new ReformaFilePathHelper882(Inn).AnketaLicense, "1", "Лицензия.pdf")));
			// All three houses, over the two pages of the house list, each with its profile.
			Assert.Equal(3, Convert.ToInt32(app.Scalar("SELECT COUNT(*) FROM HOME")));
			Assert.Equal(1982, Convert.ToInt32(app.Scalar("SELECT M.MKD_YEARBUILD FROM MKD M JOIN HOME H ON H.HOME_ID = M.HOME_ID WHERE H.HOME_ADDRESS = 'г. Город, ул. Лесная, д. 3, к. 2'")));
			Assert.Equal("503", app.Scalar("SELECT HOME_REFORMAID FROM HOME WHERE HOME_ADDRESS = 'г. Город, ул. Мира, д. 10'"));
		}

		[Fact]
		public void ImportWithoutReportingPeriodOfYearStops()
		{
			string log = Import(2018);

			Assert.Contains("Для выбранного 2018 года на сайте не существует отчётного периода", log);
			Assert.Equal(0, Convert.ToInt32(app.Scalar("SELECT COUNT(*) FROM FIRM")));
		}

		[Fact]
		public void ExportSetsCompanyProfileFromDatabase()
		{
			long firm = Convert.ToInt64(app.Scalar("INSERT INTO FIRM (FIRM_NAME, FIRM_INN, FIRM_NUMBEROGRN, FIRM_TELEPHONE, FIRM_STAFFTOTAL) VALUES ('ООО \"УК Лесная\"', '" + Inn + "', '1146670009999', '+7 (343) 300-00-03', 31) RETURNING FIRM_ID"));
			app.Scalar("INSERT INTO FIRMEXTEN (FIRM_ID, FIRMEXTEN_FP_1) VALUES (" + firm + ", 2750000.25) RETURNING FIRMEXTEN_ID");
			app.Scalar("INSERT INTO FIRMLICENSE (FIRM_ID, FIRMLICENSE_NUMBER, FIRMLICENSE_ROWNUM) VALUES (" + firm + ", '066-000777', 1) RETURNING FIRMLICENSE_ID");
			// The licence's document lies in its folder of the export files.
			string folder = Path.Combine(new ReformaFilePathHelper882(Inn).AnketaLicense, "1");
			Directory.CreateDirectory(folder);
			File.WriteAllText(Path.Combine(folder, "Лицензия 777.pdf"), "%PDF-1.4 licence 066-000777");
			var matching = new TemplateMatching(new FbDBInfo());
			matching.LoadDictionaries();
			var log = new List<string>();

			// As ExportControl.ExportReforma882Api joins the client, from the first call after CorrectINN.
			using (var client = new ReformaGkhApiClient(false, false, "uk-test", "secret"))
			{
				client.Settings882 = new ReformaExportGlobalSettings882 { ExportAnketa = true, Save = true, ExportAnketaLicenses = true, ExportFiles = true, ReportPeriodYear = 2025 };
				client.ReadTemplateHandler = (s, e) => e.ReturnValue = DBData.Convert(matching.GetValue(null, e.Template), e.ReturnValueType, true, msg => log.Add(msg));
				client.LogHandler = (s, e) => log.Add(e.Message);
				client.Initialize(Inn);
				var period = Array.Find(client.ReportingPeriods, x => x.is_988 && x.date_start.Year == client.Settings882.ReportPeriodYear);
				client.SetRequestForSubmit(Inn);
				client.ExportCompanyProfile(period);

				// What the stand-in now holds for the company in that period.
				var saved = client.GetCompanyProfile988(period).company_profile_data;
				Assert.DoesNotContain(log, m => m.Contains("НЕ ВЫГРУЗИЛИСЬ"));
				Assert.Equal("1146670009999", saved.ogrn);
				Assert.Equal("+7 (343) 300-00-03", saved.phone);
				Assert.Equal(31, saved.staff_regular_total);
				Assert.Equal(2750000.25m, saved.income_of_mng);
				// The licence of the database replaces the stand-in's, with its document uploaded under a new id.
				var license = Assert.Single(saved.licenses);
				Assert.Equal("066-000777", license.license_number);
				Assert.NotEqual(1, license.license_document_file_id);
				string downloaded = Path.Combine(app.Path, "downloaded");
				client.DownloadFile(license.license_document_file_id.Value, downloaded);
				Assert.Equal("%PDF-1.4 licence 066-000777", File.ReadAllText(Path.Combine(downloaded, "Лицензия 777.pdf")));
				// What the database lacks stays as the site had it.
				Assert.Equal("Петров", saved.surname);
			}
		}

		public void Dispose()
		{
			server.Kill();
			server.WaitForExit();
			Environment.CurrentDirectory = oldDirectory;
			AppSetting.PathSetting = oldPathSetting;
			app.Dispose();
		}
	}
}
