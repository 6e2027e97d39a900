/*
 * Writes imported data into a DBSet-backed database. One helper wipes a fixed list of tables. One
 * looks up a payer row by whatever identifiers an imported Payer carries, and creates and adds a
 * new PAYER row when none is found. One builds an ACCOUNTBASE row for an account from a BaseInfo.
 * All three work on the DBSet passed in and keep no state of their own. FindPayer hands back a row
 * already added to the set, while AddGround returns a row the caller still has to add.
 */
using GisGkhHttp.Model.Accounts.AdditionalClasses;
using GisGkhHttp.Model.Enums;
using FenveVik.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GkhImport.Form
{
    internal class FormHelper
    {
        /// <summary>
        /// Clears the tables one call at a time in the order listed, with the work tables passed as
        /// groups of names in single calls. Unlike the protected ClearUserData in Form_1C, it does
        /// not touch AutoCommit, so whether each call commits on its own depends on how the set is
        /// configured when this runs.
        /// </summary>
        public static void ClearUserData(DBSetExtension.DBSet set)
        {
            //MKD data
            set.ClearTables(new[] { "DOCUMENT" });
            set.ClearTables(new[] { "FIRM" });
            set.ClearTables(new[] { "FIRMEXTEN" });
            set.ClearTables(new[] { "FIRMLICENSE" });
            set.ClearTables(new[] { "FIRMOFFENSE" });
            set.ClearTables(new[] { "HOME" });
            set.ClearTables(new[] { "HOMETYPE" });
            set.ClearTables(new[] { "MKD" });
            set.ClearTables(new[] { "MKDBASEMENT" });
            set.ClearTables(new[] { "MKDCHUTE" });
            set.ClearTables(new[] { "MKDCOLDWS" });
            set.ClearTables(new[] { "MKDCOMMONAREAS" });
            set.ClearTables(new[] { "MKDCOMMONPROPERTY" });
            set.ClearTables(new[] { "MKDCOMPLETEWORK" });
            set.ClearTables(new[] { "MKDCOMPLETESUBWORK" });
            set.ClearTables(new[] { "MKDDRAIN" });
            set.ClearTables(new[] { "MKDELECTRICITY" });
            set.ClearTables(new[] { "MKDFACADE" });
            set.ClearTables(new[] { "MKDFINANCE" });
            set.ClearTables(new[] { "MKDFRONT" });
            set.ClearTables(new[] { "MKDGAS" });
            set.ClearTables(new[] { "MKDHEATING" });
            set.ClearTables(new[] { "MKDHOTWS" });
            set.ClearTables(new[] { "MKDLIFT" });
            set.ClearTables(new[] { "MKDMANAGEFIRM" });
            set.ClearTables(new[] { "MKDMANAGEFIRMDOC" });
            set.ClearTables(new[] { "MKDMEETING" });
            set.ClearTables(new[] { "MKDMONTHFIN" });

            set.ClearTables(new[] { "MKDOVERHAUL" });
            set.ClearTables(new[] { "MKDPUBSERVICE" });
            set.ClearTables(new[] { "MKDPUBSERVMONTHINFO" });
            set.ClearTables(new[] { "MKDROOF" });
            set.ClearTables(new[] { "MKDROOM" });
            set.ClearTables(new[] { "MKDSERVICEINPUTS" });
            set.ClearTables(new[] { "MKDSERVICENPA" });
            set.ClearTables(new[] { "MKDSERVICETARIF" });
            set.ClearTables(new[] { "MKDSEVERAGE" });
            set.ClearTables(new[] { "MKDVENTILATION" });
            set.ClearTables(new[] { "UTILITESOTHER" });
            set.ClearTables(new[] { "ZAVOD" });

            //Work
            set.ClearTables(new[] { "MKDWORKLIST", "MKDSERVICELIST" });
            set.ClearTables(new[] { "MKDWORKPLAN", "MKDWORKPLANDATES" });
            set.ClearTables(new[] { "MKDWORKFIXPLAN", "MKDWORKFIXPLANDATES", "MKDWORKFIXUNPLAN", "MKDWORKFIXUNPLANDATES" });

        }

        /// <summary>
        /// Builds a flat key array of alternating column name and value from every identifier the
        /// payer has, and asks the set for a matching PAYER row. If there is none, it creates,
        /// fills and adds a new one. For example, a person with only a SNILS and a last name yields
        /// { "PAYER_SNILS", snils, "PAYER_LASTNAME", lastName } as the lookup keys.
        /// </summary>
        public static DBSetExtension.DBRow FindPayer(DBSetExtension.DBSet set, Payer payer)
        {
            DBSetExtension.DBRow row = null;
            var keys = new List<object>();

            if (payer.PersonRef?.Snils != null)
                keys.AddRange(new List<object>() { "PAYER_SNILS", payer.PersonRef.Snils });

            // The organization reference wins unless its OGRN is null or empty. Then the registry
            // reference is used, which may itself be null, and in that case no OGRN key is added.
            // KPP below follows the same rule.
            string ogrn = (string.IsNullOrEmpty(payer.OrganizationRef?.Ogrn) ? payer.LegalEntityRegistryRef?.Ogrn : payer.OrganizationRef?.Ogrn);
            if (ogrn != null)
                keys.AddRange(new List<object>() { "PAYER_OGRN", ogrn });

            string kpp = (string.IsNullOrEmpty(payer.OrganizationRef?.Kpp) ? payer.LegalEntityRegistryRef?.Kpp : payer.OrganizationRef?.Kpp);
            if (kpp != null)
                keys.AddRange(new List<object>() { "PAYER_KPP", kpp });

            // The document is used as a key only when its number is longer than four characters.
            // The series is then added next to it even if it is null.
            if (payer.PersonRef?.DocumentRef?.Number != null && payer.PersonRef?.DocumentRef.Number.Length > 4)
                keys.AddRange(new List<object>() { "PAYER_IDENTITYDOCNUM", payer.PersonRef.DocumentRef.Number, "PAYER_IDENTITYDOCSER", payer.PersonRef.DocumentRef.Series });

            // Each name part prefers the value on the payer itself and falls back to the person
            // reference when that is null or empty.
            string lastName = (string.IsNullOrEmpty(payer.LastName) ? payer.PersonRef?.LastName : payer.LastName);
            string firstName = (string.IsNullOrEmpty(payer.FirstName) ? payer.PersonRef?.FirstName : payer.FirstName);
            string secondName = (string.IsNullOrEmpty(payer.Patronymic) ? payer.PersonRef?.MiddleName : payer.Patronymic);
            if (lastName != null)
            {
                // ФИО перевернули местами, для другой базы ищем по ним
                if (lastName != null)
                    keys.AddRange(new List<object>() { "PAYER_LASTNAME", lastName });

                if (firstName != null)
                    keys.AddRange(new List<object>() { "PAYER_FIRSTNAME", firstName });

                if (secondName != null)
                    keys.AddRange(new List<object>() { "PAYER_SECONDNAME", secondName });
            }

            // With no keys at all no lookup is made, so row stays null and a new payer is created.
            if (keys.Count > 0)
                row = set.GetRow("PAYER", keys.ToArray());

            if (row != null)
                return row;

            row = set.NewRow("PAYER");
            row["PAYER_LASTNAME"] = lastName;
            row["PAYER_FIRSTNAME"] = firstName;
            row["PAYER_SECONDNAME"] = secondName;
            // The renter flag is written as the text "Да" or "Нет" only when Tenant has a value;
            // an unset Tenant leaves the column untouched.
            if (payer.Tenant.HasValue)
                row["PAYER_ISRENTOR"] = payer.Tenant == true ? "Да" : "Нет";

            if (payer.PersonRef != null)
            {
                row["PAYER_SNILS"] = payer.PersonRef.Snils;
                row["PAYER_DATEBORN"] = payer.PersonRef.BirthDate;
                row["PAYER_PLACEBORN"] = payer.PersonRef.BirthPlace;
                row["PAYER_SEX"] = payer.PersonRef.Sex?.ToString();

                // Document fields are stored when the number is longer than one character, so a
                // number of two to four characters is saved here but never used as a lookup key
                // above.
                if (payer.PersonRef?.DocumentRef?.Number != null && payer.PersonRef.DocumentRef.Number.Length > 1 )
                {
                    // int.Parse throws FormatException on a non-numeric type code, which ends the
                    // method before the new row is added to the set.
                    if (payer.PersonRef?.DocumentRef?.DocumentType?.Code != null)
                        row["PAYER_IDENTITYDOCTYPE"] = int.Parse(payer.PersonRef.DocumentRef.DocumentType.Code);

                    if (payer.PersonRef.DocumentRef.Number != null)
                        row["PAYER_IDENTITYDOCNUM"] = payer.PersonRef.DocumentRef.Number;

                    if (payer.PersonRef.DocumentRef.Series != null)
                        row["PAYER_IDENTITYDOCSER"] = payer.PersonRef.DocumentRef.Series;

                    row["PAYER_IDENTITYDOCDATE"] = payer.PersonRef.DocumentRef?.IssueDate;
                }

            }

            row["PAYER_KPP"] = kpp;
            row["PAYER_OGRN"] = ogrn;

            set.AddRows(row);
            return row;
        }

        /// <summary>
        /// Builds an ACCOUNTBASE row linked to accountId. A null baseInfo still yields a row
        /// holding only the account id and the passed type. Unlike FindPayer, this method returns
        /// the row without calling AddRows.
        /// </summary>
        public static DBSetExtension.DBRow AddGround(DBSetExtension.DBSet set, Object accountId, BaseInfo baseInfo, string type)
        {
            DBSetExtension.DBRow row = null;
            // RootGuid takes precedence; Guid is used only when RootGuid is null.
            string BaseInfoGuid = baseInfo?.RootGuid ?? baseInfo?.Guid;

            // The passed type is only a fallback, used when baseInfo, its Type, or the text from
            // GetText is null.
            type = baseInfo?.Type?.GetText() ?? type;
            row = set.NewRow("ACCOUNTBASE");

            row["ACCOUNTDATA_ID"] = accountId;
            row["ACCOUNTBASE_TYPEGROUND"] = type;
            row["ACCOUNTBASE_GUID"] = BaseInfoGuid;
            // When baseInfo or its StartDate is null the date stays null.
            row["ACCOUNTBASE_STARTDATE"] = baseInfo?.StartDate?.ToString("dd.MM.yyyy");
            row["ACCOUNTBASE_NUMBERGROUND"] = baseInfo?.Number;

            return row;
        }
    }
}
