using System.ComponentModel;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace GkhImport.FormSetting
{
    /// <summary>
    /// Base of the Setting_X classes shown in the import screen's property grid.
    /// </summary>
    public abstract class ImportSettingBase
    {
        /// <summary>
        /// The source these settings belong to; it selects the Form_X (ImportBase.GetFormType).
        /// </summary>
        [Browsable(false)]
        [JsonIgnore]
        public abstract ImportType ImportType { get; }

        /// <summary>
        /// Kept with the settings for forms that read it; not shown in the grid.
        /// </summary>
        [Browsable(false)]
        public virtual bool GED { get; set; }

        /// <summary>
        /// Text that names the task in lists; the source's description by default.
        /// </summary>
        public virtual string GetDescription()
        {
            return ImportTypeExtensions.GetDescription(ImportType);
        }
    }

    /// <summary>
    /// Older name of the settings base, kept for the settings classes that derive from it.
    /// </summary>
    public abstract class ImportSettingsBase : ImportSettingBase
    {
    }

    /// <summary>
    /// Base of the export settings: where the export writes and where it keeps backups.
    /// </summary>
    public abstract class ExportSettingsBase
    {
        [DisplayName("Папка выгрузки")]
        public virtual string OutPath { get; set; }

        [DisplayName("Папка резервных копий")]
        public virtual string BackupPath { get; set; }
    }

    /// <summary>
    /// The Description text of an ImportType member (the label the user picks a source by).
    /// </summary>
    public static class ImportTypeExtensions
    {
        public static string GetDescription(this ImportType importType)
        {
            var field = typeof(ImportType).GetField(importType.ToString());
            var attribute = field == null ? null : (DescriptionAttribute)System.Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute != null ? attribute.Description : importType.ToString();
        }
    }
}
