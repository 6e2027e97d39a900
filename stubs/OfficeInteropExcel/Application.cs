// Stand-in for Microsoft.Office.Interop.Excel (Excel over COM is not to be had here): Application,
// Workbooks, Workbook and Sheets as 009's ExcelInteropWorker uses them, on NPOI workbooks in memory.
// There is no window: showing the application (Visible) writes its new workbooks beside the program, and Hwnd is -1,
// a handle that no process has.
using System.Collections.Generic;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        public bool UserControl { get; set; }

        public bool DisplayAlerts { get; set; }

        private bool visible;

        /// <summary>
        /// Showing the application shows its new workbooks: each is written to the current folder as Книга1.xlsx,
        /// Книга2.xlsx, ... (the names Excel gives new books), as it stands at that moment.
        /// </summary>
        public bool Visible
        {
            get => visible;
            set { visible = value; if (value) Workbooks.Show(); }
        }

        /// <summary>
        /// How many sheets Workbooks.Add gives a new workbook.
        /// </summary>
        public int SheetsInNewWorkbook { get; set; } = 1;

        public int Hwnd => -1;

        public Workbooks Workbooks { get; }

        public void Quit()
        {
            Workbooks.Close();
        }
    }

    public class Workbooks
    {
        private readonly Application application;

        private readonly List<Workbook> workbooks = new List<Workbook>();

        internal Workbooks(Application application)
        {
            this.application = application;
        }

        /// <summary>
        /// Reads the whole file (.xls or .xlsx); the other arguments mean nothing here.
        /// </summary>
        public Workbook Open(string Filename, object a2, object ReadOnly, object a4, object a5, object a6, object a7,
            object a8, object a9, object a10, object a11, object a12, object a13, object a14, object a15)
        {
            using (var stream = new MemoryStream(File.ReadAllBytes(Filename)))
                return Keep(new Workbook(WorkbookFactory.Create(stream)));
        }

        /// <summary>
        /// A new .xlsx workbook with Application.SheetsInNewWorkbook sheets.
        /// </summary>
        public Workbook Add(object Template)
        {
            var book = new XSSFWorkbook();
            for (int i = 1; i <= application.SheetsInNewWorkbook; i++)
                book.CreateSheet("Sheet" + i);
            return Keep(new Workbook(book) { Number = ++added });
        }

        private static int added;

        internal void Show()
        {
            foreach (var workbook in workbooks.FindAll(p => p.Number > 0))
                using (var stream = File.Create("Книга" + workbook.Number + ".xlsx")) workbook.Book.Write(stream, false);
        }

        private Workbook Keep(Workbook workbook)
        {
            workbooks.Add(workbook);
            return workbook;
        }

        /// <summary>
        /// Closes every workbook without saving it.
        /// </summary>
        public void Close()
        {
            workbooks.ForEach(p => p.Close(false, null, null));
            workbooks.Clear();
        }
    }

    public interface _Workbook
    {
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public class Workbook : _Workbook
    {
        internal readonly IWorkbook Book;

        private readonly Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();

        internal Workbook(IWorkbook book)
        {
            Book = book;
            Sheets = new Sheets(this);
        }

        public Sheets Sheets { get; }

        /// <summary>
        /// The number of a new workbook (Книга1, Книга2, ...); 0 for one opened from a file.
        /// </summary>
        internal int Number { get; set; }

        /// <summary>
        /// The workbook is dropped unsaved, as the caller asks.
        /// </summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            Book.Close();
        }

        /// <summary>
        /// A copy of the style changed by change, one per style and key.
        /// </summary>
        internal ICellStyle Restyle(ICellStyle style, string key, System.Action<ICellStyle> change)
        {
            key = style.Index + "|" + key;
            if (!styles.TryGetValue(key, out var result))
            {
                result = Book.CreateCellStyle();
                result.CloneStyleFrom(style);
                change(result);
                styles[key] = result;
            }
            return result;
        }
    }

    public class Sheets
    {
        private readonly Workbook workbook;

        private readonly Dictionary<ISheet, Worksheet> worksheets = new Dictionary<ISheet, Worksheet>();

        internal Sheets(Workbook workbook)
        {
            this.workbook = workbook;
        }

        public int Count => workbook.Book.NumberOfSheets;

        /// <summary>
        /// By 1-based index.
        /// </summary>
        public Worksheet this[object Index]
        {
            get
            {
                ISheet sheet = workbook.Book.GetSheetAt(System.Convert.ToInt32(Index) - 1);
                if (!worksheets.TryGetValue(sheet, out var worksheet))
                    worksheets[sheet] = worksheet = new Worksheet(workbook, sheet);
                return worksheet;
            }
        }
    }
}
