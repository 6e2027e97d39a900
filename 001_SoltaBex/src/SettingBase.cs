using System.ComponentModel;

namespace SoltaBex
{
    /// <summary>
    /// Base of the settings kept in FeedBackSetting.json: the servers a request goes to and the disk's
    /// token. They are hidden from the grid; the file can point them elsewhere (e.g. local stand-ins).
    /// </summary>
    public abstract class SettingBase
    {
        [Browsable(false)]
        public string WebDavUrl { get; set; } = "https://webdav.yandex.ru";

        [Browsable(false)]
        public string WebDavToken { get; set; } = "YOUR_OAUTH_TOKEN";

        [Browsable(false)]
        public string SmtpHost { get; set; } = "smtp.yandex.ru";

        [Browsable(false)]
        public int SmtpPort { get; set; } = 587;

        [Browsable(false)]
        public bool SmtpSsl { get; set; } = true;
    }
}
