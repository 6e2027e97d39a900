using System;
using System.Diagnostics;
using System.IO;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// Update helpers. All paths are relative to Environment.CurrentDirectory, so the process must run
/// from the application folder.
/// </summary>
internal static class UpdateCore {

	/// <summary>
	/// Путь папки куда загружается обновление
	/// </summary>
	public static readonly string path_updateFolder = "update" + Path.DirectorySeparatorChar;

	/// <summary>
	/// Имя файла обновления
	/// </summary>
	public const string name_update = "updatefile.upd";
	
	/// <summary>
	/// Имя временного файла при загрузке обновления
	/// </summary>
	public const string name_downloadingUpdate = "update.upd.download";

	/// <summary>
	/// Папка распакованных файлов обновления, обязательно со слэшем
	/// </summary>
	public static readonly string path_unpackUpdateFolder = path_updateFolder + "unpack" + Path.DirectorySeparatorChar;

	/// <summary>
	/// Путь к архиватору, относительно папки откуда запускается updater.exe, обязательно со слэшем впереди, если ещё имеется путь
	/// </summary>
	public static readonly string path_archiver = Path.Combine("data", "7z.exe");

	/// <summary>
	/// Путь к updater.exe, относительно исполняемого файла, обновляющегося приложения
	/// </summary>
	public const string path_updaterProgram = "updater.exe";

	#region === Подключение ===

	/// <summary>
	/// Ждёт активного интернет-подключения
	/// </summary>
	public static void WaitInternetConnection() {
		// Polls every 1.5 s with no timeout. It only needs some network adapter up, so the update
		// server may still be unreachable.
		while (!NetworkInterface.GetIsNetworkAvailable()) {
			Thread.Sleep(1500);
		}
	}

	#endregion

	#region === Архивация ===

	/// <summary>
	/// Убирает кавычки из аргумента командной строки архиватора
	/// </summary>
	static string StripQuotes(string value) {
		// Each path is wrapped in quotes in the 7z argument string, so an embedded quote would end
		// the argument early. Null stays null, and string.Format renders it as empty.
		return value == null ? null : value.Replace("\"", string.Empty);
	}

	/// <summary>
	/// Добавляет в архив filenames
	/// </summary>
	/// <param name="fileNames">файлы в архив записываются с относительными путями</param>
	/// <param name="archivePath">путь к архиву относительно папки, из которой запущен код (static Environment.CurrentDirectory)</param>
	public static void AddToArchive(string fileNames, string archivePath) {
		string pathArchiver = UpdateCore.path_archiver;
		try {
			if (!File.Exists(pathArchiver)) {
				throw new Exception("Архиватор 7z по пути \"" + pathArchiver + "\" не найден");
			}
			ProcessStartInfo info = new ProcessStartInfo();
			info.FileName = pathArchiver;
			// The archive name comes right after the "a" command and the file list comes last. The
			// switches set LZMA with a 64 MB dictionary, maximum compression and two threads.
			info.Arguments = string.Format("a \"{1}\" -m0=LZMA:d=64m:fb=64 -mx=9 -mmt=2 \"{0}\"", StripQuotes(fileNames), StripQuotes(archivePath));
			info.WindowStyle = ProcessWindowStyle.Hidden;
			int errCode;
			// Exit code 1 is a 7z warning and still counts as success, like 0.
			using (Process pr = Process.Start(info)) {
				pr.WaitForExit();
				errCode = pr.ExitCode;
			}
			switch (errCode) {
				case 0:
				case 1:
					return;
			}
			// Any other code runs the archiver a second time with the same arguments. Only the
			// second exit code decides the message.
			using (Process pr = Process.Start(info)) {
				//нужно для того, чтобы ошибка отображалась полностью
				Thread.Sleep(1000);
				pr.WaitForExit();
				switch (pr.ExitCode) {
					case 0:
					case 1:
						return;
					case 2:
						throw new Exception("Фатальная ошибка");
					case 7:
						throw new Exception("Ошибка в командной строке");
					case 8:
						throw new Exception("Недостаточно памяти для выполнения операции");
					case 225:
						throw new Exception("Пользователь отменил выполнение операции");
					default:
						throw new Exception("Архиватор 7z вернул недокументированный код ошибки: " + pr.ExitCode);
				}
			}
		} catch (Exception ex) {
			// Every failure, including the checks above, is rethrown as a plain Exception with a
			// method prefix. The original type and stack trace are not kept.
			throw new Exception("SevenZip.AddToArchive: " + ex.Message);
		}
	}

