/*
 * Reads license certificates stored as rows in the license table, extracts the organization
 * attributes packed into each certificate's Subject Alternative Name, and answers license
 * questions from them. Most checks run the same path: GetLicenseDBRows loads every row,
 * GetCertificateFromDB rebuilds an X509Certificate2 from the stored bytes and password, and
 * GetLicenseINN reads the INN attribute. Three constant INN values mark admin, demo and promo
 * licenses and pass INN checks regardless of the INN being checked. Online verification signs an
 * XML request with the chosen certificate and sends it to the remote license service.
 * UpdateLicense gathers the local results into an AppLicense and stores it in AppContextHelper.
 */
namespace ObmeVio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Collections;
    using System.Security;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Text;
    using DBModel;
    using DBModel.Repository;
    using Excel;
    using FenveVik.AppSettings;
    using License;
    using RemoteContract;

    /// <summary>
    /// Вспомогательный класс для разбора лицензий
    /// </summary> 
    internal class LicenseHelper
    {
        /// <summary>
        /// Special certificate INNs that mark admin, demo and promo licenses; the checks below
        /// compare certificate INNs against these constants rather than against real organization
        /// INNs.
        /// </summary>
        private const string AdminLicense = "0123456789";
        private const string DemoLicense = "9999999999";
        private const string PromoLicense = "7777777777";

        /// <summary>
        /// Shared static state: CheckINN reads it to reject promo certificates in the Check action,
        /// and VerifyLicense sends it to the service inside UserInfo.
        /// </summary>
        public static ActionStatus ActionStatus { get; set; }

        /// <summary>
        /// Проверка, соответствует ли переданный ИНН,
        /// хранящемуся в локальной лицензии
        /// </summary>
        /// <param name="INN">Проверяемый ИНН</param>
        /// <returns>True - ИНН из справочника и ИНН из переданного ИНН совпали, False - нет</returns>
        public static bool CorrectINN(string INN)
        {
            string[] innList = GetLicenseINNList();

            // Any special license in the table makes every INN acceptable; otherwise the INN must
            // match one of the stored certificates.
            return innList.Contains(AdminLicense) || innList.Contains(DemoLicense) 
                || innList.Contains(PromoLicense) || innList.Contains(INN);
        }

        /// <summary>
        /// Проверка, соответствует ли переданный ИНН администраторской лицензии
        /// </summary>
        /// <param name="INN">Проверяемый ИНН</param>
        /// <returns>True - ИНН из справочника и ИНН из переданного ИНН совпали, False - нет</returns>
        public static bool CorrectFvINN(string INN)
        {
            string[] innList = GetLicenseINNList();

            // Narrower than CorrectINN: only the admin license widens the check, while demo and
            // promo certificates don't.
            return innList.Contains(AdminLicense) || innList.Contains(INN);
        }

        public static X509Certificate2 GetCertificateFromDB()
        {
            // Uses only the first license row, even when several licenses are stored.
            return GetCertificateFromDB(GetLicenseDBRow());
        }

        /// <summary>
        /// Получить сертификат из БД
        /// </summary>
        /// <returns>Сертификат</returns>
        public static X509Certificate2 GetCertificateFromDB(object licenseDBRow)
        {
            var licenseDBRecord = licenseDBRow;

            var certificateFileData = DBRepository.GetValue<byte[]>(licenseDBRecord, "LICENSE_CERTFILE");
            var certificatePassword = DBRepository.GetValue<string>(licenseDBRecord, "LICENSE_CERTPASS");

            // A row with no certificate bytes, such as the blank record GetLicenseDBRows creates
            // for an empty table, yields null rather than an exception.
            if (certificateFileData == null)
            {
                return null;
            }

            X509Certificate2 cert = null;

            // Any failure while opening the data with the stored password is replaced by
            // InvalidDataException ("license file damaged"), so the original exception doesn't
            // reach callers.
            try
            {
                cert = new X509Certificate2(certificateFileData, certificatePassword);
            }
            catch
            {
                throw new System.IO.InvalidDataException("Файл лицензии поврежден");
            }

            return cert;
        }

        /// <summary>
        /// Получить ИНН организации из локального хранилища
        /// </summary>
        /// <returns>ИНН</returns>
        public static string GetLicenseINN()
        {
            var cert = GetCertificateFromDB(GetLicenseDBRow());

            // Файл лицензии может не существовать
            if (cert == null)
            {
                // A missing certificate becomes FileNotFoundException here, while the overload
                // taking a certificate returns an empty string for null.
                throw new System.IO.FileNotFoundException("В базе не найден файл лицензии");
            }

            return GetLicenseINN(cert);
        }

        public static string[] GetLicenseINNList()
        {
            return GetLicenseINNList(false);
        }

        /// <summary>
        /// Проверка ИНН лицензий
        /// </summary> 
        /// <param name="ignoreAdminLicense">Нужно ли игнорировать адмнистраторскую лицензию при проверке ИНН</param>
        public static string[] GetLicenseINNList(bool ignoreAdminLicense)
        {
            // Every row is loaded and its certificate parsed on each call; rows without a
            // certificate contribute an empty string, because GetLicenseINN returns string.Empty
            // for null.
            IEnumerable<string> innList = GetLicenseDBRows().
                Select(r => GetCertificateFromDB(r)).
                Select(c => GetLicenseINN(c));

            // Despite the parameter name, all three special INNs are filtered out, not only the
            // admin one.
            if (ignoreAdminLicense)
            {
                innList = innList.Where(s => s != AdminLicense);
                innList = innList.Where(s => s != DemoLicense);
                innList = innList.Where(s => s != PromoLicense);
            }

            return innList.ToArray();
        }

        private static bool IsSymbol(char value)
        {
            // Character filter for GetOrganizationAttributes: keeps letters, digits, punctuation,
            // symbols and the space, and drops control and other characters left after decoding
            // raw extension bytes as text.
            return Char.IsLetterOrDigit(value) || Char.IsPunctuation(value) || Char.IsSymbol(value) || value == ' ';
        }

        /// <summary>
        /// Получить ИНН из сертификата
        /// </summary> 
        /// <param name="cert">Сертификат</param>
        /// <returns>ИНН</returns>
        public static string GetLicenseINN(X509Certificate2 cert)
        {
            if (cert != null)
            {
                // The "INN" key must be present in the parsed attributes, or the dictionary
                // indexer throws KeyNotFoundException.
                return GetOrganizationAttributes(cert)["INN"];
            }
            return string.Empty;
        }

        /// <summary>
        /// Получить наименование организации, к которой привязана лицензия 
        /// </summary> 
        /// <param name="cert">Сертификат</param>
        /// <returns>Наименование организации</returns>
        public static string GetLicenseFirmName(X509Certificate2 cert)
        {
            if (cert != null)
            {
                // Reads the "RN" attribute, with the same requirement that the key be present.
                return GetOrganizationAttributes(cert)["RN"];
            }
            return string.Empty;
        }

        /// <summary>
        /// Получить дату окончания срока действия лицензии 
        /// </summary> 
        /// <param name="cert">Сертификат</param>
        /// <returns>Дата окончания срока действия лицензии</returns>
        public static string GetLicenseExpirationDate(X509Certificate2 cert)
        {
            if (cert != null)
            {
                return cert.GetExpirationDateString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Получить информацию по всем лицензиям 
        /// </summary> 
        /// <returns>Список лицензий</returns>
        public static License.LicenseInfo[] GetLicenses()
        {
            // The anonymous pair keeps the row next to its certificate so the ID can come from the
            // row while the other fields come from the certificate; a row without a certificate
            // gets empty strings and a null Thumbprint.
            return GetLicenseDBRows().
                   Select(r => new { DBRow = r, Cert = GetCertificateFromDB(r) }).
                   Select(crt => new License.LicenseInfo
                   {
                       ID = DBRepository.GetValue<long>(crt.DBRow, "LICENSE_ID"),
                       INN = GetLicenseINN(crt.Cert),
                       FirmName = GetLicenseFirmName(crt.Cert),
                       ExpirationDate = GetLicenseExpirationDate(crt.Cert),
                       Thumbprint = crt.Cert?.Thumbprint
                   }).ToArray();
        }

        /// <summary>
        /// Удалить лицензию 
        /// </summary> 
        /// <param name="license">Лицензия для удаления</param>
        public static void DeleteLicense(License.LicenseInfo license)
        {
            var repository = RepositoryFactory.CreateRepository();
            var licenseList = repository.GetAllLicense();

            // Matches by LICENSE_ID; if no row matches, dbRow is null and is passed to Delete as
            // is.
            var dbRow = licenseList.Cast<object>().FirstOrDefault(r => DBRepository.GetValue<long>(r, "LICENSE_ID") == license.ID);

            repository.Delete(dbRow);
            // The whole list is saved, so the deletion is written together with any other pending
            // changes in it.
            repository.Save(licenseList);
        }

        /// <summary>
        /// Получить атрибуты организации из сертификата 
        /// </summary> 
        /// <param name="cert">Атрибуты</param>
        /// <returns>Атрибуты</returns>
        private static Dictionary<string, string> GetOrganizationAttributes(X509Certificate2 cert)
        {
            var subAltName = cert.Extensions.Cast<X509Extension>().FirstOrDefault(ext => ext.Oid.Value == "2.5.29.17");

            // Decodes the raw bytes as UTF-8, keeps only IsSymbol characters, strips a leading
            // 'd', then '|' and brackets, splits on '|' and each piece on '='; for example text
            // "[INN=A|RN=B]" becomes {INN: A, RN: B}. A piece without '=' makes d[1] throw, and a
            // repeated key makes ToDictionary throw.
            return new string(Encoding.UTF8.GetString(subAltName.RawData.ToArray()).ToArray().Where(ch => IsSymbol(ch)).ToArray()).
                   TrimStart('d').Trim('|').Trim('[', ']').Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).
                   Select(p => p.Split('=')).
                   ToDictionary(d => d[0], d => d[1]);
        }

        /// <summary>
        /// Получить все строки записи с лицензией 
        /// </summary> 
        /// <returns>Все строки записи с лицензией</returns>
        private static object[] GetLicenseDBRows()
        {
            var repository = RepositoryFactory.CreateRepository();
            var licenseList = repository.GetAllLicense();

            // An empty table gets a blank record that is saved at once, so GetLicenseDBRow can
            // index element 0; DeleteEmptyLicense removes such a record once a real license is
            // added.
            if (licenseList.Count == 0)
            {
                repository.Save(new object[] { licenseList.AddNew() });
            }

            return licenseList.Cast<object>().ToArray();
        }

        /// <summary>
        /// Получить первую строку записи с лицензией
        /// </summary> 
        /// <returns>Первая строка записи с лицензией</returns>
        private static object GetLicenseDBRow()
        {
            // Relies on GetLicenseDBRows having inserted a blank record when the table was empty.
            return GetLicenseDBRows()[0];
        }

        public static void AddLicenseInfo(X509Certificate2 certificate, byte[] certificateFileData, string password)
        {
            // Passes an empty store name.
            AssLicenseInfo(certificate, certificateFileData, password, string.Empty);
        }

        /// <summary>
        /// Запись лицензии в БД 
        /// </summary> 
        /// <param name="certificate">Сертификат</param>
        /// <param name="certificateFileData">Данные сертификата</param>
        /// <param name="password">Пароль</param>
        /// <param name="storeName">Название хранилища сертификата</param>
        public static void AssLicenseInfo(X509Certificate2 certificate, byte[] certificateFileData, string password,
            string storeName)
        {
            var repository = RepositoryFactory.CreateRepository();
            var licenseList = repository.GetAllLicense();

            // Always adds a new record; an existing license with the same certificate is neither
            // replaced nor checked for.
            var licenseRecord = licenseList.AddNew();

            DBRepository.SetValue(licenseRecord, "LICENSE_CERTFILE", certificateFileData);
            DBRepository.SetValue(licenseRecord, "LICENSE_CERTTHUMBPRINT", certificate.Thumbprint);
            DBRepository.SetValue(licenseRecord, "LICENSE_CERTSTORENAME", storeName);
            // The INN is parsed from the certificate and stored next to the raw file, so a
            // certificate without a readable INN attribute makes this call throw before anything
            // is saved.
            DBRepository.SetValue(licenseRecord, "LICENSE_CERTINN", GetLicenseINN(certificate));
            DBRepository.SetValue(licenseRecord, "LICENSE_CERTPASS", password);

            // Only the new record is saved.
            repository.Save(new[] { licenseRecord });

            // Runs after the save, so the blank first record created for an empty table is removed
            // only once the real license is stored.
            DeleteEmptyLicense();
        }

        /// <summary>
        /// Проверка лицензии локально
        /// </summary>
        /// <param name="inn">ИНН для проверки</param>
        /// <returns>True - Лицензия подтверждена, False - нет</returns>
        public static bool VerifyLocalLicense(string inn)
        {
            // Certificates are built lazily and FirstOrDefault stops at the first one whose INN
            // equals the argument.
            var cert = GetLicenseDBRows().Select(dbRow => GetCertificateFromDB(dbRow)).
                                          FirstOrDefault(c => LicenseHelper.GetLicenseINN(c) == inn);
            return cert != null;
        }

        /// <summary>
        /// Является ли сертификат пользовательским.
        /// </summary>
        /// <returns>
        /// Существует ли в локальной базе сертификат, кроме адмнистраторских, демонстрационных или промо сертификатов.
        /// </returns>
        public static bool VerifyLocalUserLicense()
        {
            // Succeeds when any stored certificate's INN differs from all three special values.
            var cert = GetLicenseDBRows()
                .Select(dbRow => GetCertificateFromDB(dbRow))
                .FirstOrDefault(c => (
                    GetLicenseINN(c) != AdminLicense && 
                    GetLicenseINN(c) != PromoLicense && 
                    GetLicenseINN(c) != DemoLicense
                    ));

            return cert != null;
        }

        public static bool CheckINN(string certInn, string inn)
        {
            // In the Check action, a promo certificate is rejected before the special-license rule
            // below could accept it.
            if (ActionStatus == ActionStatus.Check && certInn == LicenseHelper.PromoLicense)
            {
                return false;
            }

            // Admin, demo and promo certificates pass for any requested INN; for example certInn
            // equal to DemoLicense with inn "X" returns true.
            if (certInn == AdminLicense || certInn == PromoLicense || certInn == DemoLicense)
            {
                return true;
            }
            // Ordinary certificates need an exact, case-sensitive match.
            if (certInn != inn)
            {
                return false;
            }
            return true;
        }

        public static LicenseResult VerifyLicense(string inn)
        {
            var certs = GetLicenseDBRows().Select(dbRow => GetCertificateFromDB(dbRow));

            X509Certificate2 cert;
            string certInn;
            // Only in user mode with a given INN is the certificate chosen by INN; every other
            // status uses the first stored certificate.
            if (GetUserStatus() == UserStatus.Cert && inn != null)
            {
                cert = certs.FirstOrDefault(c => LicenseHelper.GetLicenseINN(c) == inn);
            }
            else
            {
                cert = certs.FirstOrDefault();
            }
            // certInn is computed before the null check; for a null certificate it is an empty
            // string, and the null test on the next lines then rejects the call.
            certInn = LicenseHelper.GetLicenseINN(cert);
            bool equals = CheckINN(certInn, inn);
            if (cert == null || !equals)
            {
                // Null means no suitable local certificate, so the remote service isn't called.
                return null;
            }

            return VerifyLicense(cert, inn, certInn);
        }

        public static LicenseResult VerifyLicense(X509Certificate2 cert, string inn, string certInn)
        {
            // The request carries both the certificate INN and the requested INN, along with the
            // current action, user status and application version.
            UserInfo info = new UserInfo() { CERTINN = certInn, INN = inn, ACTIONSTATUS = LicenseHelper.ActionStatus, USERSTATUS = (UserStatus)LicenseHelper.GetUserStatus(), VERSION = AppContextHelper.AppVersion };
            var client = new RemoteClient.LicenseServiceClient();
            // The XML template comes from the service and is signed locally with the selected
            // certificate before it is sent back.
            var doc = Sign.GetXMLDoc(client.GetXMLTemplate(info));
            Sign.SignXmlDoc(cert, doc);

            // The signed XML is sent as a string, and the service's LicenseResult is returned
            // unchanged.
            return client.IsCorrectLicense(new RemoteContract.LicenseInfo() { xmlRequestData = doc.InnerXml });
        }

        public static UserStatus? GetUserStatus()
        {

            // Stays null when no mode flag is set.
            UserStatus? userStatus = null;

            // Промо режим
            if (AppContextHelper.License.IsPromoMode)
            {
                // The checks run from lowest to highest priority and each overwrites the previous
                // one, so admin beats user, user beats demo, and demo beats promo.
                userStatus = UserStatus.PromoCert;
            }

            // Демо режим
            if (AppContextHelper.License.IsDemoMode)
            {
                userStatus = UserStatus.DemoCert;
            }

            // Был запущен ПОЛЬЗОВАТЕЛЬСКИЙ
            if (AppContextHelper.License.IsUserMode)
            {
                userStatus = UserStatus.Cert;
            }

            // Был запущен АДМИН
            if (AppContextHelper.License.IsAdminMode)
            {
                userStatus = UserStatus.Check;
            }

            return userStatus;
        }

        public static bool VerifyLocalAdminLicense()
        {
            return LicenseHelper.VerifyLocalLicense(AdminLicense);
        }

        public static bool VerifyAdminLicense()
        {
            // Calls .Result directly on the returned LicenseResult.
            return LicenseHelper.VerifyLicense(AdminLicense).Result == ResultType.Good;
        }

        public static bool VerifyLocalDemoLicense()
        {
            return LicenseHelper.VerifyLocalLicense(DemoLicense);
        }

        public static bool VerifyLocalPromoLicense()
        {
            return LicenseHelper.VerifyLocalLicense(PromoLicense);
        }

        public static bool IsOnlyDemoLicense()
        {
            var lic = GetLicenseINNList();

            if (lic != null)
            {
                if (lic.Count() > 0)
                {
                    // True when the demo INN appears in the list; other stored INNs don't change
                    // the result, and Distinct has no effect on it.
                    if (!string.IsNullOrEmpty(lic.Distinct().FirstOrDefault(l => (l == DemoLicense))))
                        return true;
                    
                }
            }

            return false;
        }

        public static bool IsOnlyPromoLicense()
        {
            var lic = GetLicenseINNList();

            if (lic != null)
            {
                if (lic.Count() > 0)
                {
                    // Same test as IsOnlyDemoLicense, for the promo INN.
                    if (!string.IsNullOrEmpty(lic.Distinct().FirstOrDefault(l => (l == PromoLicense))))
                        return true;

                }
            }

            return false;
        }


        /// <summary>
        /// Проверка на пустой сертификат
        /// </summary>
        public static bool IsEmptyСertificate()
        {
            X509Certificate2 cert = null;

            try
            {
                // Uses the first license row only.
                cert = GetCertificateFromDB();
            }
            catch
            {
                // A corrupted certificate, or any other read failure, counts as empty here.
                cert = null;
            }

            if (cert == null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Удаление пустого сертификата
        /// </summary>
        public static void DeleteEmptyLicense()
        {
            var repository = RepositoryFactory.CreateRepository();
            var licenseList = repository.GetAllLicense();

            // Inspects only the first record; blank records elsewhere in the list are left in
            // place.
            var record = DBRepository.GetValue<byte[]>(licenseList[0], "LICENSE_CERTFILE");

            if (record == null)
            {
                repository.Delete(licenseList[0]);
                // The whole list is saved after deletion, as in DeleteLicense.
                repository.Save(licenseList);
            }
        }
        /// Добавление в внешние данные приложения
        public static void UpdateLicense()
        {
            var appLicense = new AppLicense();
            appLicense.IsUserMode = LicenseHelper.VerifyLocalUserLicense();
            appLicense.IsEmptyMode = LicenseHelper.IsEmptyСertificate(); 
            appLicense.IsAdminMode = LicenseHelper.VerifyLocalAdminLicense();
            appLicense.IsDemoMode = LicenseHelper.VerifyLocalDemoLicense();
            appLicense.IsPromoMode = LicenseHelper.VerifyLocalPromoLicense();
            // Set when any stored INN equals this literal value.
            appLicense.IsButtonActs = LicenseHelper.GetLicenseINNList().Any(inn => inn == "1111111111");
            // Both download flags are true only when neither a promo nor a demo license is stored.
            appLicense.IsDownloadOneS83 = !LicenseHelper.VerifyLocalPromoLicense() && !LicenseHelper.VerifyLocalDemoLicense();
            appLicense.IsDownloadOneS77 = !LicenseHelper.VerifyLocalPromoLicense() && !LicenseHelper.VerifyLocalDemoLicense();
            // Reads the flags already held in AppContextHelper.License, because the new object is
            // handed to CreateAppLicense only on the next line, so this value reflects the state
            // from before this call.
            appLicense.ActualMode = LicenseHelper.GetUserStatus().ToString();
            AppContextHelper.License.CreateAppLicense(appLicense);
            // Create and then update: the new flags take effect only after both calls.
            AppContextHelper.License.UpdateAppLicense();
        }
    }

}
