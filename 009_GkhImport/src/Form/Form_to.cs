/*
 * Imports one spreadsheet sheet as the "ТО" record kind. The base class sets up the database
 * first. The first sheet of the parsed universal table then goes to the shared Form_kr filler, and
 * the result is saved.
 */
using GkhImport.FormStructure;

namespace GkhImport.Form
{
    class Form_to : ImportBase
    {
        /// <summary>
        /// The universal-table structure is created here so that the base import can fill it from
        /// the source file before FillDataBase reads Sheets.
        /// </summary>
        public Form_to() : base()
        {
            importFormStructure = new FormStructure.Structure_universaltable();
        }

        public override void FillDataBase(string dbPath, string dbClientLibPath = null, string dbCachePath = null)
        {
            base.FillDataBase(dbPath, dbClientLibPath, dbCachePath);
            Structure_universaltable structure = importFormStructure as FormStructure.Structure_universaltable;
            var sheet = structure.Sheets[0];
            // Only Sheets[0] is read, so any other sheets in the workbook are ignored. The "ТО"
            // literal is what separates this form from Form_tr, which calls the same Form_kr
            // helper.
            Form_kr.FillTable_KR_TR_TO(set, sheet, "ТО");
            Save();
        }
    }
}
