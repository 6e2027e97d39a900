/*
 * Starts the desktop application. If the working database file is missing, it is created by
 * copying a blank template. Then settings are loaded, file logging is set up, an assembly resolver
 * is registered and the main form is run. Any exception raised during startup or while the form
 * runs is appended to a local text file and the log, and the user may then launch a feedback
 * program.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FenveVik.AppSettings;
using System.Reflection;
using FenveVik.Logging;
using System.IO;
using ObmeVio.DBModel.Repository;

namespace ObmeVio
{
    static class Program
    {
        /// <summary>
        /// Maps a short assembly name to the folder holding its DLL; it is filled in Main and read
        /// by MyResolveEventHandler.
        /// </summary>
        static Dictionary<string, string> referencePath;
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                referencePath = new Dictionary<string, string>();

                // The template is copied only when the target is absent, so an existing database
                // is never overwritten.
                if (!File.Exists(Path.Combine(FbDBInfo.DefaultPath, FbDBInfo.DefaultFileName)))
                {
                    string directoryName = Path.GetDirectoryName(Path.Combine(FbDBInfo.DefaultPath, FbDBInfo.DefaultFileName));

                    if (!Directory.Exists(directoryName))
                    {
                        Directory.CreateDirectory(directoryName);
                    }

                    // The source path is relative, so it resolves against the current working
                    // directory.
                    File.Copy(@"Fb\Db\JKH_Clear.FDB", Path.Combine(FbDBInfo.DefaultPath, FbDBInfo.DefaultFileName));
                }

                AppSetting.LoadSetting();
                AppContextHelper.AppVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                // AddLogDest returns the destination it was given, which is cast back to
                // FileLogger so old log files can be pruned.
                var fileLogger = (FileLogger)AppContextHelper.Context.LogSystem.AddLogDest(new FileLogger(AppSetting.PathSetting.LogPath, LogLevel.All, "sys", ""));
                AppContextHelper.Context.LogSystem.Log("Версия программы: " + AppContextHelper.AppVersion, LogLevel.All, "", true);
                fileLogger.ClearDirOldFiles(6);

                referencePath.Add("WebDriver", "Selenium");
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Registered before Application.Run so that assemblies requested while the form
                // loads go through the referencePath map.
                AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(MyResolveEventHandler);
            
            
                Application.Run(new MainForm());
            }
            catch (Exception e)
            {
                try
                {
                    // Failure to write this file is swallowed, so the log entry and the prompt
                    // below still run.
                    using (StreamWriter streamWriter = new StreamWriter("errrr.txt", true))
                    {
                        streamWriter.WriteLine(e.Message);
                        streamWriter.WriteLine(e.StackTrace);
                    }
                }
                catch { };

                AppContextHelper.Context.LogSystem.Log(e.Message + Environment.NewLine + e.StackTrace, LogLevel.All, "sys", true);
                if (MessageBox.Show("Во время работы с программой произошла ошибка." + "\r\n" + "Отправить сведения об ошибке в службу поддержки?", "Ошибка работы с программой", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                {
                   System.Diagnostics.Process.Start("Обратная связь.exe");
                }
                
            }
        }

        /// <summary>
        /// For "WebDriver, Version=..., ..." dllName1 becomes "WebDriver", and
        /// Selenium\WebDriver.dll is loaded; names not in the map return null, so the runtime's
        /// usual load failure follows.
        /// </summary>
        private static Assembly MyResolveEventHandler(object sender, ResolveEventArgs args1)
        {
            string name = string.Empty;
            try
            {
                name = args1.Name;

                // This bare name has no comma, so it is given a full display name before Substring
                // cuts at the first comma.
                if (name == "ObmeVio.XmlSerializers")
                {
                    name = "ObmeVio.XmlSerializers, Version=1.0.8.5, Culture=neutral, PublicKeyToken=null";
                }

                // A name without a comma makes IndexOf return -1, so Substring throws and the
                // catch below records it.
                string dllName1 = name.Substring(0, name.IndexOf(","));
                Assembly assemblySample = System.Reflection.Assembly.GetExecutingAssembly();

                if (referencePath.ContainsKey(dllName1))
                {
                    return Assembly.LoadFrom(referencePath[dllName1] + "\\" + dllName1 + ".dll");
                }

                // If the dll was not found.
                
            }
            catch (Exception e)
            {
                // Numbered lines keep the requested name and the adjusted name apart in the error
                // file.
                using (StreamWriter streamWriter = new StreamWriter("errrr.txt", true))
                {
                    streamWriter.WriteLine("1. " + e.Message);
                    streamWriter.WriteLine("2. " + e.StackTrace);
                    streamWriter.WriteLine("3. " + args1.Name);
                    streamWriter.WriteLine("4. " + name);
                }
            }

            return null;
        }

       
    }
}
