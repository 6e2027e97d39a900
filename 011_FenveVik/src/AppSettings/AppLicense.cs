/*
 * Holds the license mode flags and the button permissions derived from them. In DEMO or PROMO mode
 * it limits work to INN and FIAS pairs stored in application settings. CreateAppLicense copies
 * another instance and then recomputes the button flags through UpdateAppLicense. IsDemoFias first
 * calls SaveDemoFias, which records the first pair or resets the stored lists outside those modes.
 * It then checks the colon-joined lists kept in Properties.Settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenveVik.AppSettings
{
    public class AppLicense
    {
        public string ActualMode { get; set; }
        public bool IsUserMode { get; set; }
        public bool IsPromoMode { get; set; }
        public bool IsDemoMode { get; set; }
        public bool IsAdminMode { get; set; }
        public bool IsEmptyMode { get; set; }
        public bool IsButtonDownload { get; set; }
        public bool IsButtonUnload { get; set; }
        public bool IsButtonLicenseManager { get; set; }
        public bool IsButtonActs { get; set; }
        public bool IsDownloadOneS83 { get; set; }
        public bool IsDownloadOneS77 { get; set; }

        /// <summary>
        /// Every flag is copied first, but UpdateAppLicense then overwrites the download, unload
        /// and license manager flags, so their copied values have no effect.
        /// </summary>
        public void CreateAppLicense(AppLicense appLicense)
        {
            IsUserMode = appLicense.IsUserMode;
            ActualMode = appLicense.ActualMode;
            IsAdminMode = appLicense.IsAdminMode;
            IsDemoMode = appLicense.IsDemoMode;
            IsPromoMode = appLicense.IsPromoMode;
            IsEmptyMode = appLicense.IsEmptyMode;
            IsButtonDownload = appLicense.IsButtonDownload;
            IsButtonUnload = appLicense.IsButtonUnload;
            IsButtonLicenseManager = appLicense.IsButtonLicenseManager;
            IsButtonActs = appLicense.IsButtonActs;
            IsDownloadOneS83 = appLicense.IsDownloadOneS83;
            IsDownloadOneS77 = appLicense.IsDownloadOneS77;

            UpdateAppLicense();
        }

        public void UpdateAppLicense()
        {
            // These come from the mode flags alone: PROMO, for example, keeps download on but
            // turns off unload and the license manager.
            IsButtonDownload = !IsEmptyMode;
            IsButtonUnload = !IsPromoMode && !IsEmptyMode;
            IsButtonLicenseManager = !IsPromoMode && !IsEmptyMode;

            // These flags can only gain rights: admin mode switches them on, and a flag that is
            // already set stays set when admin mode is off.
            IsButtonActs = IsButtonActs || IsAdminMode;
            IsDownloadOneS83 = IsDownloadOneS83 || IsAdminMode;
            IsDownloadOneS77 = IsDownloadOneS77 || IsAdminMode;
        }

        /// <summary>
        /// Returns true outside DEMO and PROMO. In those modes an INN not yet stored is appended
        /// with its FIAS and allowed, while a known INN is allowed only with a FIAS paired with it.
        /// </summary>
        public bool IsDemoFias(string inn, string fias)
        {
            if (this.ActualMode == "DEMO" || this.ActualMode == "PROMO")
            {
                SaveDemoFias(inn, fias);
                var demoFias = Properties.Settings.Default.DemoFias;
                var demoInn = Properties.Settings.Default.DemoInn;

                var lstDemoFias = demoFias.Split(':').ToList();
                var lstDemoInn = demoInn.Split(':').ToList();

                // Matching INNs are counted only to choose between checking existing pairs and
                // appending a new one. The two lists are read in step, index by index.
                List<string> lstDemoInn2 = lstDemoInn.Where(w => w == inn).ToList();
                if (lstDemoInn2.Count > 0)
                {
                    // With DemoInn "111:222" and DemoFias "a:b", INN 222 passes with FIAS b, found
                    // at index 1, and fails with FIAS c.
                    for (int i = 0; i < lstDemoInn.Count; i++)
                    {
                        if (lstDemoFias[i] == fias && lstDemoInn[i] == inn) { return true; }
                    }
                    return false;
                }
                else
                {
                    // newValue forces the append even though the settings no longer hold "new", so
                    // later calls with this INN find this pair.
                    SaveDemoFias(inn, fias, true);
                    return true;
                }
            }
            else
            {
                SaveDemoFias(inn, fias);
                return true;
            }
        }

        /// <summary>
        /// In DEMO or PROMO mode the pair is appended only when both settings still hold "new" or
        /// newValue is set. Any other mode resets both settings to "new", so the stored pairs start
        /// over.
        /// </summary>
        public void SaveDemoFias(string inn, string fias, bool newValue = false)
        {
            ///Если не ДЕМО или ПРОМО. то сброс значений
            if (this.ActualMode == "DEMO" || this.ActualMode == "PROMO")
            {
                var demoFias = Properties.Settings.Default.DemoFias;
                var demoInn = Properties.Settings.Default.DemoInn;
                if (demoFias == "new" && demoInn == "new" || newValue)
                {
                    // The first pair replaces the "new" marker and later pairs are joined with a
                    // colon, so each call extends both lists by one entry.
                    if (demoFias == "new") { Properties.Settings.Default.DemoFias = fias; } else { Properties.Settings.Default.DemoFias = demoFias + ":" + fias; }
                    Properties.Settings.Default.Save();
                    if (demoInn == "new") { Properties.Settings.Default.DemoInn = inn; } else { Properties.Settings.Default.DemoInn = demoInn + ":" + inn; }
                    Properties.Settings.Default.Save();
                }
            }
            else
            {
                Properties.Settings.Default.DemoFias = "new";
                Properties.Settings.Default.Save();
                Properties.Settings.Default.DemoInn = "new";
                Properties.Settings.Default.Save();
            }
        }
    }
}
