/*
 * Keeps the current PathSetting in a static property and saves it as JSON in the settings file
 * named by the application context. That file name is relative to the working directory.
 * LoadSetting first builds a default PathSetting, which creates its folders even when the file
 * exists. It writes that default only if the file is missing, then reads the file back.
 */
using Newtonsoft.Json;
using System.IO;

namespace FenveVik.AppSettings
{
    public static class AppSetting
    {
        public static PathSetting PathSetting { get; set; }

        
        public static void LoadSetting()
        {
            var setting = new PathSetting();
            if (!File.Exists(AppContextHelper.Context._nameSettingApp))
            {
                SaveSetting(setting);
            }

            using (var fs = new FileStream(AppContextHelper.Context._nameSettingApp, FileMode.Open))
            {
                var sr = new StreamReader(fs);
                var text = sr.ReadToEnd();
                sr.Close();

                PathSetting = JsonConvert.DeserializeObject<PathSetting>(text);
            }
        }


        public static void SaveSetting(PathSetting setting)
        {
            if (setting == null) { return; }

            PathSetting = setting;
            var text = JsonConvert.SerializeObject(setting);
            using (var fs = new FileStream(AppContextHelper.Context._nameSettingApp, FileMode.Create))
            {
                var sw = new StreamWriter(fs);
                sw.Write(text);
                sw.Close();
            }
        }

        /// <summary>
        /// Combines the parts, creates the folder if it is absent and returns the path, so every
        /// path built through here exists on disk.
        /// </summary>
        public static string Definition(params string[] paths)
        {
            var path = Path.Combine(paths);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            return path;
        }
    }


}
