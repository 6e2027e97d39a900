/*
 * Runs export jobs from a WinForms control: an upload to Reforma GKH through its API, filling a
 * GIS GKH Excel template from the Firebird database, and an upload to GIS GKH over HTTP, plus a
 * feedback email form. Long work runs on background threads, and every change to controls is
 * marshalled back to the UI thread through Invoke. Both uploads first call LoadExcelFile on the UI
 * thread to load a spreadsheet into a copy of a clean Firebird database, and they stop when it
 * fails. Later steps read from that database through the repository. ExportGisGkhApi and
 * ExportToExcel share the thread field, so only one of those two jobs runs at a time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using GisGkhApi;
using GisGkhHttp;
using GkhImport;
using GkhImport.Export;
using GkhImport.FormSetting;
using GkhImport.ImportCore;
using FenveVik;
using FenveVik.AppSettings;
using FenveVik.Controls;
using FenveVik.Controls.Enums;
using FenveVik.Export;
using ObmeVio.DBModel;
using ObmeVio.DBModel.Repository;
using ReformaGkhApi;
using ObmeVio.Controls;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;

namespace ObmeVio.Controls
{
	public partial class ExportControl : CustomUserControl
	{
		#region Выгрузка данных для 882 постановления


		/// <summary>
		/// Starts the Reforma 882 upload on a new background thread and returns at once. The thread
		/// loads the Excel data, finds the organization and checks its licence, then builds an API
		/// client with callbacks that map each house to database rows. It picks the reporting
		/// period and exports the profile and house list as the settings select. A header and a
		/// closing footer frame the run in the log.
		/// </summary>
		private void ExportReforma882Api()
		{
			new Thread(() =>
			{
				try
				{
					bool needReturn = false;
					// Invoke blocks the worker until the delegate finishes, so needReturn is
					// already set when the check below reads it.
					Invoke(new Action(() =>
					{
						btnReformaStart.Enabled = btnReformaPause.Enabled = true;

						string testDbSourcePath = Path.Combine("Fb", "Db", "JKH_Clear.fdb");
						string sourcePathDirectory = Path.GetDirectoryName(testDbSourcePath);

						string destDbPath = Path.Combine(FbDBInfo.DefaultPath, FbDBInfo.DefaultFileName);

						// Each Vertical flag is true only when the matching setting equals
						// VerticalTypeEnum.Vertical. ClearUserData is always true here.
						var setting = new Setting_reformagkh_template()
						{
							VerticalCompleteWorkSheet = this.globalSettings882.LoadExcelCompleteWork == ReformaExportGlobalSettings882.VerticalTypeEnum.Vertical,
							VerticalCompleteFactWorkSheet = this.globalSettings882.LoadExcelReportCompleteWork == ReformaExportGlobalSettings882.VerticalTypeEnum.Vertical,
							VerticalLiftSheet = this.globalSettings882.LoadExcelLiftsEnum == ReformaExportGlobalSettings882.VerticalTypeEnum.Vertical,
							ClearUserData = true,
						};

						string defaultExcelFilePath = AppSetting.PathSetting.ExportPath;
						// LoadExcelFile returning false means the load did not succeed, and the
						// worker then ends after the finally block writes the footer.
						needReturn = !LoadExcelFile(testDbSourcePath, destDbPath, defaultExcelFilePath, setting, this.globalSettings882.LoadExcelFile, "ExportReformaGkh822");
					}));
					if (needReturn) return;

					string[] houseList = null;
					// This optional filter file holds one address per line. When the file is
					// absent, houseList stays null and no house is skipped by the filter.
					if (File.Exists(@"HomeList882.txt"))
					{
						houseList = File.ReadAllLines(@"HomeList882.txt", Encoding.UTF8);
					}

					FbDBInfo dbInfo = new FbDBInfo();
					var repo = RepositoryFactory.CreateRepository(dbInfo);
					// Only the first FIRM_EXTEN row counts. Its FIRM_ID selects the firm whose INN
					// drives the licence check and the client.
					object firmExten = repo.GetAllFirmExten().Cast<object>().FirstOrDefault();
					if (firmExten == null) throw new Exception("В базе данных отсутствуют данные организации.");
					long firmID = DBRepository.GetValue<long>(firmExten, "FIRM_ID");

					object firm = repo.GetAllFirm().Cast<object>().FirstOrDefault(frm => DBRepository.GetValue<long>(frm, "FIRM_ID") == firmID);
					string inn = DBRepository.GetStringValue(firm, "FIRM_INN");


					// The run stops here, before any connection, if no licence covers the
					// organization's INN.
					if (!LicenseHelper.CorrectINN(inn))
					{
						throw new LicenseNotSupportedException("Для выгружаемой организации не установлена лицензия");
					}

					StringBuilder logHeader = new StringBuilder();
					logHeader.AppendLine("Начало операции выгрузки");
					logHeader.AppendLine(" Версия программы: " + Assembly.GetExecutingAssembly().GetName().Version);
					logHeader.Append(" Организация: " + DBRepository.GetStringValue(firm, "FIRM_FULLNAME")).Append(" (" + DBRepository.GetStringValue(firm, "FIRM_ADDRESSACT") + ")");
					logHeader.AppendLine();
					logHeader.AppendLine(" Время выполнения: " + DateTime.Now);
					logHeader.Append('=', 30);
					this.WriteLog882(logHeader.ToString(), false);

					var client = new ReformaGkhApiClient(
						testMode: false,
						debugMode: globalSettings882.DebugMode,
						login: tbLogin.Text,
						password: tbPassword.Text);

					client.Settings731 = globalSettings731;
					client.Settings882 = globalSettings882;

					// The dictionaries must be loaded before the client starts calling
					// ReadTemplateHandler, which reads values through matching.
					var matching = new TemplateMatching(dbInfo);
					matching.LoadDictionaries();
					IEnumerable<object> homelist = repo.GetAllHome().Cast<object>();

					// Called by the client for each house on the site. When a filter list exists
					// and the address is not in it (case-insensitive), the upload is cancelled and
					// the house is logged as skipped. Otherwise the address is matched exactly
					// against HOME_ADDRESS, and the home's first MKD row gives MKD_ID. For
					// example, a home with HOME_ID 5 and no MKD row gets MKD_ID null, as does an
					// address with no home.
					client.GetMkdInfoHandler = (csender, ce) =>
					{
						string address = ReformaGkhApiClient.GetAddress(ce.HouseData.full_address);

						if (houseList != null &&
							!Array.Exists<string>(houseList, x => string.Equals(x, address,
												StringComparison.InvariantCultureIgnoreCase)))
						{
							ce.CancelUpload = true;
							this.WriteLog882("ПРОПУЩЕН: " + address);
							return;
						}



						object home = homelist.FirstOrDefault(h => DBRepository.GetStringValue(h, "HOME_ADDRESS") == address);
						if (home == null)
						{
							ce.MKD_ID = null;
						}
						else
						{
							long HOME_ID = DBRepository.GetValue<long>(home, "HOME_ID");

							object mkd = repo.GetMKD(HOME_ID).Cast<object>().FirstOrDefault();

							if (mkd == null)
							{
								ce.MKD_ID = null;
							}
							else
							{

								long MKD_ID = DBRepository.GetValue<long>(mkd, "MKD_ID");
								ce.MKD_ID = MKD_ID;
							}
						}
						// The folder name and Tag are set even when MKD_ID is null, so later
						// template reads receive a null Home.
						ce.MKDFolderName = ReformaFilePathHelper882.CorrectPathName(address);//Убираем плохие символы из названия каталога МКД
						ce.Tag = new ReformaApiMKDInfo() { Home = home };
					};

					// For each template field, the home saved in Tag is passed with the template
					// to matching. The value is then converted to the type the client expects, and
					// conversion warnings go to the log without a timestamp.
					client.ReadTemplateHandler = (csender, ce) =>
					{
						var linkedObjectCE = ce.Tag as ReformaApiMKDInfo;
						object home = linkedObjectCE?.Home;

						object value = matching.GetValue(home, ce.Template);

						ce.ReturnValue = DBData.Convert(value, ce.ReturnValueType, true,
							msg => this.WriteLog882("Предупреждение: " +msg, false));
					};


					client.LogHandler = (csender, ce) =>
					{
						this.WriteLog882(ce.Message, ce.InsertTimeStamp);
					};

					// Initialize takes the INN and runs before ReportingPeriods is read below.
					client.Initialize(inn);

					ReformaGkhApi.ReformaGkhService.ReportingPeriod rp = null;

					{
						int reportingYear = globalSettings882.ReportPeriodYear;
						// Takes the first period flagged is_988 whose start date falls in the
						// configured year. If none exists, the run stops with an error naming that
						// year.
						rp = Array.Find(client.ReportingPeriods, (x) => x.is_988 && x.date_start.Year == reportingYear);

						if (rp == null)
						{
							throw new Exception($"Для выбранного {reportingYear} года на сайте не существует отчётного периода");
						}

					}

					// When the licence list is empty, an admin licence falls back to submitting
					// only this organization's INN. Without one, the empty list is passed on.
					string[] requestForSubmit = LicenseHelper.GetLicenseINNList(true);
					if (requestForSubmit.Length == 0)
					{
						if (LicenseHelper.VerifyAdminLicense())
						{
							requestForSubmit = new string[] { inn };
						}
					}

					client.SetRequestForSubmit(requestForSubmit);


					// The profile and house list are independent steps, each gated by its own
					// setting. The profile is sent first.
					if (this.globalSettings882.ExportAnketa)
					{
						client.ExportCompanyProfile(rp);
					}

					if (this.globalSettings882.ExportMKD)
					{
						client.ExportHouseList(rp);
					}

				}
				catch (Exception ex)
				{
					// Any failure, including a licence or period error, ends the run here with its
					// message and stack trace. The footer below is written in every case.
					this.WriteLog882($"ОШИБКА РАБОТЫ API-КЛИЕНТА:\r\n\t{ex.Message}\r\n\r\n{ex.StackTrace}");
				}
				finally
				{
					StringBuilder new_line = new StringBuilder();
					new_line.Append('=', 30);
					new_line.AppendLine();
					new_line.Append("Операция выгрузки завершена.");
					this.WriteLog882(new_line.ToString(), false);
				}

			})
			{
				// A background thread does not keep the process alive if the form closes during an
				// upload.
				IsBackground = true
			}.Start();
		}




		/// <summary>
		/// Appends one line to the log box through Invoke, so any thread can call it. The caller
		/// waits until the text is added. With TimeStamp true the line gets an HH:mm:ss prefix.
		/// </summary>
		private void WriteLog882(string message, bool TimeStamp = true)
		{
			myTextBox1.Invoke(new Action(() =>
			{
				if (TimeStamp)
					myTextBox1.AppendText($"[{DateTime.Now:HH:mm:ss}]: {message}");
				else
					myTextBox1.AppendText(message);
				myTextBox1.AppendText(Environment.NewLine);
			}));
		}







		#endregion



		private void btnBack_Click(object sender, EventArgs e)
		{
			// Returns to the tab held in prevTab.
			tablessControl1.SelectedTab = prevTab;
		}

		/// <summary>
		/// Each chosen file adds one row showing the file name. The full path is kept in the row's
		/// Tag, which the send handler reads.
		/// </summary>
		private void btnAddAttachment_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog fileDialog = new OpenFileDialog())
			{
				fileDialog.Multiselect = true;
				if (fileDialog.ShowDialog() == DialogResult.OK)
				{
					for (int i = 0; i < fileDialog.FileNames.Length; i++)
					{
						string file = fileDialog.FileNames[i];
						int row = dataGridViewAttachment.Rows.Add();
						dataGridViewAttachment.Rows[row].Cells[0].Value = Path.GetFileName(file);
						dataGridViewAttachment.Rows[row].Tag = file;
					}
				}
			}
		}

		/// <summary>
		/// Only the first selected row is removed.
		/// </summary>
		private void btnDeleteAttachment_Click(object sender, EventArgs e)
		{
			if (dataGridViewAttachment.SelectedRows.Count == 0) return;
			var row = dataGridViewAttachment.SelectedRows[0];
			dataGridViewAttachment.Rows.Remove(row);
		}

		/// <summary>
		/// Requires contact details in textBox3, then disables the form while sending. The body
		/// holds the contact text, the message, the program version, the time, the whole export log
		/// and the Reforma 882 settings as XML. The mail is sent on a new thread. The UI is
		/// re-enabled through Invoke, and the fields are cleared only when sending succeeded.
		/// </summary>
		private void btnSendFeedBack_Click(object sender, EventArgs e)
		{
			if (textBox3.Text.Trim().Length == 0)
			{
				MessageBox.Show("Перед отправкой письма введите свои контактные данные.");
				textBox3.Focus();
				return;
			}
			btnSendFeedBack.Enabled = btnDeleteAttachment.Enabled = btnAddAttachment.Enabled = textBox1.Enabled = textBox3.Enabled = textBox2.Enabled = false;
			btnSendFeedBack.Text = "Отправка...";
			string caption = textBox1.Text;
			StringBuilder sb = new StringBuilder();
			try
			{
				sb.AppendLine(textBox3.Text).AppendLine();
				sb.AppendLine(textBox2.Text).AppendLine().AppendLine();
				sb.Append('>', 50).AppendLine();
				sb.AppendLine("Версия программы: " + Assembly.GetExecutingAssembly().GetName().Version);
				sb.AppendLine("Время выполнения: " + DateTime.Now);
				sb.Append('>', 50).AppendLine();
				sb.AppendLine("Автоматическая запись лога:");
				sb.AppendLine(myTextBox1.Text);
				sb.Append('>', 50).AppendLine();
				sb.AppendLine("Автоматическая запись настроек:");
				// The serializer is created on first use and kept in the field for later sends.
				if (settingXmlSerializer == null) settingXmlSerializer = new XmlSerializer(typeof(ReformaExportGlobalSettings882));
				MemoryStream mem = new MemoryStream();
				settingXmlSerializer.Serialize(mem, globalSettings882);
				sb.AppendLine(Encoding.UTF8.GetString(mem.ToArray()));
				mem.Dispose();
			}
			catch (Exception ex)
			{
				// A failure while building the report does not stop the send; its message is
				// appended to the body instead.
				sb.AppendLine(ex.Message);
			}

			string message = sb.ToString();
			string[] files = new string[dataGridViewAttachment.Rows.Count];
			// Attachment paths are copied from the row Tags on the UI thread before the worker
			// starts.
			for (int i = 0; i < dataGridViewAttachment.Rows.Count; i++) files[i] = (string)dataGridViewAttachment.Rows[i].Tag;

			new Thread(new ThreadStart(() =>
			{
				Exception sendMessageException = null;
				try
				{
					Global.SendFeedBackEMail(caption, message, files);
				}
				catch (Exception exc)
				{
					sendMessageException = exc;
				}
				Invoke(new MethodInvoker(() =>
				{
					btnSendFeedBack.Text = "Отправить";
					btnSendFeedBack.Enabled = btnDeleteAttachment.Enabled = btnAddAttachment.Enabled = textBox1.Enabled = textBox3.Enabled = textBox2.Enabled = true;
					if (sendMessageException == null)
					{
						dataGridViewAttachment.Rows.Clear();
						textBox1.Clear();
						textBox3.Clear();
						textBox2.Clear();
						MessageBox.Show("Письмо отправлено.");
					}
					else
					{
						MessageBox.Show("Произошла ошибка при отправке письма:\r\n" + sendMessageException.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}));
			})).Start();
		}


		#region Код ГИС ЖКХ через HTTP



		/// <summary>
		/// Refuses to start while a previous job in the shared thread field is still alive. The
		/// refusal is only written to the log.
		/// </summary>
		private void ExportGisGkhApi()
		{
			if (thread != null && thread.IsAlive)
			{
				this.WriteLogGisGkh("На данный момент не окончена предыдущая выгрузка!", true);
				return;
			}
			thread = new Thread(this.ExportGisGkhApiInThread) { IsBackground = true };
			thread.Start();
		}

		private void ExportToExcel()
		{
			if (thread != null && thread.IsAlive)
			{
				this.WriteLogGisGkh("На данный момент не окончена предыдущая выгрузка!", true);
				return;
			}
			thread = new Thread(this.LoadDataToExcel) { IsBackground = true };
			thread.Start();
		}

		/// <summary>
		/// Copies the template to the import folder under a name stamped to the minute, overwriting
		/// a copy made in the same minute. It then fills the copy's structure and loads the data
		/// from the Firebird database. Errors are logged, and a closing line is written either way.
		/// </summary>
		private void LoadDataToExcel()
		{
			try
			{

				this.WriteLogGisGkh("Начало загрузки в шаблон ГИС ЖКХ.xlsx", false);

				string sourceDir = Path.Combine(FbDBInfo.DefaultPath, FbDBInfo.DefaultFileName);
				string templatePath = Path.Combine(DefaultCheckGisGkhFileName);
				string copiedTemplatePath = Path.Combine(AppSetting.PathSetting.ImportPath, "ГИС ЖКХ " + DateTime.Now.ToString("dd-MM-yyyy_HH-mm") + ".xlsx");
				string loadExcelDirPath = Path.Combine(Application.StartupPath, copiedTemplatePath);
				File.Copy(templatePath, loadExcelDirPath, true);
				Export_gis_template export = new Export_gis_template();

				export.FillStructure(copiedTemplatePath);
				export.FillDBSet(sourceDir, null);
			}
			catch (Exception ex)
			{
				this.WriteLogGisGkh($"ОШИБКА ПРИ ЗАГРУЗКЕ В ШАБЛОН ГИС ЖКХ.xlsx:\r\n\t{ex.Message}\r\n\r\n{ex.StackTrace}", true);
			}
			finally
			{
				StringBuilder new_line = new StringBuilder();
				new_line.AppendLine();
				new_line.Append("Загрузка в шаблон ГИС ЖКХ.xlsx завершена");
				this.WriteLogGisGkh(new_line.ToString(), false);
			}
		}


		/// <summary>
		/// Uploads to GIS GKH over HTTP. It loads the Excel data first, exactly as the Reforma
		/// export does. It then logs in, checks the INN and licence, and runs each import step the
		/// settings select in a fixed order. Ping is stopped both on success and on failure.
		/// </summary>
		private void ExportGisGkhInThreadHttp()
		{
			GisGkhHttpClient client = null;
			try
			{
				bool needReturn = false;
				Invoke(new Action(() =>
				{
					string testDbSourcePath = Path.Combine("Fb", "Db", "JKH_Clear.fdb");
					string sourcePathDirectory = Path.GetDirectoryName(testDbSourcePath);
					string destDbPath = Path.Combine(FbDBInfo.DefaultPath, FbDBInfo.DefaultFileName);
					ImportSettingBase setting = new Setting_gis_template(this.globalHttpSettingsGis);

					needReturn = !LoadExcelFile(testDbSourcePath, destDbPath, this.ImportDirectoryGis, setting, this.globalHttpSettingsGis.LoadExcelFile, "ExportGisGkhHttp");
				}));
				if (needReturn) return;

				this.WriteLogGisHttp("Начало выгрузки на ГИС ЖКХ", true);
				// The client's CurrentUser is read right after construction, so the constructor
				// has already entered the organization's account.
				client = new GisGkhHttpClient(this.globalHttpSettingsGis);

				this.WriteLogGisHttp("Вошли в кабинет организации \"" + client.CurrentUser.Organization.FullName + "\"", true);

				// The licence mode string sets the demo or promo mode, and any other mode leaves
				// both false.
				client.IsDemoMode = FenveVik.AppSettings.AppContextHelper.License.ActualMode == "DEMO";
				client.IsPromoMode = FenveVik.AppSettings.AppContextHelper.License.ActualMode == "PROMO";

				if (string.IsNullOrEmpty(client.CurrentUser.Inn))
				{
					throw new Exception("На сайте ГИС ЖКХ в разделе \"Информация об организации\" не заполнено поле ИНН");
				}

				if (!LicenseHelper.CorrectINN(client.CurrentUser.Inn))
				{
					throw new LicenseNotSupportedException("Для выгружаемой организации не установлена лицензия");
				}

				client?.StartPing();

				// The FIAS house list is requested before every import step.
				client.GetFiasHouseList();
				if (this.globalHttpSettingsGis.Contract.Equals()) client.ImportAgreements();
				if (this.globalHttpSettingsGis.House.Equals()) client.ImportHouses();
				// Accounts are exported for any unloading method other than Нет.
				if (this.globalHttpSettingsGis.Account != AccountUnloadingMethod.Нет) client.ImportAccounts();
				if (this.globalHttpSettingsGis.Device) client.ImportDevices();
				if (this.globalHttpSettingsGis.MeterReadings) client.ImportDeviceMeterings();
				if (this.globalHttpSettingsGis.CustomNsi)
				{
					client.SynchronizeAdditionalServices();
					client.SynchronizeMunicipalServices();
					client.SynchronizeOrganizationWorks();
				}
				if (this.globalHttpSettingsGis.NsiContractObject) client.SynhronizeObjectServices();
				if (this.globalHttpSettingsGis.ServicePayments) client.ImportPayments();
				if (this.globalHttpSettingsGis.WorkList) client.ImportWorkLists();
				if (this.globalHttpSettingsGis.WorkPlan) client.ImportWorkPlans();
				if (this.globalHttpSettingsGis.WorkFix) client.ImportFixedWorks();
				if (this.globalHttpSettingsGis.WorkEstimation) client.ImportQualityControls();
				if (this.globalHttpSettingsGis.AgreementWork)
				{
					client.ImportAgreementWork();
					client.ImportAgreementWorkHouses();
					client.ImportAgreementWorkActs();
					client.ImportAgreementWorkPayments();
				}
				if (this.globalHttpSettingsGis.Protocol) client.ImportProtocols();
				if (this.globalHttpSettingsGis.VolumeAndQuality) client.ImportVolumeAndQuality();
				if (this.globalHttpSettingsGis.VolumeAndQualityBreaks) client.ImportVolumeAndQualityBreaks();
				if (this.globalHttpSettingsGis.CustomerAppeals) client.ImportAppeals();
				if (this.globalHttpSettingsGis.SupplyResourceContract) client.ImportRsos();
				if (this.globalHttpSettingsGis.AcquringNotifications) client.ImportAcquiringNotifications();
				if (this.globalHttpSettingsGis.AcquringAcknowledge) client.ImportAcquiringAcknowledge();
				if (this.globalHttpSettingsGis.AgreementRent) client.ImportAgreementRent();
				if (this.globalHttpSettingsGis.AgreementRentPayment) client.ImportAgreementRentPayments();
				if (this.globalHttpSettingsGis.HoaMember) client.ImportHoaMembers();
				if (this.globalHttpSettingsGis.Insurance) client.ImportInsurance();

				this.WriteLogGisHttp("Выгрузка на ГИС ЖКХ завершена", true);
				client?.StopPing();
			}
			catch (Exception ex)
			{
				// The main log gets only the error message. The stack trace and any inner
				// exception message go to the debug log.
				client?.StopPing();
				this.WriteLogGisHttp($"ОШИБКА РАБОТЫ HTTP-КЛИЕНТА:\r\n\t{ex.Message}", true);
				this.WriteLogGisHttpDebug($"\r\n\r\n{ex.StackTrace}", true);
				if (ex.InnerException != null)
					this.WriteLogGisHttpDebug($"Вызвано исключением:\r\n\t{ex.InnerException.Message}", true);

				this.WriteLogGisHttp("Выгрузка на ГИС ЖКХ прервана", true);
			}
			finally
			{
				StringBuilder new_line = new StringBuilder();
				new_line.Append('=', 30);
				new_line.AppendLine();
				new_line.Append("Операция выгрузки завершена.");
				this.WriteLogGisGkh(new_line.ToString(), false);
			}
		}




		#endregion

	}
}
