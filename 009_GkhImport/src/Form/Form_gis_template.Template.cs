using System;
using System.Collections.Generic;
using System.Linq;
using FenveVik.Logging;
using GkhImport.DataTranferScheme;
using GkhImport.FormSetting;
using GkhImport.FormStructure;

namespace GkhImport.Form
{
    public partial class Form_gis_template : ImportBase
    {
        /// <summary>
        /// Reads the GIS template into the database. Every sheet names its fields in the header row
        /// above the data (row 6, index 5) and holds one record per row from startRowIndex until the
        /// first row without a house (HOME_FIAS and HOME_ADDRESS empty). Sections read, each by its
        /// setting: "ОЖФ" (HOME and the MKD_* fields), the house description sheets of the OJF scheme
        /// (MKDSPECIFIED), "ДУ"/"УО" (management contracts) and the inspection sheets "Осм*".
        /// </summary>
        private void GetDataFromTemplate(Structure_excelSequenceNPOI str, string dbPath, string dbClientLibPath, string dbCachePath)
        {
            base.FillDataBase(dbPath, dbClientLibPath, dbCachePath);
            Setting_gis_template setting = importSetting as Setting_gis_template ?? new Setting_gis_template();

            OnLog(String.Format("Шаблон ГИС ЖКХ, версия {0}", getTemplateVersion(str)), LogLevel.Info);

            // Sheets the chosen sections need but the workbook lacks are reported, not fatal.
            var sheetScheme = new SheetDataScheme();
            for (int i = 0; i < str.doc.SheetsCount; i++)
            {
                str.doc.SheetIndex = i;
                sheetScheme.IsSheetPresent(str.doc.SheetName);
            }
            foreach (var sheet in sheetScheme.GetSheetPresentFalse()) SettingLogInfo(setting, sheet);

            for (int i = 0; i < str.doc.SheetsCount; i++)
            {
                str.doc.SheetIndex = i;
                string sheetName = str.doc.SheetName;
                SheetDescription description = sheetScheme.SheetList.FirstOrDefault(x => x.SheetName == sheetName);
                Action<Structure_excelSequenceNPOI> readRow = GetRowReader(setting, sheetName, description);
                if (readRow == null) continue;

                OnLog(String.Format("Лист \"{0}\"...", sheetName), LogLevel.Info);
                int count = 0;
                for (str.RowIndex = startRowIndex; ; str.RowIndex++)
                {
                    CheckCancel();
                    if (str.TryGetValueByName<string>("HOME_FIAS", false) == null && str.TryGetValueByName<string>("HOME_ADDRESS", false) == null) break;
                    readRow(str);
                    count++;
                }
                OnLog(String.Format("Лист \"{0}\": записей {1}", sheetName, count), LogLevel.Info);
            }
            Save();
        }

