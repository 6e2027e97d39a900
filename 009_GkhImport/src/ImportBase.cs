using System;
using System.Collections.Generic;
using FenveVik;
using FenveVik.Logging;
using GkhImport.Form;
using GkhImport.FormSetting;

namespace GkhImport
{
    /// <summary>
    /// Base of every import form (Form_X): the source structure it reads (importFormStructure), its
    /// settings (importSetting) and the data set it writes (set). The import screen runs a form
    /// through Import: FillStructure(address), FillDataBase(dbPath), and a last Save unless the form
    /// has cleared SaveDataSet.
    /// </summary>
    public abstract class ImportBase : IDisposable
    {
        internal DBSetExtension.DBSet set;

        internal IImportStructure importFormStructure;

        internal ImportSettingBase importSetting;

        /// <summary>
        /// Settings of the source, a Setting_X matching the form (see CreateSetting).
        /// </summary>
        public ImportSettingBase ImportSetting { get => importSetting; set => importSetting = value; }

        /// <summary>
        /// False when the form writes nothing to the database (download-only modes, Excel output).
        /// </summary>
        public bool SaveDataSet { get; set; } = true;

        public bool IsDemoMode { get; set; }

        public bool IsShowError { get; set; }

        /// <summary>
        /// Set from another thread to stop the import at its next CheckCancel.
        /// </summary>
        public bool CancellationPending { get; set; }

        /// <summary>
        /// Destination of the log lines (LogSystem destination, e.g. the log control's name).
        /// </summary>
        public string LogDestination { get; set; } = "";

        /// <summary>
        /// Raised for every log line besides the LogSystem output.
        /// </summary>
        public event Action<string, LogLevel> Log;

        public virtual void FillStructure(string address)
        {
            importFormStructure.FillStructure(address);
        }

        /// <summary>
        /// Opens the data set on the database. Forms call it first from their own FillDataBase.
        /// </summary>
        public virtual void FillDataBase(string dbPath, string dbClientLibPath = null, string dbCachePath = null)
        {
            set = Global.CreateDBSet(dbPath, dbClientLibPath);
        }

        /// <summary>
        /// Runs the whole import the way the import screen does.
        /// </summary>
        public void Import(string address, string dbPath, string dbClientLibPath = null, string dbCachePath = null)
        {
            ImportCore.Logs.ConnectedImportForm = this;
            OnLog("Чтение источника \"" + address + "\"...", LogLevel.Info);
            FillStructure(address);
            CheckCancel();
            OnLog("Запись в базу данных...", LogLevel.Info);
            FillDataBase(dbPath, dbClientLibPath, dbCachePath);
            if (SaveDataSet && set != null) Save();
            OnLog("Загрузка завершена.", LogLevel.Info);
        }

        internal void OnLog(string text, LogLevel level = LogLevel.Info)
        {
            FenveVik.AppSettings.AppContextHelper.Context.LogSystem.Log(text, level, LogDestination, true);
            Log?.Invoke(text, level);
        }

        internal void Save()
        {
            set.Save();
        }

        /// <summary>
        /// Saves and empties the set, so a long import does not hold every row in memory.
        /// </summary>
        internal void SaveAndClear()
        {
            set.Save();
            set.Clear();
        }

        internal void CheckCancel()
        {
            if (CancellationPending) throw new OperationCanceledException("Обработка отменена пользователем.");
        }

        public virtual void Dispose()
        {
            if (importFormStructure != null) importFormStructure.Dispose();
            if (set != null) set.Dispose();
        }

        #region ImportType -> Form_X, Setting_X

        static readonly Dictionary<ImportType, Type> formTypes = new Dictionary<ImportType, Type>
        {
            { ImportType.form2, typeof(Form_form2) },
            { ImportType.epassport, typeof(Form_epassport) },
            { ImportType.reformagkh, typeof(Form_reformagkh) },
            { ImportType.jilfond, typeof(Form_jilfond) },
            { ImportType.template731, typeof(Form_template731) },
            { ImportType.gkhkhv, typeof(Form_gkhkhv) },
            { ImportType.rosreestr, typeof(Form_rosreestr) },
            { ImportType.kr, typeof(Form_kr) },
            { ImportType.tr, typeof(Form_tr) },
            { ImportType.to, typeof(Form_to) },
            { ImportType.reformagkh_template, typeof(Form_reformagkh_template) },
            { ImportType.reformagkh_api, typeof(Form_reformagkh_api) },
            { ImportType.gis_api, typeof(Form_gis_api) },
            { ImportType.gis_http, typeof(Form_gis_http) },
            { ImportType.gis_template, typeof(Form_gis_template) },
            { ImportType.FENVATIADataPool, typeof(Form_FENVATIADataPool) },
            { ImportType.reformagkh_org, typeof(Form_reformagkh_org) },
            { ImportType.OneS77, typeof(Form_1C77) },
            { ImportType.OneS83, typeof(Form_1C83) },
        };

        static readonly Dictionary<ImportType, Type> settingTypes = new Dictionary<ImportType, Type>
        {
            { ImportType.reformagkh, typeof(Setting_reformagkh) },
            { ImportType.template731, typeof(Setting_template731) },
            { ImportType.gkhkhv, typeof(Setting_gkhkhv) },
            { ImportType.rosreestr, typeof(Setting_rosreestr) },
            { ImportType.reformagkh_template, typeof(Setting_reformagkh_template) },
            { ImportType.reformagkh_api, typeof(Setting_reformagkh_api) },
            { ImportType.gis_api, typeof(Setting_gis_api) },
            { ImportType.gis_http, typeof(Setting_gis_http) },
            { ImportType.gis_template, typeof(Setting_gis_template) },
            { ImportType.FENVATIADataPool, typeof(Setting_FENVATIADataPool) },
            { ImportType.reformagkh_org, typeof(Setting_reformagkh_org) },
            { ImportType.OneS77, typeof(Setting_1C77) },
            { ImportType.OneS83, typeof(Setting_1C83) },
        };

        /// <summary>
        /// The Form_X type that imports the source, or null for a source without one.
        /// </summary>
        public static Type GetFormType(ImportType importType)
        {
            Type type;
            return formTypes.TryGetValue(importType, out type) ? type : null;
        }

        /// <summary>
        /// A new Setting_X with its defaults, or null for a source that has no settings (the file
        /// sources form2, epassport, jilfond, kr, tr, to).
        /// </summary>
        public static ImportSettingBase CreateSetting(ImportType importType)
        {
            Type type;
            return settingTypes.TryGetValue(importType, out type) ? (ImportSettingBase)Activator.CreateInstance(type, true) : null;
        }

        /// <summary>
        /// A new Form_X for the source with the given settings (a new Setting_X when null).
        /// </summary>
        public static ImportBase Create(ImportType importType, ImportSettingBase setting = null)
        {
            Type type = GetFormType(importType);
            if (type == null) throw new NotSupportedException("Источник \"" + importType + "\" не поддерживается");
            var form = (ImportBase)Activator.CreateInstance(type, true);
            form.importSetting = setting ?? CreateSetting(importType);
            return form;
        }

        #endregion
    }
}
