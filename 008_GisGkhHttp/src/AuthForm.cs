using System;
using System.Net;
using System.Windows.Forms;

namespace GisGkhHttp
{
    /// <summary>
    /// Login window: the portal's login page in a browser. When a page carrying the SAML answer
    /// is reached the window closes with OK, its text stays in DocumentText and the browser's
    /// cookies are put into Cookies.
    /// </summary>
    public class AuthForm : Form
    {
        private readonly WebBrowser browser;

        public AuthForm()
        {
            Text = "Вход в ГИС ЖКХ";
            Width = 1000;
            Height = 750;
            StartPosition = FormStartPosition.CenterParent;
            browser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
            browser.DocumentCompleted += Browser_DocumentCompleted;
            Controls.Add(browser);
            Load += (s, e) => browser.Navigate(StartUri);
        }

        public string StartUri { get; set; } = "https://dom.gosuslugi.ru/sp-web/sp/login";

        public CookieContainer Cookies { get; set; }

        public string DocumentText { get; private set; }

        private void Browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            string text = browser.DocumentText;
            if (text == null || !text.Contains("SAMLResponse")) return;
            DocumentText = text;
            if (Cookies != null && browser.Document?.Cookie != null)
            {
                foreach (string pair in browser.Document.Cookie.Split(';'))
                {
                    int eq = pair.IndexOf('=');
                    if (eq > 0) Cookies.Add(new Cookie(pair.Substring(0, eq).Trim(), pair.Substring(eq + 1).Trim(), "/", e.Url.Host));
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
