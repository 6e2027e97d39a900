/*
 * Opens an Excel workbook through ExcelInteropWorkerX and picks the first sheet that the
 * subclass's CheckName accepts. It then lets the subclass set up its columns through InitColumns.
 * ColumnDescriptions is filled lazily from GetColumnsColumnDescriptions on first read, unless a
 * value was assigned before that.
 */
using System.Collections.Generic;
using System.IO;
using FenveVik.Excel;
using GisGkhHttp.ExcelTemplate;

namespace GisGkhHttp.ExportData
{
    public abstract class ExportDataReaderBase
    {
        protected string _fileName;
        private ExcelInteropWorkerX workerWorkBook;
        private readonly ExcelInteropWorkerSheet wsCommon;
        private List<ColumnDescription> columnDescriptions;
        public List<ColumnDescription> ColumnDescriptions { get { return columnDescriptions ?? (columnDescriptions = GetColumnsColumnDescriptions()); } set { columnDescriptions = value; } }
        protected ExcelInteropWorkerX Workbook { get => workerWorkBook; }
        public ExcelInteropWorkerSheet WsCommon { get => wsCommon; }

        protected abstract List<ColumnDescription> GetColumnsColumnDescriptions();
        protected abstract void InitColumns();
        protected abstract bool CheckName(ExcelInteropWorkerSheet workSheet);

        /// <summary>
        /// Both overrides run here, before the derived constructor body, so they cannot rely on
        /// state set there. If no sheet matches, WsCommon stays null and InitColumns still runs.
        /// </summary>
        public ExportDataReaderBase(string fileName)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException("HouseExportDataReader(string fileName): Не найден файл \\'" + fileName + "\\'");
            _fileName = fileName;

            workerWorkBook = new ExcelInteropWorkerX(_fileName);
            foreach (ExcelInteropWorkerSheet sheet in Workbook)
            {
                if (CheckName(sheet))
                {
                    wsCommon = sheet;
                    break;
                }
            }

            InitColumns();
        }

        /// <summary>
        /// Calls ToString directly, so a null cell value throws instead of giving an empty string.
        /// </summary>
        protected string GetCellData(int row, int col)
            => ((object)WsCommon[row, col]).ToString();
    }
}
