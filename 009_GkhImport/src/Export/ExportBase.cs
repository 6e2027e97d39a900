/*
 * Base for export jobs: it keeps a database set opened by FillDBSet and an export structure filled
 * from an address, sends log text to the application's log system, and lets a caller stop work by
 * setting CancellationPending, which CheckCancel turns into an exception. Dispose releases the
 * database set.
 */
using System;
using System.Collections.Generic;
using FenveVik;
using FenveVik.Logging;

namespace GkhImport.Export
{
    public abstract class ExportBase : IDisposable
    {
        internal DBSetExtension.DBSet set;

        internal IExportStructure exportFormStructure;

        protected ICollection<string> testingSheetsList = null;
        public IExportStructure ExportFormStructure { get => exportFormStructure; }

        public void FillStructure(string address)
        {
            exportFormStructure.FillStructure(address);
        }

        public ICollection<string> TestingSheetsList {
            get => testingSheetsList;
            set => testingSheetsList = value;
        }

        public virtual void FillDBSet(string dbPath, string dbClientLibPath = null)
        {
            set = Global.CreateDBSet(dbPath, dbClientLibPath);
        }

        public virtual void Dispose()
        {
            // The set is disposed only if FillDBSet has run. GC.Collect then forces a full
            // collection.
            if (set != null) set.Dispose();
            GC.Collect();
        }

        internal void OnLog(string text, LogLevel level)
        {
            FenveVik.AppSettings.AppContextHelper.Context.LogSystem.Log(text, level, "", true);
        }

        public bool CancellationPending { get; set; } = false;

        internal void CheckCancel()
        {
            // Throws a plain Exception carrying the cancellation message, so any handler that
            // catches Exception also catches a cancel.
            if (CancellationPending) throw new Exception("Обработка отменена пользователем.");
        }
    }
}
