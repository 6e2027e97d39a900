/*
 * Checks for a newer program version over HTTP, downloads the update archive and hands
 * installation to updater.exe. Each of the two provider classes reads a text file whose first line
 * is a version and second line an MD5 hash, and returns an unsent request for the archive. Updater
 * is a state machine: currentState picks what a click on the single button does, and each info_
 * method sets the state and the control texts. Work runs on background threads, so currentState,
 * cancel_DownloadUpdate and the size fields are read across threads, and control changes go
 * through UpdateCore.Invoke.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace VersionUpdater {
	internal class DownloaderJKH : RemoteUpdateProviderBase {

		/// <summary>
		/// Blocks until a network interface is up. This runs on the update_initialize background
		/// thread, not the UI thread.
		/// </summary>
		public override string[] GetUpdateInfo() {
			UpdateCore.WaitInternetConnection();
			HttpWebRequest req = (HttpWebRequest)WebRequest.Create("http://updates.example/images/program/update/version.txt");
			WebResponse resp;
			try {
				// Any failure here, including an HTTP error status raised as WebException, becomes
				// null, which the caller shows as no connection to the server.
				resp = req.GetResponse();
			} catch {
				req.Abort();
				return null;
			}
			string tmp;
			using (var stream = resp.GetResponseStream()) {
				using (StreamReader reader = new StreamReader(stream, Encoding.UTF8)) {
					tmp = reader.ReadToEnd();
				}
			}
			resp.Close();
			req.Abort();
			return tmp.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>
		/// Returns the request without sending it. downloadUpdate calls GetResponse and closes the
		/// response itself.
		/// </summary>
		public override WebRequest GetRequest() {
			return WebRequest.Create("http://updates.example/images/program/update/updatefile.txt");
		}
	}

	/// <summary>
	/// Demo variant: reads other remote files and reads the body as raw bytes instead of through a
	/// StreamReader.
	/// </summary>
	internal class DownloaderJKHDemo : RemoteUpdateProviderBase {

		public override string[] GetUpdateInfo() {
			UpdateCore.WaitInternetConnection();
			HttpWebRequest req = (HttpWebRequest)WebRequest.Create("http://updates.example/images/program/update/version-demo.txt");
			WebResponse resp;
			long totalSize;
			byte[] bytes;
			Stream stream;
			try {
				resp = req.GetResponse();
			} catch {
				req.Abort();
				return null;
			}
			// The buffer is sized from ContentLength. The loop below fills it until all bytes
			// arrive or Read returns 0.
			totalSize = resp.ContentLength;
			bytes = new byte[totalSize];
			stream = resp.GetResponseStream();
			int offset = 0;
			while (offset < totalSize) {
				int readed = stream.Read(bytes, offset, bytes.Length - offset);
				if (readed <= 0) {
					break;
				}
				offset += readed;
			}
			stream.Dispose();
			resp.Close();
			req.Abort();
			// Splits only on "\r\n", whatever the platform's newline is.
			return Encoding.UTF8.GetString(bytes).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
		}

		public override WebRequest GetRequest() {
			return WebRequest.Create("http://updates.example/images/program/update/updatefile-demo.txt");
		}
	}

	//------------------------------------------
	internal class Updater {

		//контролы обновления
		Control ctrl_label;
		Control ctrl_btn;
		Control ctrl_comment;

		/// <summary>
		/// Supplies both the version info and the archive request, so the same Updater serves
		/// either provider.
		/// </summary>
		RemoteUpdateProviderBase provider;

		//текущее состояние обновления
		UpdateState currentState;
		//локальная и удалённая версии
		Version currentVersion, remoteVersion;
		//размер загружаемого файла
		long download_totalSize;
		//размер загруженной части файла
		long download_downloadSize;
		//признак отмены загрузки
		volatile bool cancel_DownloadUpdate;

		/// <summary>
		/// Полный путь к архиву обновления
		/// </summary>
		string path_update;
		/// <summary>
		/// Комментарий к обновлению
		/// </summary>
		string remoteComment;
		/// <summary>
		/// Информация из версии по обновлению - содержит контрольные суммы обновления
		/// </summary>
		string[] version_info;

		//конструктор
		public Updater(RemoteUpdateProviderBase provider, Control ctrl_label, Control ctrl_btn, Control ctrl_comment) {
			// The constructor only wires the button, resets the controls and starts the check on a
			// background thread, so it returns before any network access.
			this.provider = provider;
			//контролы
			this.ctrl_label = ctrl_label;
			this.ctrl_btn = ctrl_btn;
			this.ctrl_comment = ctrl_comment;
			//кнопка old-style, чтобы можно было изменять её при анимации, если нужно
			this.ctrl_btn.Click += ctrl_btn_Click;
			//путь к файлу обновления
			path_update = System.IO.Path.Combine(UpdateCore.path_updateFolder, "updatefile.upd");
			//версия
			currentVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
			//очистка полей надписей
			UpdateCore.Invoke(ctrl_label, delegate { ctrl_label.Text = string.Empty; });
			UpdateCore.Invoke(ctrl_btn, delegate { ctrl_btn.Text = string.Empty; });
			UpdateCore.Invoke(ctrl_comment, delegate { ctrl_comment.Text = string.Empty; });
			//видимость окошек
			UpdateCore.Invoke(ctrl_label, delegate { ctrl_label.Visible = true; });
			// The button stays hidden until the check decides what it should offer.
			UpdateCore.Invoke(ctrl_btn, delegate { ctrl_btn.Visible = false; });
			UpdateCore.Invoke(ctrl_comment, delegate { ctrl_comment.Visible = false; });
			//установка текущего состояния
			currentState = UpdateState.Init;
			//обновление
			checkUpdate();
		}

		#region === Сахар ===

		/// <summary>
		/// The button is disabled at once, so a second click cannot start another worker.
		/// clickButton then runs on a new background thread, and any exception becomes a Retry
		/// prompt.
		/// </summary>
		void ctrl_btn_Click(object sender, EventArgs e) {
			UpdateCore.Invoke(ctrl_btn, delegate { ctrl_btn.Enabled = false; });
			UpdateCore.CreateThread("update", delegate {
				try {
					clickButton();
				} catch (Exception ex) {
					info_Error(ex);
				}
			}).Start();
		}
		#endregion === Сахар ===

		#region === Процессы ===

		/// <summary>
		/// Проверка обновления
		/// </summary>
		void checkUpdate() {
			// The check runs off the UI thread because WaitInternetConnection and the HTTP request
			// can block. Its exceptions are shown with the Retry button.
			UpdateCore.CreateThread("update_initialize", delegate {
				try {
					checkUpdateProcess();
				} catch (Exception ex) {
					info_ErrorInitialize(ex);
				}
			}).Start();
		}

		/// <summary>
		/// Поведение при нажатии кнопки
		/// </summary>
		void clickButton() {
			// Init stays in place after a failed check or a "latest version" result, because
			// info_RetryUpdate does not change state. Here Retry starts a new check; checkUpdate
			// returns as soon as its thread starts.
			if (currentState == UpdateState.Init) {
				checkUpdate();
			}
			// The cancel flag is reset before the state becomes DownloadUpdate. The download then
			// runs on this click's thread.
			if (currentState == UpdateState.ReadyDownload) {
				cancel_DownloadUpdate = false;
				info_DownloadUpdate();
				downloadUpdate();
			} else if (currentState == UpdateState.DownloadUpdate) {
				info_ReadyDownload();
				cancel_DownloadUpdate = true;
			} else if (currentState == UpdateState.ReadyInstall) {
				info_PrepareUpdate();
				prepareUpdate();
				DialogResult rslt = MessageBox.Show("    При нажатии кнопки \"Да\" программа будет принудительно закрыта для обновления. ПРЕДУПРЕЖДЕНИЕ: Все несохранённые данные будут потеряны.\r\n    При нажатии кнопки \"Нет\" обновление будет установлено автоматически после закрытия программы вручную.", string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
				//openUpdateProgram всегда срабатывает первой
				openUpdateProgram();
				if (rslt == DialogResult.Yes) {
					Process.GetCurrentProcess().Kill();
				} else {
					info_WaitCloseForInstall();
				}
			}
		}

		/// <summary>
		/// Информация, и возможность повторного выполнения
		/// </summary>
		void info_RetryUpdate(string labelText) {
			// Leaves currentState unchanged, so what Retry does depends on the state the failure
			// happened in.
			UpdateCore.Invoke(ctrl_label, delegate { ctrl_label.Text = labelText; });
			UpdateCore.Invoke(ctrl_btn, delegate { ctrl_btn.Text = "Повторить"; });
			UpdateCore.Invoke(ctrl_btn, delegate { ctrl_btn.Enabled = true; });
			UpdateCore.Invoke(ctrl_btn, delegate { ctrl_btn.Visible = true; });
			UpdateCore.Invoke(ctrl_comment, delegate { ctrl_comment.Visible = false; });
			UpdateCore.Invoke(ctrl_comment, delegate { ctrl_comment.Text = string.Empty; });
		}

		/// <summary>
		/// Информация об ошибке обновления
		/// </summary>
		void info_ErrorInitialize(Exception ex) {
			info_RetryUpdate("Ошибка инициализации модуля обновления: " + ex.Message);
		}

		/// <summary>
		/// Информация об ошибке обновления
		/// </summary>
		void info_Error(Exception ex) {
			info_RetryUpdate("Ошибка модуля обновления: " + ex.Message);
		}

		/// <summary>
		/// Информация о доступности новой версии для загрузки
		/// </summary>
		void info_ReadyDownload() {
			// The state is set before the controls, so a click sees the state that matches the new
			// button text. remoteComment is always set in checkUpdateProcess before this is
			// called.
			currentState = UpdateState.ReadyDownload;
			UpdateCore.Invoke(ctrl_label, delegate { ctrl_label.Text = string.Format("Доступна новая версия {0}", remoteVersion); });
			UpdateCore.Invoke(ctrl_btn, delegate { ctrl_btn.Text = "Загрузить обновление"; });
			UpdateCore.Invoke(ctrl_btn, delegate { ctrl_btn.Visible = true; });
			UpdateCore.Invoke(ctrl_btn, delegate { ctrl_btn.Enabled = true; });
			if (remoteComment.Length > 0) {
				UpdateCore.Invoke(ctrl_comment, delegate { ctrl_comment.Text = remoteComment; });
				UpdateCore.Invoke(ctrl_comment, delegate { ctrl_comment.Visible = true; });
			} else {
				UpdateCore.Invoke(ctrl_comment, delegate { ctrl_comment.Visible = false; });
			}
		}

		/// <summary>
		/// Информация о загрузке обновления
		/// </summary>
		void info_DownloadUpdate() {
			// This label text lasts only until the progress thread in downloadUpdate starts
			// overwriting it.
			currentState = UpdateState.DownloadUpdate;
			UpdateCore.Invoke(ctrl_label, delegate { ctrl_label.Text = "Получение информации об обновлении..."; });
			UpdateCore.Invoke(ctrl_btn, delegate { ctrl_btn.Text = "Отмена"; });
			UpdateCore.Invoke(ctrl_btn, delegate { ctrl_btn.Visible = true; });
			UpdateCore.Invoke(ctrl_btn, delegate { ctrl_btn.Enabled = true; });
		}

		/// <summary>
		/// Информация о готовности к обновлению
		/// </summary>
		void info_ReadyInstall() {
			currentState = UpdateState.ReadyInstall;
			UpdateCore.Invoke(ctrl_label, delegate { ctrl_label.Text = "Обновление готово к установке"; });
			UpdateCore.Invoke(ctrl_btn, delegate { ctrl_btn.Text = "Установить"; });
			UpdateCore.Invoke(ctrl_btn, delegate { ctrl_btn.Visible = true; });
			UpdateCore.Invoke(ctrl_btn, delegate { ctrl_btn.Enabled = true; });
		}

		/// <summary>
		/// Информация об установке обновления
		/// </summary>
		void info_WaitCloseForInstall() {
			// The button is hidden, and no method here leaves this state.
			currentState = UpdateState.WaitCloseForInstall;
			UpdateCore.Invoke(ctrl_label, delegate { ctrl_label.Text = "Ожидание закрытия программы для обновления..."; });
			UpdateCore.Invoke(ctrl_btn, delegate { ctrl_btn.Visible = false; });
		}

		/// <summary>
		/// Информация о повреждении обновления
		/// </summary>
		void info_DamageUpdate() {
			// Sleep holds the worker thread for 5 s before clearing the label. No click branch
			// handles DamageUpdate.
			currentState = UpdateState.DamageUpdate;
			UpdateCore.Invoke(ctrl_label, delegate { ctrl_label.Text = "Обновление невозможно, файл обновления повреждён"; });
			UpdateCore.Invoke(ctrl_btn, delegate { ctrl_btn.Visible = false; });
			Thread.Sleep(5000);
			UpdateCore.Invoke(ctrl_label, delegate { ctrl_label.Text = ""; });
		}

		/// <summary>
		/// Информация об ошибке при загрузке обновления
		/// </summary>
		void info_ErrorDownload() {
			// Returning to ReadyDownload makes Retry start a fresh download.
			currentState = UpdateState.ReadyDownload;
			UpdateCore.Invoke(ctrl_label, delegate { ctrl_label.Text = "Произошла ошибка при загрузке обновления"; });
			UpdateCore.Invoke(ctrl_btn, delegate { ctrl_btn.Text = "Повторить"; });
			UpdateCore.Invoke(ctrl_btn, delegate { ctrl_btn.Visible = true; });
			UpdateCore.Invoke(ctrl_btn, delegate { ctrl_btn.Enabled = true; });
		}

		/// <summary>
		/// Информация о распаковке обновления
		/// </summary>
		void info_PrepareUpdate() {
			currentState = UpdateState.PrepareUpdate;
			UpdateCore.Invoke(ctrl_label, delegate { ctrl_label.Text = "Распаковка обновления..."; });
			UpdateCore.Invoke(ctrl_btn, delegate { ctrl_btn.Visible = false; });
		}

		/// <summary>
		/// Проверка обновления на сервере
		/// </summary>
		void checkUpdateProcess() {
			//обновление надписей
			UpdateCore.Invoke(ctrl_label, delegate { ctrl_label.Text = "Выполняется проверка обновления..."; });
			UpdateCore.Invoke(ctrl_btn, delegate { ctrl_btn.Visible = false; });
			UpdateCore.Invoke(ctrl_comment, delegate { ctrl_comment.Text = string.Empty; });
			//получаем информацию об обновлении
			version_info = provider.GetUpdateInfo();
			if (version_info == null) {
				info_RetryUpdate("Не удалось установить связь с сервером.");
				return;
			}
			//читаем удалённую версию
			remoteVersion = new Version(version_info[0].Trim());
			//если удалённая версия новее текущей, то обновляем
			if (remoteVersion > currentVersion) {

				//чтение комментария
				remoteComment = string.Empty;
				// Lines between "[comment]" and "[/comment]" (the marker lines are matched after
				// Trim) are joined, untrimmed, with newlines, and the marker lines are dropped.
				// Several blocks concatenate, and the final Trim strips the outer whitespace:
				// "[comment]", "Fixes", "[/comment]" gives "Fixes".
				bool isComment = false;
				for (int I = 0; I < version_info.Length; I++) {
					string tmp = version_info[I].Trim();
					if (tmp == "[comment]") {
						isComment = true;
					} else if (tmp == "[/comment]") {
						isComment = false;
					} else if (isComment) {
						remoteComment += version_info[I] + Environment.NewLine;
					}
				}
				remoteComment = remoteComment.Trim();
				info_ReadyDownload();
			} else {
				info_RetryUpdate("Установлена последняя версия программы.");
			}
		}

		/// <summary>
		/// Загрузка обновления
		/// </summary>
		void downloadUpdate() {
			// Resources start as null so that finally releases only what was created. Every early
			// return on cancel also passes through finally.
			WebRequest req = null;
			WebResponse resp = null;
			Stream stream = null;
			Stream output = null;
			Thread informer = null;
			// First the update folder is wiped and recreated, so no old archive remains. If the
			// user cancels a retry dialog, ClearDirectory throws into the catch below.
			try {
				//очищаем папку обновлений
				UpdateCore.ClearDirectory(UpdateCore.path_updateFolder, true);
				//запрашиваем обновление
				req = provider.GetRequest();
				// The flag is checked after each blocking step, so a cancel takes effect at the
				// next step.
				if (cancel_DownloadUpdate) {
					return;
				}
				resp = req.GetResponse();
				if (cancel_DownloadUpdate) {
					return;
				}
				stream = resp.GetResponseStream();
				if (cancel_DownloadUpdate) {
					return;
				}
				//файл, куда пишется обновление
				string path_temp = Path.Combine(UpdateCore.path_updateFolder, UpdateCore.name_downloadingUpdate);
				//обнуляем размеры
				download_downloadSize = 0;
				// The read loop below runs until the counted bytes equal this expected total.
				download_totalSize = resp.ContentLength;
				if (cancel_DownloadUpdate) {
					return;
				}
				// Polls every 500 ms while the state is DownloadUpdate. For example, total
				// 10485760 and downloaded 2621440 show 10.00 MB and 25.00% (the decimal separator
				// follows the current culture).
				informer = UpdateCore.CreateThread("update_informer", delegate {
					while (currentState == UpdateState.DownloadUpdate) {
						if (cancel_DownloadUpdate) {
							return;
						}
						UpdateCore.Invoke(ctrl_label, delegate { ctrl_label.Text = string.Format("Выполняется загрузка обновления... ({0:f2} МБ) - {1:f2}%", download_totalSize / (1024.0 * 1024.0), 100.0 * (double)download_downloadSize / (double)download_totalSize); });
						System.Threading.Thread.Sleep(500);
					}
				});
				informer.Start();
				// Each Read fills at most 2097152 bytes.
				byte[] b = new byte[2 * 1024 * 1024];
				output = File.Create(path_temp);
				int temp;
				while (download_totalSize != download_downloadSize) {
					if (cancel_DownloadUpdate) {
						return;
					}
					temp = stream.Read(b, 0, b.Length);
					// A zero read before the total means the connection ended early. The exception
					// goes to the catch, which offers Retry.
					if (temp <= 0) {
						throw new EndOfStreamException();
					}
					output.Write(b, 0, temp);
					download_downloadSize += temp;
				}
				// The temp file is closed here so it is complete and released before it is moved.
				output.Dispose();

				//перемещаем загруженный апдейт
				UpdateCore.ReplaceFile(path_temp, path_update, true);
				//проверка контрольной суммы
				string correctHash = version_info[1].Trim();
				if (!string.Equals(UpdateCore.ConvertHashToString(UpdateCore.GetFileHash(path_update)), correctHash, StringComparison.OrdinalIgnoreCase)) {
					UpdateCore.ClearDirectory(UpdateCore.path_updateFolder, false);
					info_DamageUpdate();
					return;
				}
				// A cancel that arrived during the move or the hash check still keeps the state
				// from reaching ReadyInstall.
				if (cancel_DownloadUpdate) {
					return;
				}
				info_ReadyInstall();
			} catch {
				// Every failure lands here, including a user cancelling a file retry dialog.
				info_ErrorDownload();
			} finally {
				if (req != null) {
					req.Abort();
				}
				if (resp != null) {
					resp.Close();
				}
				if (stream != null) {
					stream.Dispose();
				}
				if (output != null) {
					output.Dispose();
				}
				// The equality matches only a running background thread. A thread inside Sleep
				// reports Background|WaitSleepJoin, so it is not aborted here and ends on its own
				// at its next check of the state or the cancel flag.
				if (informer != null && informer.ThreadState == System.Threading.ThreadState.Background) {
					informer.Abort();
				}
			}
		}

		/// <summary>
		/// The archive is extracted into a freshly cleared unpack folder. If the archive carries
		/// files/updater.exe, that file is moved over the local updater.exe before
		/// openUpdateProgram launches it.
		/// </summary>
		void prepareUpdate() {
			//распаковка обновления
			UpdateCore.ClearDirectory(UpdateCore.path_unpackUpdateFolder, true);
			UpdateCore.ExtractFromArchive(path_update, UpdateCore.path_unpackUpdateFolder);

			//обновления updater.exe
			string interUpdaterProgram = System.IO.Path.Combine(UpdateCore.path_unpackUpdateFolder, Path.Combine("files", "updater.exe"));
			if (System.IO.File.Exists(interUpdaterProgram)) {
				UpdateCore.ReplaceFile(interUpdaterProgram, UpdateCore.path_updaterProgram, true);
			}
		}

		/// <summary>
		/// Starts updater.exe relative to the working directory and passes this process's name as
		/// its argument. A start failure propagates to the click thread's catch.
		/// </summary>
		void openUpdateProgram() {
			Process pr = new Process();
			pr.StartInfo.Arguments = Process.GetCurrentProcess().ProcessName;
			pr.StartInfo.FileName = "updater.exe";
			pr.Start();
		}
		#endregion === Процессы ===
	}
}
