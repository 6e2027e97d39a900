/*
 * Keeps one settings object for the whole application. LoadSetting reads it from JSON, and either
 * SaveSetting overload rewrites the whole file. LoadSetting must run first: the save overloads go
 * through FeedBackSetting, which is null while SettingBase is unset or holds another type.
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace SoltaBex
{
    /// <summary>
    /// Static holder of the settings read from and written to GlobalApp.FileSetting.
    /// </summary>
    public static class SettingApp
    {
        public static SettingBase SettingBase { get; set; }

        public static FeedBackSetting FeedBackSetting => SettingBase as FeedBackSetting;

        /// <summary>
        /// A missing file gives the default settings.
        /// </summary>
        public static void LoadSetting()
        {
            // Deserializes straight to FeedBackSetting, the concrete type that the save overloads
            // cast to.
            SettingBase = File.Exists(GlobalApp.FileSetting)
                ? JsonConvert.DeserializeObject<FeedBackSetting>(File.ReadAllText(GlobalApp.FileSetting))
                : new FeedBackSetting();
        }

        public static void SaveSetting(string text, object type)
        {
            FeedBackSetting.TextЕreatment = text;
            // type must be a boxed ComboBoxType; a null value throws on this unboxing cast.
            FeedBackSetting.TypeЕreatment = (ComboBoxType)type;
            SaveSetting();
        }

        public static void SaveSetting(List<FileItem> files)
        {
            FeedBackSetting.PersonalFiles = files;
            SaveSetting();
        }

        /// <summary>
        /// Serializes the whole current SettingBase, indented, and overwrites the file. Both public
        /// overloads end here, so each one saves every field, not just the ones it sets.
        /// </summary>
        private static void SaveSetting() =>
            File.WriteAllText(GlobalApp.FileSetting, JsonConvert.SerializeObject(SettingBase, Formatting.Indented));
    }
}