        /// <summary>
        /// What one row of the sheet is read into, or null when the sheet is not read.
        /// </summary>
        private Action<Structure_excelSequenceNPOI> GetRowReader(Setting_gis_template setting, string sheetName, SheetDescription description)
        {
            if (sheetName == "ОЖФ" && setting.OJF.Houses)
                return str =>
                {
                    GetHome(ref str, out object MKD_ID, out DBSetExtension.DBRow rowMKD);
                    FillFields(ref str, rowMKD, "MKD");
                };

            bool ojfSheet = (sheetName == "ОЖФДопИнф" && setting.OJF.Information) || (sheetName == "ВнутрСистемыОЖФ" && setting.OJF.InNouseNetwork)
                || (sheetName == "ЛифтыОЖФ" && setting.OJF.Lift) || (sheetName == "КонстЭлемОЖФ" && setting.OJF.ConstructiveElement)
                || (sheetName == "Помещения" && setting.OJF.Apartment) || (sheetName == "Комнаты" && setting.OJF.Room);
            if (ojfSheet && ojfScheme.SheetNames.Contains(sheetName))
                return str =>
                {
                    GetHome(ref str, out object MKD_ID, out DBSetExtension.DBRow rowMKD);
                    NewOJFRow(ref str, MKD_ID, sheetName);
                };

            if ((sheetName == "ДУ" || sheetName == "УО") && setting.DU.Contracts)
                return str =>
                {
                    GetHome(ref str, out object MKD_ID, out DBSetExtension.DBRow rowMKD);
                    GetMKDMANAGEFIRM(ref str, out object MKDMANAGEFIRM_ID, out DBSetExtension.DBRow rowMKDMANAGEFIRM);
                    GetAGREEMENT(ref str, out object AGREEMENT_ID, out DBSetExtension.DBRow rowAGREEMENT);
                    FillFields(ref str, rowAGREEMENT, "AGREEMENT");
                    if (rowMKDMANAGEFIRM == null) return;
                    FillFields(ref str, rowMKDMANAGEFIRM, "MKDMANAGEFIRM");
                    rowMKDMANAGEFIRM["MKD_ID", DBSetExtension.DBRowFieldMode.XML] = MKD_ID;
                    rowMKDMANAGEFIRM["AGREEMENT_ID", DBSetExtension.DBRowFieldMode.XML] = AGREEMENT_ID;
                };

            List<string> elements = GetInspectionElements(setting, sheetName);
            if (elements != null)
                return str =>
                {
                    GetHome(ref str, out object MKD_ID, out DBSetExtension.DBRow rowMKD);
                    AddINSPECTIONBOOK(ref str, rowMKD, description.SectionName, elements);
                };
            return null;
        }

        /// <summary>
        /// The defect codes of an inspection sheet, or null when the sheet is not one or its
        /// setting is off.
        /// </summary>
        private static List<string> GetInspectionElements(Setting_gis_template setting, string sheetName)
        {
            var state = setting.OJFTechState;
            switch (sheetName)
            {
                case "ОсмКрышМяг": return state.InspectionsONE ? TypicalViewItemArrayONE : null;
                case "ОсмКрышЖест": return state.InspectionsTWO ? TypicalViewItemArrayTWO : null;
                case "ОсмМОП": return state.InspectionsTHREE ? TypicalViewItemArrayTHREE : null;
                case "ОсмСтенПан": return state.InspectionsFOUR ? TypicalViewItemArrayFOUR : null;
                case "ОсмСтенКирп": return state.InspectionsFIVE ? TypicalViewItemArrayFIVE : null;
                case "ОсмСтенДер": return state.InspectionsSIX ? TypicalViewItemArraySIX : null;
                case "ОсмЭЭ": return state.InspectionsSEVEN ? TypicalViewItemArraySEVEN : null;
                case "ОсмИнж": return state.InspectionsEIGHT ? TypicalViewItemArrayEIGHT : null;
                case "ОсмВент": return state.InspectionsNINE ? TypicalViewItemArrayNINE : null;
                case "ОсмПечи": return state.InspectionsTEN ? TypicalViewItemArrayTEN : null;
                case "ОсмВнутр": return state.InspectionsELEVEN ? TypicalViewItemArrayELEVEN : null;
                case "ОсмМусор": return state.InspectionsTWELVE ? TypicalViewItemArrayTWELVE : null;
            }
            return null;
        }

        /// <summary>
        /// Copies every field of the sheet named prefix_... that the row's table has (keys and
        /// GUID/number fields read by the lookups excepted) from the current row into the row.
        /// </summary>
        private void FillFields(ref Structure_excelSequenceNPOI str, DBSetExtension.DBRow row, string prefix)
        {
            if (row == null) return;
            foreach (var name in str.GetColumnNames().Keys)
            {
                if (!name.StartsWith(prefix + "_") || name.EndsWith("_ID") || row.Table.Columns[name] == null) continue;
                row[name, DBSetExtension.DBRowFieldMode.XML] = str.TryGetValueByName<string>(name);
            }
        }
    }
}
