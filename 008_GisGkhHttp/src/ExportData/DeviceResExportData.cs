/*
 * Reads meter readings from the portal's export workbook. DeviceResExportReader picks a sheet
 * whose upper-cased name contains "ПОКАЗАН" and finds three columns by header on row 1. From row 2
 * on, it turns each row into a DeviceResExportData. Rows without a device number are dropped, and
 * dates are converted from whatever the cell holds. The caller owns the reader and disposes it to
 * release the workbook.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using FenveVik.Excel;
using GisGkhHttp.ExcelTemplate;

namespace GisGkhHttp.ExportData
{
    /// <summary>
    /// One meter reading from the portal's export of readings.
    /// </summary>
    public class DeviceResExportData
    {
        public string DeviceNumberGisHcs { get; set; }
        public string MunicipalResourceName { get; set; }
        public DateTime? ValueDate { get; set; }
    }

    public class DeviceResExportReader : ExportDataReaderBase, IDisposable
    {
        /// <summary>
        /// These formats are used only for text cells. "H:mm:ss" also accepts a single-digit hour,
        /// so "05.03.2021 9:15:00" parses.
        /// </summary>
        private static readonly string[] DateFormats = { "dd.MM.yyyy", "dd.MM.yyyy H:mm:ss", "dd.MM.yyyy HH:mm", "yyyy-MM-dd" };

        public DeviceResExportReader(string fileName) : base(fileName)
        {
        }

        public List<DeviceResExportData> ReadExportData()
        {
            var result = new List<DeviceResExportData>();
            if (WsCommon == null) return result;
            // Data starts at row 2, right after the header row 1. The account reader starts one
            // row later.
            for (var i = 2; i <= WsCommon.LastRowNum; i++)
            {
                var data = new DeviceResExportData();
                foreach (var cd in ColumnDescriptions)
                {
                    object value = WsCommon[i, cd.ColumnIndex];
                    switch (cd.FieldName)
                    {
                        // Cells are routed by FieldName, so the order of ColumnDescriptions does
                        // not matter here.
                        case nameof(DeviceResExportData.DeviceNumberGisHcs): data.DeviceNumberGisHcs = Convert.ToString(value); break;
                        case nameof(DeviceResExportData.MunicipalResourceName): data.MunicipalResourceName = Convert.ToString(value); break;
                        case nameof(DeviceResExportData.ValueDate): data.ValueDate = ToDate(value); break;
                    }
                }
                if (!string.IsNullOrEmpty(data.DeviceNumberGisHcs))
                    result.Add(data);
            }
            return result;
        }

        /// <summary>
        /// A DateTime cell is used as is. A double is taken as an OLE Automation serial, where the
        /// whole part counts days and the fraction is the time of day, so 1.5 adds twelve hours to
        /// day one.
        /// </summary>
        private static DateTime? ToDate(object value)
        {
            if (value is DateTime) return (DateTime)value;
            if (value is double) return DateTime.FromOADate((double)value);
            string text = Convert.ToString(value)?.Trim();
            if (DateTime.TryParseExact(text, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date)) return date;
            // An empty or unparseable cell gives null instead of throwing. The row is still kept,
            // with ValueDate left empty.
            return null;
        }

        protected override bool CheckName(ExcelInteropWorkerSheet workSheet)
        {
            return workSheet.SheetName.ToUpper().Contains("ПОКАЗАН");
        }

        protected override void InitColumns()
            => ColumnDescriptions = GisGkhHttpTests.ExcelTemplate.ExcelTemplateHelper.FindHeaderColumns(WsCommon, 1, ColumnDescriptions);

        protected override List<ColumnDescription> GetColumnsColumnDescriptions()
            => new List<ColumnDescription>()
            {
                new ColumnDescription() { FieldName = nameof(DeviceResExportData.DeviceNumberGisHcs), FieldFindTemplate = @"Номер\s+прибора\s+учета\s+в\s+ГИС\s+ЖКХ", FieldFormat = "", ColumnIndex = 0, Section = 0 },
                new ColumnDescription() { FieldName = nameof(DeviceResExportData.MunicipalResourceName), FieldFindTemplate = @"Коммунальный\s+ресурс", FieldFormat = "", ColumnIndex = 1, Section = 0 },
                new ColumnDescription() { FieldName = nameof(DeviceResExportData.ValueDate), FieldFindTemplate = @"Дата\s+(снятия\s+)?показани", FieldFormat = "", ColumnIndex = 2, Section = 0 }
            };

        /// <summary>
        /// Releases the workbook when one was opened. Reading after this is not supported by the
        /// shown code.
        /// </summary>
        public void Dispose()
        {
            Workbook?.Dispose();
        }
    }
}
