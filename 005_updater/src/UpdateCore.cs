/*
 * Shared paths and helpers for installing an update. It holds relative folder and file names,
 * wrappers that run an external 7z executable to pack or unpack archives, file and folder
 * operations, and small helpers for waiting on the network, running code on a control's UI thread,
 * creating threads and hashing files. Every path is relative, so it resolves against the process's
 * current directory. ReplaceFile, ClearDirectory and DeleteFile all route failures through
 * RetryOperation. That means they block on a Retry/Cancel dialog until the operation succeeds, or
 * until the user cancels, which turns into an exception.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;

internal static class UpdateCore
{
    public static readonly String path_updateFolder = "update" + Path.DirectorySeparatorChar;
    public const String path_updateTempFolder = "updatetemp" + @"\";
    public const String name_update = "updatefile.upd";
    public const String name_downloadingUpdate = "update.upd.download";
    public static readonly String path_unpackUpdateFolder = path_updateFolder + @"unpack" + Path.DirectorySeparatorChar;
    /// <summary>
    /// This path is relative to the current directory, and both archive methods check that it
    /// exists before starting a process.
    /// </summary>
    public const String path_archiver = "data\\7z.exe";
    public const String path_updaterProgram = "updater.exe";


    #region Сеть

    /// <summary>
    /// Polls every 1.5 seconds with no timeout, so the calling thread blocks until
    /// GetIsNetworkAvailable reports some network interface as up; that does not prove a remote
    /// host is reachable.
    /// </summary>
    public static void WaitInternetConnection()
    {
        while (!System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
        {
            Thread.Sleep(1500);
        }
    }

    #endregion


    #region Последовательности

    /// <summary>
    /// Заархивировать файлы
    /// </summary>
    /// <param name="fileNames"> Файлы для архивации </param>
    /// <param name="archivePath"> Архив </param>
    public static void AddToArchive(String fileNames, String archivePath)
    {
        var executableFilePath = path_archiver;

        try
        {
            if (!File.Exists(executableFilePath))
            {
                throw new Exception("Архиватор 7z по пути \"" + executableFilePath + "\" не найден");
            }

            var psi = new ProcessStartInfo();
            psi.FileName = executableFilePath;
            // The placeholders are swapped on purpose: {1} is the archive and {0} the files to
            // add, matching 7z's "a <archive> <files>" order. The switches select LZMA with a 64
            // MB dictionary, maximum compression and two threads.
            psi.Arguments = String.Format(
                "a \"{1}\" -m0=LZMA:d=64m:fb=64 -mx=9 -mmt=2 \"{0}\"",
                fileNames,
                archivePath);
            psi.WindowStyle = ProcessWindowStyle.Hidden;

            var exitCode = 0;
            using (var proc = Process.Start(psi))
            {
                proc.WaitForExit();
                exitCode = proc.ExitCode;
            }

            // 7z exit code 0 means success and 1 means warnings only; both are accepted. Any other
            // code makes the same command run a second time, and only that second run's code is
            // mapped to an error message.
            if (exitCode != 0 && exitCode != 1)
            {
                using (var proc = Process.Start(psi))
                {
                    // The process has already started, so this only delays the wait by one second.
                    Thread.Sleep(1000);
                    proc.WaitForExit();

                    switch (proc.ExitCode)
                    {
                        case 0:
                            return;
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
                            throw new Exception("Архиватор 7z вернул недокументированный код ошибки: " + proc.ExitCode);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Only the message is carried over, prefixed with the method name; the inner exception
            // and its stack trace are not attached.
            throw new Exception("SevenZip.AddToArchive: " + ex.Message);
        }
    }

    /// <summary>
    /// Разархивировать архив
    /// </summary>
    /// <param name="archivePath"> Путь архива </param>
    public static void ExtractFromArchive(String archivePath, String outputFolder)
    {
        // The output folder is created if it is missing. The "x" command extracts with full paths,
        // -y answers yes to overwrite prompts, and -o takes the folder with no space. Failures
        // follow the same run-twice exit-code handling as AddToArchive.
        var executableFilePath = path_archiver;

        try
        {
            if (!File.Exists(executableFilePath))
            {
                throw new Exception("Архиватор 7z по пути \"" + executableFilePath + "\" не найден");
            }
            if (!File.Exists(archivePath))
            {
                throw new Exception("Файл архива \"" + archivePath + "\" не найден");
            }
            if (!Directory.Exists(outputFolder))
            {
                Directory.CreateDirectory(outputFolder);
            }

            var psi = new ProcessStartInfo();
            psi.FileName = executableFilePath;
            psi.Arguments = String.Format(
                " x -y \"{0}\" -o\"{1}\"",
                archivePath,
                outputFolder);
            psi.WindowStyle = ProcessWindowStyle.Hidden;

            var exitCode = 0;
            using (var proc = Process.Start(psi))
            {
                proc.WaitForExit();
                exitCode = proc.ExitCode;
            }

            if (exitCode != 0 && exitCode != 1)
            {
                using (var proc = Process.Start(psi))
                {
                    Thread.Sleep(1000);
                    proc.WaitForExit();

                    switch (proc.ExitCode)
                    {
                        case 0:
                            return;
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
                            throw new Exception("Архиватор 7z вернул недокументированный код ошибки: " + proc.ExitCode);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            throw new Exception("SevenZip.ExtractFromArchive: " + ex.Message);
        }
    }

    #endregion


    public static Boolean ReplaceFile(String sourceFilePath, String destFilePath, Boolean move = false)
    {
        // GetDirectoryName returns an empty string for a bare file name such as "a.dll", so the
        // Length check skips creating a folder in that case.
        var dstDir = System.IO.Path.GetDirectoryName(destFilePath);
        if (dstDir.Length > 0 && !System.IO.Directory.Exists(dstDir))
        {
            System.IO.Directory.CreateDirectory(dstDir);
        }

        // File.Delete does not throw when the file is missing, so deleting first lets the
        // following Copy or Move, which do not overwrite, succeed whether or not the destination
        // existed.
        var result = RetryOperation(() => { System.IO.File.Delete(destFilePath); });
        if (!result)
        {
            return false;
        }

        result = move
            ? RetryOperation(() => { System.IO.File.Move(sourceFilePath, destFilePath); })
            : RetryOperation(() => { System.IO.File.Copy(sourceFilePath, destFilePath); });
        if (!result)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Each file is deleted on its own, with its own retry dialog, so a locked file is reported by
    /// name. The now file-less tree is then removed recursively. When create is true, an empty
    /// folder is left in place, even if the folder did not exist before.
    /// </summary>
    public static Boolean ClearDirectory(String path, Boolean create)
    {
        if (Directory.Exists(path))
        {
            var files = Directory.GetFiles(path, "*", SearchOption.AllDirectories);
            foreach (var filePath in files)
            {
                var result = RetryOperation(() =>
                {
                    File.Delete(filePath);
                });
                if (!result)
                {
                    return false;
                }
            }

            var result2 = RetryOperation(() => { Directory.Delete(path, true); });
            if (!result2)
            {
                return false;
            }
        }

        if (create)
        {
            Directory.CreateDirectory(path);
        }

        return true;
    }

    /// <summary>
    /// A missing file counts as success, without a dialog.
    /// </summary>
    public static Boolean DeleteFile(String path)
    {
        if (!File.Exists(path))
            return true;

        return RetryOperation(() => { File.Delete(path); });
    }




    /// <summary>
    /// When called off the control's thread, Control.Invoke runs the action synchronously on the UI
    /// thread; otherwise the action runs directly. Application.DoEvents is called afterwards in
    /// both cases.
    /// </summary>
    public static void Invoke(Control ctrl, Action action)
    {
        if (ctrl.InvokeRequired)
        {
            ctrl.Invoke(action);
        }
        else
        {
            action();
        }

        Application.DoEvents();
    }

    /// <summary>
    /// Threads start as background threads so they do not keep the process alive; callers can
    /// override this, as FormMain does.
    /// </summary>
    public static Thread CreateThread(String name, ThreadStart start)
    {
        var thread = new Thread(start);
        thread.IsBackground = true;
        if (name != null)
            thread.Name = name;

        return thread;
    }


    /// <summary>
    /// Loops until the action completes without throwing, so the result is true whenever the method
    /// returns. On each exception the message is shown on the calling thread; Retry runs the action
    /// again, and Cancel throws a new exception whose text does not contain the original message.
    /// </summary>
    public static Boolean RetryOperation(Action action)
    {
        while (true)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                var dialResult = MessageBox.Show(
                    ex.Message,
                    "",
                    MessageBoxButtons.RetryCancel,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
                if (dialResult == DialogResult.Retry)
                    continue;

                throw new Exception("Операция отменена пользователем");
            }
            break;
        }

        return true;
    }




    /// <summary>
    /// FileInfo.Length throws FileNotFoundException when the file does not exist.
    /// </summary>
    public static Int64 GetFileSize(String filePath)
    {
        var fi = new System.IO.FileInfo(filePath);
        return fi.Length;
    }

    /// <summary>
    /// Reads the whole file through MD5, producing 16 bytes, then closes the stream and clears the
    /// hasher.
    /// </summary>
    public static Byte[] GetFileHash(String filePath)
    {
        var file = File.OpenRead(filePath);
        var md5 = MD5.Create();
        md5.ComputeHash(file);
        var retValue = md5.Hash;
        file.Dispose();
        md5.Clear();

        return retValue;
    }

    /// <summary>
    /// Two uppercase hex digits per byte, so a 16-byte MD5 gives 32 characters; for example, byte
    /// 0x0A becomes "0A".
    /// </summary>
    public static String ConvertHashToString(Byte[] hash)
    {
        var sb = new System.Text.StringBuilder();
        for (var i = 0; i < hash.Length; ++i)
        {
            sb.Append(hash[i].ToString("X2"));
        }

        return sb.ToString();
    }
}
