/*
 * Reads accounts from a workbook the portal exported and returns them as AccountImportDTO objects.
 * LoadExportedAccounts builds a reader over the file, reads every data row, and disposes the
 * workbook in a finally block so it is released even when reading throws. The overrides give
 * ExportDataReaderBase its sheet test, the default column list, and a header lookup on row 1 that
 * can move columns away from their preset indexes. Each row's cells are routed by FieldName into
 * the DTO.
 */
using System;
using System.Collections.Generic;
using FenveVik.Excel;
using GisGkhHttp.ExcelTemplate;
using GisGkhHttp.Model.Accounts;
using GisGkhHttp.Model.Accounts.Enums;

namespace GisGkhHttp.ExportData
{
    /// <summary>
    /// Reads the accounts the portal exported (the same workbook layout as the account import).
    /// </summary>
    public class AccountExportData : ExportDataReaderBase
    {
        private AccountExportData(string fileName) : base(fileName)
        {
        }

        /// <summary>
        /// Every DTO gets the accountType passed in. The caller decides it; no cell is read for it.
        /// </summary>
        public static List<AccountImportDTO> LoadExportedAccounts(string fileName, AccountType accountType)
        {
            var reader = new AccountExportData(fileName);
            try
            {
                return reader.Read(accountType);
            }
            finally
            {
                // The workbook is disposed only when it exists.
                reader.Workbook?.Dispose();
            }
        }

        private List<AccountImportDTO> Read(AccountType accountType)
        {
            var result = new List<AccountImportDTO>();
            // Without a matching sheet the result is an empty list rather than an error.
            if (WsCommon == null) return result;
            // Data rows start at 3. The header is read from row 1 by InitColumns.
            for (var i = 3; i <= WsCommon.LastRowNum; i++)
            {
                var dto = new AccountImportDTO { TypeAccount = accountType };
                foreach (var cd in ColumnDescriptions)
                {
                    string value = Convert.ToString(WsCommon[i, cd.ColumnIndex]);
                    switch (cd.FieldName)
                    {
                        case nameof(AccountImportDTO.AccountNumber): dto.AccountNumber = value; break;
                        case nameof(AccountImportDTO.AccountServicesId): dto.AccountServicesId = value; break;
                        case nameof(AccountImportDTO.AccountNumberGisHcs): dto.AccountNumberGisHcs = value; break;
                        // A non-empty Uid cell adds a share premise. An empty one adds nothing.
                        case nameof(SharePremiseImport.Uid):
                            if (!string.IsNullOrEmpty(value)) dto.SharePremises.Add(new SharePremiseImport { Uid = value });
                            break;
                        // The address goes to the last premise added for this row. While the list
                        // is empty the value is not kept.
                        case nameof(SharePremiseImport.FormattedAddress):
                            if (dto.SharePremises.Count > 0) dto.SharePremises[dto.SharePremises.Count - 1].FormattedAddress = value;
                            break;
                    }
                }
                // Rows with no account number, such as blank trailing rows, are skipped.
                if (!string.IsNullOrEmpty(dto.AccountNumber))
                    result.Add(dto);
            }
            return result;
        }

        protected override bool CheckName(ExcelInteropWorkerSheet workSheet)
        {
            // The sheet is chosen by name, compared in upper case, so "Основные" matches too.
            return workSheet.SheetName.ToUpper().Contains("ОСНОВНЫЕ");
        }

        /// <summary>
        /// Each column is looked up by its header pattern on row 1. A header that is not found
        /// leaves that column at its preset index.
        /// </summary>
        protected override void InitColumns()
            => ColumnDescriptions = GisGkhHttpTests.ExcelTemplate.ExcelTemplateHelper.FindHeaderColumns(WsCommon, 1, ColumnDescriptions);

        /// <summary>
        /// These indexes, 0 to 4, apply only when a header is not found. The patterns allow any
        /// whitespace between words.
        /// </summary>
        protected override List<ColumnDescription> GetColumnsColumnDescriptions()
            => new List<ColumnDescription>()
            {
                new ColumnDescription { FieldName = nameof(AccountImportDTO.AccountNumber), FieldFindTemplate = @"Номер\s+ЛС", FieldFormat = "", ColumnIndex = 0 },
                new ColumnDescription { FieldName = nameof(AccountImportDTO.AccountServicesId), FieldFindTemplate = @"Идентификатор\s+ЖКУ", FieldFormat = "", ColumnIndex = 1 },
                new ColumnDescription { FieldName = nameof(AccountImportDTO.AccountNumberGisHcs), FieldFindTemplate = @"Единый\s+лицевой\s+счет", FieldFormat = "", ColumnIndex = 2 },
                new ColumnDescription { FieldName = nameof(SharePremiseImport.FormattedAddress), FieldFindTemplate = @"Адрес\s+помещения", FieldFormat = "", ColumnIndex = 3 },
                new ColumnDescription { FieldName = nameof(SharePremiseImport.Uid), FieldFindTemplate = @"Идентификатор\s+дома,\s+помещения", FieldFormat = "", ColumnIndex = 4 }
            };
    }
}
