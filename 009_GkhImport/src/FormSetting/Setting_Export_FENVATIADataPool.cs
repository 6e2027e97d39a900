/*
 * Export-side settings for the same service. The base backup and output paths are hidden, and the
 * key paths, pass phrase and URL are plain strings with a null default.
 */
using FenveVik.Helpers;
using System.ComponentModel;
using System.Xml.Serialization;


namespace GkhImport.FormSetting
{
    public class Setting_Export_FENVATIADataPool : ExportSettingsBase
    {
        public Setting_Export_FENVATIADataPool()
        {
        }


        /// <summary>
        /// Overridden only to add XmlIgnore and Browsable(false), so the value is neither
        /// serialized nor shown in the grid; get and set go straight to the base.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public override string BackupPath
        {
            get
            {
                return base.BackupPath;
            }

            set
            {
                base.BackupPath = value;
            }
        }

        /// <summary>
        /// Hidden and left unserialized in the same way as BackupPath.
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public override string OutPath
        {
            get
            {
                return base.OutPath;
            }

            set
            {
                base.OutPath = value;
            }
        }

        /// <summary>
        /// FileNameEditor lets the property grid pick the key file through a file dialog.
        /// </summary>
        [Description("Если не указано, то будет использован ключ из настроек импорта")]
        [DefaultValue(null)]
        [DisplayName("Путь к открытому ключу сервера")]
        [Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string PublicKeyPath { get; set; }

        [Description("Если не указано, то будет использован ключ из настроек импорта")]
        [DefaultValue(null)]
        [DisplayName("Путь к закрытому ключу клиента")]
        [Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string PrivateKeyPath { get; set; }

        [Description("Если не указано, то будет использован ключ из настроек импорта")]
        [DefaultValue(null)]
        [DisplayName("Пароль к закрытому ключу клиента")]
        [Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string PrivetKeyPassPhrase { get; set; }

        [Description("Если не указано, то будет использован ключ из настроек импорта")]
        [DefaultValue(null)]
        [DisplayName("Путь к открытому ключу клиента")]
        [Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ClientPublicKeyPath { get; set; }

        /// <summary>
        /// No editor is attached, so the URL is typed as plain text.
        /// </summary>
        [Description("Если не указано, то будет использован путь из настроек импорта")]
        [DefaultValue(null)]
        [DisplayName("URL сервера")]
        public string Url { get; set; }

    }
}
