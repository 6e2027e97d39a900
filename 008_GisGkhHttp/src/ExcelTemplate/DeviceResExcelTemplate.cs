/*
 * Turns meter-reading data from a DBSet into rows of an Excel import template, one row per reading
 * result, with a 20000-row limit per output file. Prepare finds the readings sheet, writes field
 * names into its first row so cells can be addressed by field name, and sets the row limit. Add
 * walks devices, then their metering records, then each record's results. It skips devices of the
 * wrong kind or without a GIS HCS number, and readings already in the supplied list. FillTemplate
 * removes the field-name row and saves. Call order is Prepare, then Add, then FillTemplate.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DBSetExtension;
using GisGkhHttp.ExportData;
using FenveVik.AppSettings;
using FenveVik.Excel;
using FenveVik.Logging;

namespace GisGkhHttp.ExcelTemplate
{
    public class DeviceResExcelTemplate : ExcelTemplate<DBSet>
    {
        /// <summary>
        /// Selects which device types CheckTypeRow accepts: individual or collective meters.
        /// </summary>
        private DeviceResExcelTemplateType _type;
        /// <summary>
        /// Readings already known; a result that matches one of these by device number, resource
        /// name and calendar date is not written again.
        /// </summary>
        private List<DeviceResExportData> _existDeviceRes;
        /// <summary>
        /// Sheet indexes found during Prepare; -1 means not found yet.
        /// </summary>
        private int _wsMainInfo = -1;
        private int _wsResTable = -1;

        public int WsConf { get; } = -1;

        /// <summary>
        /// Index 0 is matched as a case-insensitive substring of a sheet name, index 2 as an exact
        /// sheet name.
        /// </summary>
        private readonly string[] _listNames = {"Импорт показаний", "conf", "Вид коммунального ресурса"};
        /// <summary>
        /// Column layout of the readings sheet; FillOneRow addresses entries by position, so their
        /// order must stay as in ColumnsMeasurementDescriptions.
        /// </summary>
        private List<ColumnDescription> _mesColumns = ColumnsMeasurementDescriptions();
        private List<string> _errorDeviceRse = new List<string>();

        /// <summary>
        /// Writes to the given output file; the base constructor throws ArgumentException if the
        /// template file does not exist.
        /// </summary>
        public DeviceResExcelTemplate(List<DeviceResExportData> existDeviceRes, DeviceResExcelTemplateType type, string templateFileName, string outFileName) : base(templateFileName, outFileName)
        {
            this._existDeviceRes = existDeviceRes;
            this._type = type;
            worker = new ExcelInteropWorkerX(templateFileName);
        }

        /// <summary>
        /// Same as the other constructor, but output goes to a fresh temporary .xlsx path.
        /// </summary>
        public DeviceResExcelTemplate(List<DeviceResExportData> existDeviceRes, DeviceResExcelTemplateType type, string templateFileName) : base(templateFileName, GetExcelTmpFile())
        {
            this._existDeviceRes = existDeviceRes;
            this._type = type;
            worker = new ExcelInteropWorkerX(templateFileName);
        }

        /// <summary>
        /// Returns false when the readings sheet is missing; otherwise caps that sheet at 20000
        /// rows, after which NextRowWithLimit rolls over to a new output file.
        /// </summary>
        private bool Initiliaze()
        {
            InitResTable();
            if (InitMainInfoSheet())
            {
                SetLimit(_wsMainInfo, 20000);
                return true;
            } 
            return false;
        }

        private void InitResTable()
        {
            _wsResTable = Worker.GetSheetIndex(_listNames[2]);
            Writer?.WriteLine($"Sheet {_listNames[2]} => {_wsResTable}");

        }

        /// <summary>
        /// If several sheet names contain the readings name, the last one wins. Row 1 then receives
        /// each column's field name and becomes the header row, which lets SetCellValue(fieldName,
        /// value) find the target column. CleanUp removes this row again before saving.
        /// </summary>
        private bool InitMainInfoSheet()
        {
            foreach (var sheetName in Worker.SheetsNameList)
            {
                if (sheetName.ToLower().Contains(_listNames[0].ToLower()))
                {
                    _wsMainInfo = GetSheetIndex(sheetName);
                }
            }
            if (_wsMainInfo < 0) return false;
            foreach (var columnDescription in _mesColumns)
            {
                Worker[_wsMainInfo][1, columnDescription.ColumnIndex] = columnDescription.FieldName;
            }
            Worker[_wsMainInfo].SetRowHeaderIdx(1);
            return true;
        }

        protected override void CleanUp()
        {
            // Deletes row 1, the field-name row written by InitMainInfoSheet, so the saved file
            // keeps only the template's own headers and the data.
            RemoveHeader(_wsMainInfo,1, 1);
        }

        /// <summary>
        /// Items that are not a DBSet are ignored.
        /// </summary>
        public override void Add<T>(T item, int sheet = 0, TextWriter writer = null)
        {
            DBSet source = item as DBSet;

            if (source == null) { return; }

            DBRowCollection rows0 = source.GetRows("DEVICE");
            // In demo mode only devices of the client's first FIAS house are taken; if that list
            // is empty, FirstOrDefault passes null as the filter value.
            if (Client.IsDemoMode)
            {
                rows0 = source.GetRows("DEVICE", "DEVICE_FIAS", Client.FiasHouseList.FirstOrDefault());
            }
 
            foreach (DBRow row in rows0)
            {

                var serialNumber = row["DEVICE_SERIALNUMBER"] as string;
                var deviceNumberGisHcs = row["DEVICE_NUMBERGISHCS"] as string;
                var deviceId = row["DEVICE_ID"] as long?;
                var deviceType = row["DEVICE_TYPE"] as string;
                LogDebug($"ПУ:#{deviceId} ; {serialNumber}; {deviceType} ");

                // Each of the three checks below logs the serial number and skips the device
                // together with all its readings.
                if (deviceId == null)
                {
                    Writer?.WriteLine("$$$ DEVICE_ID is null");
                    Log("Не удалось сформировать шаблон для ПУ №" + serialNumber);
                    continue;
                }

                if (!CheckTypeRow(deviceType))
                {
                    Writer?.WriteLine("$ DEVICE_TYPE не соотвествует типу шаблона");
                    Log("Не удалось сформировать шаблон для ПУ №" + serialNumber);
                    continue;
                }

                if (string.IsNullOrWhiteSpace(deviceNumberGisHcs))
                {
                    Writer?.WriteLine("$ Номер ПУ в ГИС ЖКХ не задан для этого прибора");
                    Log("Не удалось сформировать шаблон для ПУ №" + serialNumber);
                    continue;
                }
                LogDebug(" Номер ПУ в ГИС ЖКХ=" + deviceNumberGisHcs);

                // Readings are linked to the device by serial number, and results to readings by
                // DEVICEMETERING_ID; a reading without an ID is skipped.
                DBRowCollection rows = source.GetRows("DEVICEMETERING", "DEVICE_SERIALNUMBER", serialNumber);
                if (rows != null)
                    foreach (DBRow deviceMetering in rows)
                    {

                        var dateRes = deviceMetering["DEVICEMETERING_DATE"] as DateTime?;
                        var deviceMeteringId = (deviceMetering["DEVICEMETERING_ID"] as long?);
                        if (deviceMeteringId == null) continue;
                        var rowsRes = source.GetRows("DEVICEMETERINGRES", "DEVICEMETERING_ID", deviceMeteringId.Value);
                        foreach (DBRow deviceMeteringRes in rowsRes)
                        {
                            string deviceResName = (string)deviceMeteringRes["DEVICEMETERINGRES_RES"];
                            // A result is skipped when one with the same device number, resource
                            // name and date already exists.
                            if (CheckExistData(deviceNumberGisHcs, deviceResName, dateRes))
                            {
                                LogDebug($"! Данные уже внесены: {deviceNumberGisHcs} {deviceResName} {dateRes}");
                                continue;
                            }

                            // The row index advances only after a successful write, so the partly
                            // written row of a skipped result is overwritten by the next one.
                            if (FillOneRow(deviceNumberGisHcs, row, deviceMetering, deviceMeteringRes))
                                NextRowWithLimit(_wsMainInfo);
                        }

                    }
            }
        }

        /// <summary>
        /// Writes one result into the current row and returns whether it was written. A placeholder
        /// '-' goes into column 0 first. Date and tariff T1 are required; T2 and T3 are written
        /// only when present. When the date or T1 is missing, nothing else is written and false is
        /// returned.
        /// </summary>
        bool FillOneRow(string deviceNumberGisHcs, DBRow device, DBRow deviceMetering, DBRow deviceMeteringRs)
        {
            Worker[_wsMainInfo][Worker[_wsMainInfo].RowIndex, 0] = "-";
            var dateMet = deviceMetering["DEVICEMETERING_DATE"] as DateTime?;
            var t1 = deviceMeteringRs["DEVICEMETERINGRES_T1"] as double?;
            AppContextHelper.Context.LogSystem.Log($"{deviceNumberGisHcs}:{deviceMeteringRs["DEVICEMETERINGRES_RES"]}:  значение={t1}; дата='{dateMet}'", LogLevel.Debug, "", true);

            if (dateMet != null && t1 != null)
            {
                Worker[_wsMainInfo].SetCellValue(_mesColumns[0].FieldName, device["DEVICE_FIAS"]);
                Worker[_wsMainInfo].SetCellValue(_mesColumns[1].FieldName, deviceNumberGisHcs);
                Worker[_wsMainInfo].SetCellValue(_mesColumns[2].FieldName, deviceMeteringRs["DEVICEMETERINGRES_RES"]);
                // The date goes in as text in dd.MM.yyyy form, not as a cell date.
                Worker[_wsMainInfo].SetCellValue(_mesColumns[6].FieldName, ((DateTime) dateMet).ToString("dd.MM.yyyy"));
                Worker[_wsMainInfo].SetCellValue(_mesColumns[3].FieldName,FormatDoubleValue(t1.Value));
                var t2 = deviceMeteringRs["DEVICEMETERINGRES_T2"] as double?;
                if (t2 != null)
                    Worker[_wsMainInfo].SetCellValue(_mesColumns[4].FieldName, FormatDoubleValue((double) t2));

                var t3 = deviceMeteringRs["DEVICEMETERINGRES_T3"] as double?;
                if (t3 != null)
                    Worker[_wsMainInfo].SetCellValue(_mesColumns[5].FieldName, FormatDoubleValue((double) t3));

                AppContextHelper.Context.LogSystem.Log($" {t1} {t2}  {t3}=> записано", LogLevel.Debug, "", true);
                return true;
            }
            AppContextHelper.Context.LogSystem.Log("  => не записано", LogLevel.Debug, "", true);
            return false;
        }

        /// <summary>
        /// A null date never counts as existing. A stored ValueDate of null maps to year 0, which
        /// no DateTime has, so such entries never match. Time of day is ignored: only year, month
        /// and day are compared.
        /// </summary>
        bool CheckExistData(string numberGisHcs, string deviceResName,DateTime? dateRes)
        {
            if (dateRes == null) return false;
            foreach (var itemsDeviceRes in _existDeviceRes.Where(itemsDeviceRes => itemsDeviceRes.DeviceNumberGisHcs == numberGisHcs && itemsDeviceRes.MunicipalResourceName == deviceResName))
            {
             if((itemsDeviceRes.ValueDate?.Year??0)==dateRes?.Year&& (itemsDeviceRes.ValueDate?.Month ?? 0) == dateRes?.Month && (itemsDeviceRes.ValueDate?.Day ?? 0) == dateRes?.Day )
                                    return true;
            }
            return false;
        }

        bool CheckPeriod(DateTime? dateRes)
        {
            return true;
        }

        /// <summary>
        /// Case-insensitive substring match against the template type; a blank type, or any
        /// template type other than the two handled, gives false. Example: 'Квартирный' lowercases
        /// to 'квартирный', which contains 'квартир', so it passes for Individual and fails for
        /// Collective.
        /// </summary>
        bool CheckTypeRow(string deviceType)
        {
            bool res = false;
            if (string.IsNullOrWhiteSpace(deviceType)) return false;
            switch (_type)
            {
                case DeviceResExcelTemplateType.Individual:
                    if (deviceType.ToLower().Contains("индивидуал") ||
                        deviceType.ToLower().Contains("комнатн") ||
                        deviceType.ToLower().Contains("квартир"))
                        res = true;
                    break;
                case DeviceResExcelTemplateType.Collective:
                    if (deviceType.ToLower().Contains("коллектив") ||
                        deviceType.ToLower().Contains("общедом"))
                        res = true;
                    break;
                default:
                    break;
            }
            return res;
        }

        /// <summary>
        /// Rounds to 6 decimals, formats with a dot separator and swaps the dot for a comma.
        /// Example: 12.3456789 rounds to 12.345679, formats as '12.345679' and becomes '12,345679'.
        /// </summary>
        static string FormatDoubleValue(double value)
        {
          return  Math.Round(value,6).ToString(CultureInfo.GetCultureInfo("en-US")).Replace('.',',');
        }


        /// <summary>
        /// Finishes the current, last output file; earlier files were already saved when the row
        /// limit rolled over.
        /// </summary>
        public override void FillTemplate()
        {
            CleanUp();
            SaveLast();
        }

        public override bool Prepare()
        {
            return Initiliaze();
        }


        /// <summary>
        /// Column 0 to 7 layout of the readings sheet. FieldFindTemplate holds a regular expression
        /// for the header text. The leading underscore of _STATUS makes the base SetCellValue skip
        /// that column.
        /// </summary>
        public static List<ColumnDescription> ColumnsMeasurementDescriptions()
        {
            return new List<ColumnDescription>
            {
                new ColumnDescription {FieldName = "DEVICE_FIAS", FieldFindTemplate = "Адрес\\s+дома", FieldFormat = "", ColumnIndex = 0, Section = 0},
                new ColumnDescription {FieldName = "DEVICE_NUMBERGISHCS", FieldFindTemplate = @"Уникальный\s+номер\s+ПУ\s+в\s+ГИС\s+ЖКХ", FieldFormat = "", ColumnIndex = 1, Section = 0},
                new ColumnDescription {FieldName = "DEVICEMETERINGRES_RES", FieldFindTemplate = "Коммунальный\\s+ресурс", FieldFormat = "", ColumnIndex = 2, Section = 0},
                new ColumnDescription {FieldName = "DEVICEMETERINGRES_T1", FieldFindTemplate = "Значение\\s+показания\\s+.*Т1", FieldFormat = "", ColumnIndex = 3, Section = 0},
                new ColumnDescription {FieldName = "DEVICEMETERINGRES_T2", FieldFindTemplate = "Значение\\s+показания\\s+.*Т2", FieldFormat = "", ColumnIndex = 4, Section = 0},
                new ColumnDescription {FieldName = "DEVICEMETERINGRES_T3", FieldFindTemplate = "Значение\\s+показания\\s+.*Т3", FieldFormat = "", ColumnIndex = 5, Section = 0},
                new ColumnDescription {FieldName = "DEVICEMETERING_DATE", FieldFindTemplate = "Дата\\s+снятия\\s+показания", FieldFormat = "", ColumnIndex = 6, Section = 0},
                new ColumnDescription {FieldName = "_STATUS", FieldFindTemplate = "Статус\\s+обработки", FieldFormat = "", ColumnIndex = 7, Section = 0}
            };
        }
    }
}