	/// <summary>
	/// Распаковывает архив в outputFolder
	/// </summary>
	/// <param name="archivePath">путь к архиву относительно папки, из которой запущен код (static Environment.CurrentDirectory)</param>
	/// <param name="outputFolder">Если папка не найдена, она будет создана</param>
	public static void ExtractFromArchive(string archivePath, string outputFolder) {
		string pathArchiver = UpdateCore.path_archiver;
		try {
			if (!File.Exists(pathArchiver)) {
				throw new Exception("Архиватор 7z по пути \"" + pathArchiver + "\" не найден");
			}
			if (!File.Exists(archivePath)) {
				throw new Exception("Файл архива \"" + archivePath + "\" не найден");
			}
			// The output folder is created in advance, so a missing target never fails the
			// extraction.
			if (!Directory.Exists(outputFolder)) {
				Directory.CreateDirectory(outputFolder);
			}
			ProcessStartInfo info = new ProcessStartInfo();
			info.FileName = pathArchiver;
			// -y answers every prompt with yes, so existing files are overwritten without
			// stopping. -o takes the quoted folder with no space between them.
			info.Arguments = string.Format(" x -y \"{0}\" -o\"{1}\"", StripQuotes(archivePath), StripQuotes(outputFolder));
			info.WindowStyle = ProcessWindowStyle.Hidden;
			int errCode;
			using (Process pr = Process.Start(info)) {
				pr.WaitForExit();
				errCode = pr.ExitCode;
			}
			// As in AddToArchive, codes 0 and 1 succeed and anything else triggers a second run.
			switch (errCode) {
				case 0:
				case 1:
					return;
			}
			using (Process pr = Process.Start(info)) {
				//нужно для того, чтобы ошибка отображалась полностью
				Thread.Sleep(1000);
				pr.WaitForExit();
				switch (pr.ExitCode) {
					case 0:
					case 1:
						return;
					case 2:
						throw new Exception("Фатальная ошибка");
					case 7:
						throw new Exception("Ошибка в командной строке");
					case 8:
						throw new Exception("Недостаточно памяти для выполнения операции");
					case 225:
						throw new Exception("Пользователь отменил выполнение операции");
					default:
						throw new Exception("Архиватор 7z вернул недокументированный код ошибки: " + pr.ExitCode);
				}
			}
		} catch (Exception ex) {
			throw new Exception("SevenZip.ExtractFromArchive: " + ex.Message);
		}
	}

	#endregion

	#region === Работа с файлами ===

