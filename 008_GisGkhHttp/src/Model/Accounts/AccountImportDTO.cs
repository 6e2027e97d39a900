/*
 * Carries one account row of the account import workbook. The caller sets the plain values, and
 * read-only text properties derive cell strings from the typed ones. The grounds and share-premise
 * lists start empty, so rows can be filled without null checks. ConvertSnils puts an insurance
 * number into the grouped form the sheet takes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenveVik.Helpers;
using GisGkhHttp.Model.Accounts.Enums;

namespace GisGkhHttp.Model.Accounts
{
    /// <summary>
    /// One account as it goes into (or comes out of) the portal's account import workbook.
    /// The *String properties are the cell texts.
    /// </summary>
    public class AccountImportDTO
    {
        public int NumberRecord { get; set; }
        public string AccountNumber { get; set; }
        public string AccountServicesId { get; set; }
        public string AccountNumberGisHcs { get; set; }
        public string AccountHouseGuid { get; set; }
        public string Address { get; set; }
        public AccountType TypeAccount { get; set; }
        public string TypeAccountString => TypeAccount.GetText();
        public bool? PayerTenant { get; set; }
        /// <summary>
        /// Null gives an empty cell, true gives "Да" and false gives "Нет".
        /// </summary>
        public string PayerTenantString => PayerTenant.HasValue ? (PayerTenant.Value ? "Да" : "Нет") : string.Empty;
        public string _isDevided { get; set; }
        public string PayerLastName { get; set; }
        public string PayerFirstName { get; set; }
        public string PayerMiddleName { get; set; }
        public string PayerSnils { get; set; }
        public int? PayerDocumentType { get; set; }
        /// <summary>
        /// A null type gives null; otherwise it gives the plain text of the number, such as 21 →
        /// "21".
        /// </summary>
        public string PayerDocumentTypeString => PayerDocumentType?.ToString();
        public string PayerDocumentNumber { get; set; }
        public string PayerDocumentSeries { get; set; }
        public DateTime? PayerDocumentIssueDate { get; set; }
        /// <summary>
        /// Day and month are padded to two digits and the year has four, separated by dots; null
        /// stays null.
        /// </summary>
        public string PayerDocumentRefIssueDateString => PayerDocumentIssueDate?.ToString("dd.MM.yyyy");
        public string PayerOgrn { get; set; }
        public string PayerNza { get; set; }
        public string PayerKpp { get; set; }
        public decimal? TotalSquare { get; set; }
        public decimal? ResidentialSquare { get; set; }
        public decimal? HeatedSquare { get; set; }
        public int? LivingCount { get; set; }
        public List<AccountBaseImport> AccountBase { get; set; } = new List<AccountBaseImport>();
        public List<SharePremiseImport> SharePremises { get; set; } = new List<SharePremiseImport>();

        /// <summary>
        /// SNILS in the form the workbook takes, "123-456-789 01"; text that is not 11 digits is
        /// returned as it is.
        /// </summary>
        public static string ConvertSnils(string snils)
        {
            if (snils == null) return null;
            // Every non-digit, spaces and dashes included, is stripped first, so an already
            // formatted value comes back the same: "123 456 789 01" → 12345678901 → "123-456-789
            // 01". A value with 10 digits is returned untouched.
            string digits = new string(snils.Where(char.IsDigit).ToArray());
            if (digits.Length != 11) return snils;
            return $"{digits.Substring(0, 3)}-{digits.Substring(3, 3)}-{digits.Substring(6, 3)} {digits.Substring(9, 2)}";
        }
    }
}