	/// <summary>
	/// Копирует файл
	/// </summary>
	/// <param name="move">true, если нужно переместить, false, если нужно скопировать</param>
	/// <returns>true - если заменить удалось, false - если отменили операцию</returns>
	public static bool ReplaceFile(string sourceFilePath, string destFilePath, bool move = false) {
		// GetDirectoryName gives an empty string for a bare file name, which means the current
		// folder, so nothing is created.
		string destFolder = Path.GetDirectoryName(destFilePath);
		if (destFolder.Length > 0 && !Directory.Exists(destFolder)) {
			Directory.CreateDirectory(destFolder);
		}
		// The target is deleted first because File.Copy and File.Move here do not overwrite.
		// File.Delete does nothing if the file is absent.
		if (!RetryOperation(() => {
			File.Delete(destFilePath);
		})) {
			return false;
		}
		if (!move) {
			if (!RetryOperation(() => {
				File.Copy(sourceFilePath, destFilePath);
			})) {
				return false;
			}
		} else {
			if (!RetryOperation(() => {
				File.Move(sourceFilePath, destFilePath);
			})) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Очищает каталог
	/// </summary>
	/// <param name="path">Полный путь каталога</param>
	/// <returns>true - если очистка прошла успешно, false - если отменили операцию</returns>
	public static bool ClearDirectory(string path, bool create) {
		if (Directory.Exists(path)) {
			// Each file is deleted on its own, so a locked file gets its own Retry/Cancel dialog
			// before the whole tree is removed.
			string[] files = Directory.GetFiles(path, "*", SearchOption.AllDirectories);
			foreach (string filePath in files) {
				if (!RetryOperation(() => {
					File.Delete(filePath);
				})) {
					return false;
				}
			}
			if (!RetryOperation(() => {
				Directory.Delete(path, true);
			})) {
				return false;
			}
		}
		// This runs even when the folder did not exist, so create=true always leaves an empty
		// folder.
		if (create) {
			Directory.CreateDirectory(path);
		}
		return true;
	}

	/// <summary>
	/// Удаляет файл
	/// </summary>
	/// <returns>true - если очистка прошла успешно, false - если отменили операцию</returns>
	public static bool DeleteFile(string path) {
		if (File.Exists(path)) {
			if (!RetryOperation(() => {
				File.Delete(path);
			})) {
				return false;
			}
		}
		return true;
	}
	
	#endregion
	
	#region === GUI ===
	/// <summary>
	/// Выполняет действие action в главном потоке
	/// </summary>
	public static void Invoke(Control ctrl, Action action) {
		// Control.Invoke is synchronous: the worker thread waits until the UI thread has run the
		// action.
		if (ctrl.InvokeRequired) {
			ctrl.Invoke(action);
		} else {
			action();
			// Only the window's own thread pumps its messages: Mono's message loop is not safe for several threads at once.
			Application.DoEvents();
		}
	}
	
	/// <summary>
	/// Создаёт фоновый поток с указанным именем (поток не запускается)
	/// </summary>
	public static Thread CreateThread(string name, ThreadStart start) {
		Thread th = new Thread(start);
		// A background thread does not keep the process alive once the main window closes.
		th.IsBackground = true;
		if (name != null) {
			th.Name = name;
		}
		return th;
	}

	/// <summary>
	/// Выполняет действие action с повторными попытками при его неудаче, возвращает true - когда все прошло успешно, при отмене выбрасывает исключение
	/// </summary>
	public static bool RetryOperation(Action action) {
		// There is no attempt limit. Each failure shows a modal dialog that blocks the calling
		// thread, and Cancel is reported only by the exception below.
		while (true) {
			try {
				action();
			} catch (Exception ex) {
				if (MessageBox.Show(ex.Message, "", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.Retry) {
					continue;
				}
				throw new Exception("Операция отменена пользователем");
			}
			break;
		}
		return true;
	}

	#endregion

	#region === Контрольные суммы ===
	
	/// <summary>
	/// Возвращает размер файла
	/// </summary>
	public static long GetFileSize(string filePath) {
		return new FileInfo(filePath).Length;
	}

	/// <summary>
	/// Возвращает контрольную сумму по указанному полному пути filePath
	/// </summary>
	public static byte[] GetFileHash(string filePath) {
		// MD5 over the whole file gives 16 bytes.
		var fs = File.OpenRead(filePath);
		MD5 md5 = MD5.Create();
		md5.ComputeHash(fs);
		byte[] res = md5.Hash;
		fs.Dispose();
		md5.Clear();
		return res;
	}
	
	/// <summary>
	/// Конвертирует Hash в строку
	/// </summary>
	public static string ConvertHashToString(byte[] hash) {
		System.Text.StringBuilder res = new System.Text.StringBuilder();
		// "X2" gives two uppercase hex digits per byte, so an MD5 becomes 32 characters. Callers
		// compare it case-insensitively.
		for (int I = 0; I < hash.Length; I++) {
			res.Append(hash[I].ToString("X2"));
		}
		return res.ToString();
	}

	#endregion
}
