/*
 * Builds Word acts for residential buildings from a .doc template after loading data through
 * LoadExcelFile. The first page holds a property grid bound to importSetting, whose two visible
 * switches decide whether the load reads Excel and whether acts are built afterwards; the second
 * page lists homes with checkboxes. The checked addresses are saved to HomeListAkt.txt in the
 * working directory, which both the list page (to pre-check items) and CreateAkts (to choose
 * homes) read. For each chosen home CreateAkts copies Res\Акт.doc, fills DOCPROPERTY fields found
 * by SetFieldText and GetWordFieldName, and adds rows to the document's first table. An error on
 * one home is written to the output box and the loop moves on to the next home.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GkhImport;
using GkhImport.FormSetting;
using ObmeVio.Controls.Importer;
using ObmeVio.DBModel;
using FenveVik;
using FenveVik.AppSettings;
using FenveVik.DBSetExtension;
using FenveVik.Export;
using FenveVik.Logging;
using Microsoft.Office.Interop.Word;
using WordLibrary;
using DBRepository = ObmeVio.DBModel.Repository.DBRepository;
using FbDBInfo = ObmeVio.DBModel.Repository.FbDBInfo;

namespace ObmeVio.Controls
{

    public partial class AktGenerator : CustomUserControl
    {
        const string ExcelPathName = "Excel";
        /// <summary>
        /// Relative path "Excel\Выгрузка на сайт", resolved against the process's current directory
        /// and passed to LoadExcelFile as the import folder.
        /// </summary>
        private string ImportDirectory => Path.Combine(ExcelPathName, "Выгрузка на сайт");
        

        public AktGenerator()
        {
            InitializeComponent();
            // btnReturn is wired here rather than in InitializeComponent, which wires every other
            // button.
            btnReturn.Click += btnReturn_Click;
        }

        /// <summary>
        /// Full path StartupPath\DefaultPath\DefaultFileName, set in AktGenerator_Load; the home
        /// list reads the database at this path, so it is null until Load has run.
        /// </summary>
        public string beReformaBDPathText { get; private set; }


        /// <summary>
        /// Settings object shown in propertyGrid1: the inherited options are re-declared with
        /// Browsable(false) so the grid hides them, and the two new switches are shown as Да/Нет
        /// through BooleanTypeConverter.
        /// </summary>
        private class Setting_reformagkh_template1 : Setting_reformagkh_template
        {
            public Setting_reformagkh_template1()
            {
                // Both switches start on, so a fresh screen loads from Excel and then builds acts.
                CreateActs = true;
                LoadFromExcel = true;
            }

            [Browsable(false)]
            public new bool ClearUserData
            {
                get { return base.ClearUserData; }
                set { base.ClearUserData = value; }
            }

            [Browsable(false)]
            public override ImportType ImportType => base.ImportType;


            [Browsable(false)]
            [DisplayName("Вертикальная вкладка Факт выполненных работ")]
            [Description("")]
            [TypeConverter(typeof(BooleanTypeConverter))]
            public new bool VerticalCompleteFactWorkSheet
            {
                get { return base.VerticalCompleteFactWorkSheet; }
                set { base.VerticalCompleteFactWorkSheet = value; }
            }

            [Browsable(false)]
            [DisplayName("Вертикальная вкладка Выполнемые работы")]
            [Description("")]
            [TypeConverter(typeof(BooleanTypeConverter))]
            public new bool VerticalCompleteWorkSheet
            {
                get { return base.VerticalCompleteWorkSheet; }
                set { base.VerticalCompleteWorkSheet = value; }
            }

            [Browsable(false)]
            [DisplayName("Вертикальная вкладка Лифты")]
            [Description("")]
            [TypeConverter(typeof(BooleanTypeConverter))]
            public new bool VerticalLiftSheet
            {
                get { return base.VerticalLiftSheet; }
                set { base.VerticalLiftSheet = value; }
            }

            [DisplayName("Загружать из Excel")]
            [Description("")]
            [TypeConverter(typeof(BooleanTypeConverter))]
            public bool LoadFromExcel { get; set; }

            [DisplayName("Формировать акты")]
            [Description("")]
            [TypeConverter(typeof(BooleanTypeConverter))]
            public bool CreateActs { get; set; }
        }

        /// <summary>
        /// The only instance shown in the grid; btnStart_Click reads just LoadFromExcel and
        /// CreateActs from it and builds a separate settings object for the load itself.
        /// </summary>
        private readonly Setting_reformagkh_template1 importSetting = new Setting_reformagkh_template1();

        /// <summary>
        /// Page to return to from the home list; set on Load and each time the list opens, read by
        /// Cancel and Apply.
        /// </summary>
        public TabPage prevTab { get; private set; }

        private void btnHomeList_Click(object sender, EventArgs e)
        {
            // Keeps homes whose HOME_ADDRESSREFORMAIN is non-empty and orders them by
            // HOME_ADDRESS, so the list shows only homes with that value filled.
            object[] homeList = ((IBindingList)DBModel.RepositoryFactory.CreateRepository(FbDBInfo.CreateFromFullPath(beReformaBDPathText)).GetAllHome())
                .Cast<object>().ToArray()
                .Where((object h) => { return !string.IsNullOrEmpty(DBRepository.GetStringValue(h, "HOME_ADDRESSREFORMAIN")); }).ToArray()
                .OrderBy((object h) => { return DBRepository.GetStringValue(h, "HOME_ADDRESS"); }).ToArray();
            string[] allowedHomeList = null;
            string fileName = "HomeListAkt.txt";

            // Without the file every home starts checked; with it only addresses listed in it stay
            // checked.
            if (File.Exists(fileName))
            {
                allowedHomeList = File.ReadAllLines(fileName, System.Text.Encoding.UTF8);
            }

            listViewHomeList.BeginUpdate();
            listViewHomeList.Items.Clear();
            foreach (object h in homeList)
            {
                string address = DBRepository.GetStringValue(h, "HOME_ADDRESS");
                ListViewItem item = new ListViewItem(address);
                listViewHomeList.Items.Add(item);
                item.Checked = true;
                // Array Contains uses exact, case-sensitive matching here, while CreateAkts
                // compares addresses ignoring case.
                if (allowedHomeList != null && !allowedHomeList.Contains(address))
                {
                    item.Checked = false;
                }
            }
            listViewHomeList.EndUpdate();
            // Remembered so Cancel and Apply can switch back; tabs are hidden, so pages change
            // only through SelectedTab.
            prevTab = tablessControl1.SelectedTab;
            tablessControl1.SelectedTab = tabPage2;
        }

        /// <summary>
        /// Checks every item; nothing is saved until Apply.
        /// </summary>
        private void btnHomeListSelectAll_Click(object sender, EventArgs e)
        {
            listViewHomeList.BeginUpdate();
            for (int i = 0; i < listViewHomeList.Items.Count; i++)
            {
                listViewHomeList.Items[i].Checked = true;
            }
            listViewHomeList.EndUpdate();
        }

        /// <summary>
        /// Unchecks every item; nothing is saved until Apply.
        /// </summary>
        private void btnHomeListDeselectAll_Click(object sender, EventArgs e)
        {
            listViewHomeList.BeginUpdate();
            for (int i = 0; i < listViewHomeList.Items.Count; i++)
            {
                listViewHomeList.Items[i].Checked = false;
            }
            listViewHomeList.EndUpdate();
        }

        /// <summary>
        /// Leaves HomeListAkt.txt untouched, so the checkbox changes made on this page are dropped.
        /// </summary>
        private void btnHomeListCancel_Click(object sender, EventArgs e)
        {
            tablessControl1.SelectedTab = prevTab;
        }

        private void btnHomeListApply_Click(object sender, EventArgs e)
        {
            // Collects checked item texts in list order; an all-unchecked list gives an empty
            // array.
            List<string> addrList = new List<string>();
            for (int i = 0; i < listViewHomeList.Items.Count; i++)
            {
                if (listViewHomeList.Items[i].Checked)
                    addrList.Add(listViewHomeList.Items[i].Text);
            }
            string[] resAddrList = addrList.ToArray();
            addrList.Clear();
  

            string fileName = "HomeListAkt.txt";
            string fileNameBlack = "HomeBlackListAkt.txt";
            // File.Delete does not throw when the file is absent, so both deletes work on a first
            // run; the black list file is removed every time a list is applied.
            File.Delete(fileNameBlack);
            File.Delete(fileName);
            // An empty array still writes an (empty) file, and CreateAkts then skips every home
            // because its allow list is non-null but matches nothing.
            File.WriteAllLines(fileName, resAddrList, System.Text.Encoding.UTF8);
            
            tablessControl1.SelectedTab = prevTab;
        }

        private void AktGenerator_Load(object sender, EventArgs e)
        {
            // The database path is anchored at StartupPath, unlike the relative paths used by
            // btnStart_Click and CreateAkts.
            string beReformaBDPath = Path.Combine(System.Windows.Forms.Application.StartupPath, FbDBInfo.DefaultPath);
            beReformaBDPathText = Path.Combine(beReformaBDPath, FbDBInfo.DefaultFileName);

            propertyGrid1.SelectedObject = importSetting;

            prevTab = tablessControl1.SelectedTab;

            // Log messages at Info level and above go to the output box; Dispose removes this
            // destination again.
            AppContextHelper.Context.LogSystem.AddLogDest(new TextBoxLogger(LogLevel.Info, myTextBox2, "AktGenerator"));
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // Relative path to the database file handed to LoadExcelFile as its template.
            string template = @"Fb\Db\JKH_Clear.fdb";
            // Relative to the current directory, not prefixed with StartupPath as
            // beReformaBDPathText is.
            string targetPath = Path.Combine(FbDBInfo.DefaultPath, FbDBInfo.DefaultFileName);

            // A fresh settings object with the vertical-sheet flags and ClearUserData forced on;
            // these values do not come from the grid.
            Setting_reformagkh_template setting = new Setting_reformagkh_template();
            setting.VerticalCompleteFactWorkSheet = true;
            setting.VerticalCompleteWorkSheet = true;
            setting.VerticalLiftSheet = true;
            setting.ClearUserData = true;
            string importDirectory = ImportDirectory;

            // A false result stops here, so no acts are built after a failed load.
            bool res = LoadExcelFile(template, targetPath, importDirectory, setting, importSetting.LoadFromExcel, "AktGenerator");
            if (!res)
            {
                return;
            }

            if (importSetting.CreateActs)
            {
                CreateAkts();
            }
        }

        /// <summary>
        /// Runs on the UI thread: for each allowed home it produces Акты\&lt;name&gt;.doc and
        /// reports progress in myTextBox2.
        /// </summary>
        private void CreateAkts()
        {
            MyTextBox tp = myTextBox2;
            tp.Text += Environment.NewLine + "Формирование актов...";
            // Uses the factory's default repository, not the path held in beReformaBDPathText.
            DBModel.Repository.DBRepository repository = ObmeVio.DBModel.RepositoryFactory.CreateRepository();
            System.ComponentModel.IBindingList homes = repository.GetAllHome();
            if (!System.IO.Directory.Exists("Акты"))
            {
                System.IO.Directory.CreateDirectory("Акты");
            }
            string[] allows = null;
            // No file means no filter, so every home gets an act.
            if (System.IO.File.Exists("HomeListAkt.txt"))
            {
                allows = System.IO.File.ReadAllLines("HomeListAkt.txt", System.Text.Encoding.UTF8);
            }

            foreach (object home in homes)
            {
                string address = ObmeVio.DBModel.Repository.DBRepository.GetStringValue(home, "HOME_ADDRESS");
                // Address match ignores case with the invariant culture; e.g. "Ул. Лесная, 5" in
                // the file matches "ул. лесная, 5" from the database.
                if (allows != null && (!Array.Exists(allows, (string x) => { return string.Equals(x, address, StringComparison.InvariantCultureIgnoreCase); })))
                    continue;

                tp.Text += Environment.NewLine + address;
                // Lets the window process messages so the appended address shows while the loop
                // keeps the UI thread busy.
                System.Windows.Forms.Application.DoEvents();
                string fName = ReformaFilePathHelper882.CorrectPathName(address);
                string docFile = Path.Combine("Акты", fName) + ".doc";
                Microsoft.Office.Interop.Word.Application wordApp = null;
                Microsoft.Office.Interop.Word.Document doc = null;
                try
                {
                    // Only the first MKD record for the home's HOME_ID is used; if this throws,
                    // the catch logs it and the next home follows.
                    object mkd = repository.GetMKD(ObmeVio.DBModel.Repository.DBRepository.GetValue<long>(home, "HOME_ID"))[0];

                    // File.Copy without overwrite throws when the target exists, so an old act is
                    // deleted first.
                    if (System.IO.File.Exists(docFile))
                    {
                        System.IO.File.Delete(docFile);
                    }
                    System.IO.File.Copy("Res\\Акт.doc", docFile);
                    string path = Path.Combine(System.Windows.Forms.Application.StartupPath, docFile);
                    // A separate Word instance per home, released after saving or in the catch
                    // block.
                    wordApp = WordLibrary.WordLib.GetNewWordApplication();
                    doc = WordLibrary.WordLib.OpenDocument(wordApp, path);

                    // Field values are set by name through SetFieldText; names absent from the
                    // template are skipped silently.
                    System.Collections.Generic.IEnumerable<Field> fields = WordLibrary.WordLib.GetFields(doc).Cast<Field>();
                    SetFieldText(fields, "ADDRESS", address);
                    SetFieldText(fields, "HOMEADDR", address);
                    // CITY gets the text before the first comma, after ExtractCity removes every
                    // "г. ".
                    SetFieldText(fields, "CITY", ExtractCity(address));

                    long mkdId = ObmeVio.DBModel.Repository.DBRepository.GetValue<long>(mkd, "MKD_ID");
                    System.ComponentModel.IBindingList cwa = repository.GetMKDCompleteWorkAkt(mkdId);
                    // Without an act record the act fields keep the template's own text, but the
                    // work table below is still filled.
                    if (cwa.Count > 0)
                    {
                        object akt = cwa[0];
                        SetFieldText(fields, "AKTN", ObmeVio.DBModel.Repository.DBRepository.GetValue<string>(akt, "MKDCOMPLETEWORKAKT_AKTNUM"));

                        object aktDate = ObmeVio.DBModel.Repository.DBRepository.GetValue<object>(akt, "MKDCOMPLETEWORKAKT_AKTDATE");
                        string aktday = string.Empty;
                        string aktmonth = string.Empty;
                        string aktyear = string.Empty;

                        // A date that DBData.IsEmpty reports as empty leaves day, month and year
                        // as empty strings, which clears those fields.
                        if (!FenveVik.DBSetExtension.DBData.IsEmpty(aktDate))
                        {
                            System.DateTime aktDt = System.Convert.ToDateTime(aktDate);
                            // Day and month are zero-padded to two digits; e.g. 5 March 2021 gives
                            // "05", "03", "2021".
                            aktday = aktDt.Day.ToString().PadLeft(2, '0');
                            aktmonth = aktDt.Month.ToString().PadLeft(2, '0');
                            aktyear = aktDt.Year.ToString();
                        }


                        SetFieldText(fields, "AKTDATE_DAY", aktday);
                        SetFieldText(fields, "AKTDATE_MONTH", aktmonth);
                        SetFieldText(fields, "AKTDATE_YEAR", aktyear);


                        SetFieldText(fields, "FIO1", ObmeVio.DBModel.Repository.DBRepository.GetValue<string>(akt, "MKDCOMPLETEWORKAKT_FIOZAKAZ"));
                        SetFieldText(fields, "FLATN", ObmeVio.DBModel.Repository.DBRepository.GetValue<string>(akt, "MKDCOMPLETEWORKAKT_FLATNUM"));
                        SetFieldText(fields, "MANAGEBASE", ObmeVio.DBModel.Repository.DBRepository.GetValue<string>(akt, "MKDCOMPLETEWORKAKT_MANAGEBASE"));
                        SetFieldText(fields, "FIO2", ObmeVio.DBModel.Repository.DBRepository.GetValue<string>(akt, "MKDCOMPLETEWORKAKT_FIOISP"));
                        // Value 1 writes "ый" into OK1; any other value, 0 included, writes "ая".
                        if (ObmeVio.DBModel.Repository.DBRepository.GetValue<int>(akt, "MKDCOMPLETEWORKAKT_SEXISP") == 1)
                        {
                            SetFieldText(fields, "OK1", "ый");
                        }
                        else
                        {
                            SetFieldText(fields, "OK1", "ая");
                        }
                        SetFieldText(fields, "FIO3", ObmeVio.DBModel.Repository.DBRepository.GetValue<string>(akt, "MKDCOMPLETEWORKAKT_FIOPREDST"));
                        // Same rule for OK2: 1 writes "ий", any other value writes "ая".
                        if (ObmeVio.DBModel.Repository.DBRepository.GetValue<int>(akt, "MKDCOMPLETEWORKAKT_SEXPREDST") == 1)
                        {
                            SetFieldText(fields, "OK2", "ий");
                        }
                        else
                        {
                            SetFieldText(fields, "OK2", "ая");
                        }

                        SetFieldText(fields, "DOCUMENT", ObmeVio.DBModel.Repository.DBRepository.GetValue<string>(akt, "MKDCOMPLETEWORKAKT_DOCPREDST"));

                        SetFieldText(fields, "DOGN", ObmeVio.DBModel.Repository.DBRepository.GetValue<string>(akt, "MKDCOMPLETEWORKAKT_DOGNUM"));
                        SetFieldText(fields, "SUMM", ObmeVio.DBModel.Repository.DBRepository.GetValue<string>(akt, "MKDCOMPLETEWORKAKT_SUMM"));
                        SetFieldText(fields, "SUMMTEXT", ObmeVio.DBModel.Repository.DBRepository.GetValue<string>(akt, "MKDCOMPLETEWORKAKT_SUMMTXT"));


                        object dogDate = ObmeVio.DBModel.Repository.DBRepository.GetValue<object>(akt, "MKDCOMPLETEWORKAKT_DOGDATE");
                        string dogday = string.Empty;
                        string dogmonth = string.Empty;
                        string dogyear = string.Empty;

                        if (!FenveVik.DBSetExtension.DBData.IsEmpty(dogDate))
                        {
                            System.DateTime dogDt = System.Convert.ToDateTime(dogDate);
                            dogday = dogDt.Day.ToString().PadLeft(2, '0');
                            dogmonth = dogDt.Month.ToString().PadLeft(2, '0');
                            dogyear = dogDt.Year.ToString();
                        }
                        // The field names are spelled DOGDTAE_* and must match the template's
                        // DOCPROPERTY names exactly.
                        SetFieldText(fields, "DOGDTAE_DAY", dogday);
                        SetFieldText(fields, "DOGDTAE_MONTH", dogmonth);
                        SetFieldText(fields, "DOGDTAE_YEAR", dogyear);

                        object per1dt = ObmeVio.DBModel.Repository.DBRepository.GetValue<object>(akt, "MKDCOMPLETEWORKAKT_PERIODS");
                        string per1day = string.Empty;
                        string per1month = string.Empty;
                        string per1year = string.Empty;
                        if (!FenveVik.DBSetExtension.DBData.IsEmpty(per1dt))
                        {
                            System.DateTime perDt = System.Convert.ToDateTime(per1dt);
                            per1day = perDt.Day.ToString().PadLeft(2, '0');
                            per1month = perDt.Month.ToString().PadLeft(2, '0');
                            per1year = perDt.Year.ToString();
                        }

                        SetFieldText(fields, "PERIOD1_DAY", per1day);
                        SetFieldText(fields, "PERIOD1_MONTH", per1month);
                        SetFieldText(fields, "PERIOD1_YEAR", per1year);

                        object per2dt = ObmeVio.DBModel.Repository.DBRepository.GetValue<object>(akt, "MKDCOMPLETEWORKAKT_PERIODPO");
                        string per2day = string.Empty;
                        string per2month = string.Empty;
                        string per2year = string.Empty;
                        if (!FenveVik.DBSetExtension.DBData.IsEmpty(per2dt))
                        {
                            System.DateTime perDt = System.Convert.ToDateTime(per2dt);
                            per2day = perDt.Day.ToString().PadLeft(2, '0');
                            per2month = perDt.Month.ToString().PadLeft(2, '0');
                            per2year = perDt.Year.ToString();
                        }
                        SetFieldText(fields, "PERIOD2_DAY", per2day);
                        SetFieldText(fields, "PERIOD2_MONTH", per2month);
                        SetFieldText(fields, "PERIOD2_YEAR", per2year);
                    }

                    var mkdsw_all = repository.GetMKDCompleteSubWork(mkdId).Cast<object>();

                    // Word tables are 1-based, so this is the document's first table; row 1 is
                    // left untouched and data starts in row 2.
                    Microsoft.Office.Interop.Word.Table t = doc.Tables[1];
                    // Only sub-works whose MKDCOMPLETESUBWORK_CURRENT is 0 go into the table; the
                    // filter is lazy, so Count and ElementAt rerun it on each pass.
                    var mkdsw = mkdsw_all.Where((object sb) => { return ObmeVio.DBModel.Repository.DBRepository.GetValue<int>(sb, "MKDCOMPLETESUBWORK_CURRENT") == 0; });
                    for (int i = 0; i < mkdsw.Count(); i++)
                    {
                        object r = mkdsw.ElementAt(i);
                        // A row is added before the last row for every item except the last, so
                        // the template's one data row plus the added ones give exactly one row per
                        // item; e.g. 3 items: 2 rows grow to 3, then 4, and the third item fills
                        // row 4 with no add. With no items the loop is skipped and the template
                        // row stays as it is.
                        if (i < mkdsw.Count() - 1)
                        {
                            object beforeRow = t.Rows[t.Rows.Count];
                            t.Rows.Add(ref beforeRow);
                        }
                        t.Cell(i + 2, 1).Range.Text = ObmeVio.DBModel.Repository.DBRepository.GetStringValue(r, "MKDCOMPLETESUBWORK_WORKNAME");
                        t.Cell(i + 2, 2).Range.Text = ObmeVio.DBModel.Repository.DBRepository.GetStringValue(r, "MKDCOMPLETESUBWORK_PERIODIC");
                        t.Cell(i + 2, 3).Range.Text = ObmeVio.DBModel.Repository.DBRepository.GetStringValue(r, "UNIT_NAME");
                        t.Cell(i + 2, 4).Range.Text = ObmeVio.DBModel.Repository.DBRepository.GetStringValue(r, "MKDCOMPLETESUBWORK_UNITCOST");
                        t.Cell(i + 2, 5).Range.Text = ObmeVio.DBModel.Repository.DBRepository.GetStringValue(r, "MKDCOMPLETESUBWORK_COST");
                    }
                    // The document is saved in place at the copied path before Word is released.
                    doc.Save();
                    WordLibrary.WordLib.ReleaseWord(wordApp, doc);
                }
                catch (Exception ex)
                {
                    // wordApp is null when the failure came before Word was started, e.g. in
                    // GetMKD or the file copy, so there is nothing to release.
                    if (wordApp != null)
                    {
                        WordLibrary.WordLib.ReleaseWord(wordApp, doc);
                    }
                    MyTextBox errorBox = myTextBox2;
                    errorBox.Text += Environment.NewLine + "При формировании акта произошла ошибка: " + ex.Message;
                }
            }
            MyTextBox doneBox = myTextBox2;
            doneBox.Text += Environment.NewLine + "Акты сформированы";
        }

        /// <summary>
        /// Sets the displayed result of the first field whose GetWordFieldName equals fieldName
        /// exactly; a missing field is not an error.
        /// </summary>
        private static void SetFieldText(System.Collections.Generic.IEnumerable<Field> fields, string fieldName, string value)
        {
            Field field = fields.FirstOrDefault((Field f) => { return GetWordFieldName(f) == fieldName; });
            if (field != null)
            {
                field.Result.Text = value;
            }
        }

        /// <summary>
        /// Removes every "г. " in the string, not just a leading one, then cuts at the first comma;
        /// e.g. "г. Город, ул. Лесная, 5" gives "Город", and text without a comma comes back whole
        /// after the removal.
        /// </summary>
        private static string ExtractCity(string address)
        {
            address = address.Replace("г. ", "");
            int commaIndex = address.IndexOf(',');
            if (commaIndex < 0)
            {
                return address;
            }
            return address.Substring(0, commaIndex);
        }


        /// <summary>
        /// Splits the field code on spaces; e.g. "DOCPROPERTY ADDRESS \* MERGEFORMAT" gives
        /// "ADDRESS". Any field whose first word is not DOCPROPERTY gets an empty name and never
        /// matches. A code with no words makes codes[0] throw, which CreateAkts catches for that
        /// home.
        /// </summary>
        private static string GetWordFieldName(Field field)
        {
            string[] codes = field.Code.Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (codes[0] == "DOCPROPERTY")
            {
                return codes[1];
            }
            return string.Empty;
        }

        #region Designer

        /// <summary>
        /// Disposes designer components when present, then detaches the output box from the log
        /// system.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The log destination added in AktGenerator_Load goes with the screen.
            if (disposing) AppContextHelper.Context.LogSystem.DeleteLogDest(myTextBox2);
            base.Dispose(disposing);
        }



        /// <summary>
        /// Designer layout: page 1 holds the home-list button, the output box, the property grid
        /// and Start/Return; page 2 holds the checkbox list with select, clear, cancel and apply
        /// buttons. ShowTabs is false, so only code switches pages.
        /// </summary>
        private void InitializeComponent()
        {
            this.tablessControl1 = new ObmeVio.Controls.TablessControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnReturn = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.myTextBox2 = new ObmeVio.Controls.MyTextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.btnHomeListCancel = new System.Windows.Forms.Button();
            this.btnHomeListApply = new System.Windows.Forms.Button();
            this.btnHomeListDeselectAll = new System.Windows.Forms.Button();
            this.btnHomeListSelectAll = new System.Windows.Forms.Button();
            this.listViewHomeList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.tablessControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tablessControl1
            // 
            this.tablessControl1.Controls.Add(this.tabPage1);
            this.tablessControl1.Controls.Add(this.tabPage2);
            this.tablessControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablessControl1.Location = new System.Drawing.Point(0, 0);
            this.tablessControl1.Name = "tablessControl1";
            this.tablessControl1.SelectedIndex = 0;
            this.tablessControl1.ShowTabs = false;
            this.tablessControl1.Size = new System.Drawing.Size(909, 373);
            this.tablessControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.tableLayoutPanel1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(901, 347);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 268F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 436F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.propertyGrid1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.button1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(895, 341);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 3);
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 104F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel2.Controls.Add(this.btnReturn, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnStart, 2, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(3, 308);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(889, 30);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // btnReturn
            // 
            this.btnReturn.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReturn.Location = new System.Drawing.Point(802, 3);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(84, 24);
            this.btnReturn.TabIndex = 0;
            this.btnReturn.Text = "Вернуться";
            this.btnReturn.UseVisualStyleBackColor = true;
            // 
            // btnStart
            // 
            this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnStart.Location = new System.Drawing.Point(698, 3);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(98, 24);
            this.btnStart.TabIndex = 1;
            this.btnStart.Text = "Начать";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.propertyGrid1.Location = new System.Drawing.Point(462, 3);
            this.propertyGrid1.Name = "propertyGrid1";
            this.tableLayoutPanel1.SetRowSpan(this.propertyGrid1, 2);
            this.propertyGrid1.Size = new System.Drawing.Size(430, 299);
            this.propertyGrid1.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(3, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(232, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Список выгружаемых домов";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btnHomeList_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.groupBox1, 2);
            this.groupBox1.Controls.Add(this.myTextBox2);
            this.groupBox1.Location = new System.Drawing.Point(3, 32);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(453, 270);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Окно вывода";
            // 
            // myTextBox2
            // 
            this.myTextBox2.BackColor = System.Drawing.Color.White;
            this.myTextBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myTextBox2.Font = new System.Drawing.Font("Consolas", 9.75F);
            this.myTextBox2.Location = new System.Drawing.Point(3, 16);
            this.myTextBox2.Multiline = true;
            this.myTextBox2.Name = "myTextBox2";
            this.myTextBox2.ReadOnly = true;
            this.myTextBox2.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.myTextBox2.Size = new System.Drawing.Size(447, 251);
            this.myTextBox2.TabIndex = 14;
            this.myTextBox2.WordWrap = false;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.btnHomeListCancel);
            this.tabPage2.Controls.Add(this.btnHomeListApply);
            this.tabPage2.Controls.Add(this.btnHomeListDeselectAll);
            this.tabPage2.Controls.Add(this.btnHomeListSelectAll);
            this.tabPage2.Controls.Add(this.listViewHomeList);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(581, 249);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            // 
            // btnHomeListCancel
            // 
            this.btnHomeListCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHomeListCancel.Location = new System.Drawing.Point(213, 201);
            this.btnHomeListCancel.Name = "btnHomeListCancel";
            this.btnHomeListCancel.Size = new System.Drawing.Size(178, 42);
            this.btnHomeListCancel.TabIndex = 9;
            this.btnHomeListCancel.Text = "Отмена";
            this.btnHomeListCancel.UseVisualStyleBackColor = true;
            this.btnHomeListCancel.Click += new System.EventHandler(this.btnHomeListCancel_Click);
            // 
            // btnHomeListApply
            // 
            this.btnHomeListApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHomeListApply.Location = new System.Drawing.Point(397, 201);
            this.btnHomeListApply.Name = "btnHomeListApply";
            this.btnHomeListApply.Size = new System.Drawing.Size(178, 42);
            this.btnHomeListApply.TabIndex = 8;
            this.btnHomeListApply.Text = "Применить";
            this.btnHomeListApply.UseVisualStyleBackColor = true;
            this.btnHomeListApply.Click += new System.EventHandler(this.btnHomeListApply_Click);
            // 
            // btnHomeListDeselectAll
            // 
            this.btnHomeListDeselectAll.Location = new System.Drawing.Point(111, 4);
            this.btnHomeListDeselectAll.Name = "btnHomeListDeselectAll";
            this.btnHomeListDeselectAll.Size = new System.Drawing.Size(102, 23);
            this.btnHomeListDeselectAll.TabIndex = 7;
            this.btnHomeListDeselectAll.Text = "Снять все";
            this.btnHomeListDeselectAll.UseVisualStyleBackColor = true;
            this.btnHomeListDeselectAll.Click += new System.EventHandler(this.btnHomeListDeselectAll_Click);
            // 
            // btnHomeListSelectAll
            // 
            this.btnHomeListSelectAll.Location = new System.Drawing.Point(3, 4);
            this.btnHomeListSelectAll.Name = "btnHomeListSelectAll";
            this.btnHomeListSelectAll.Size = new System.Drawing.Size(102, 23);
            this.btnHomeListSelectAll.TabIndex = 6;
            this.btnHomeListSelectAll.Text = "Выбрать все";
            this.btnHomeListSelectAll.UseVisualStyleBackColor = true;
            this.btnHomeListSelectAll.Click += new System.EventHandler(this.btnHomeListSelectAll_Click);
            // 
            // listViewHomeList
            // 
            this.listViewHomeList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewHomeList.CheckBoxes = true;
            this.listViewHomeList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewHomeList.FullRowSelect = true;
            this.listViewHomeList.GridLines = true;
            this.listViewHomeList.Location = new System.Drawing.Point(3, 33);
            this.listViewHomeList.MultiSelect = false;
            this.listViewHomeList.Name = "listViewHomeList";
            this.listViewHomeList.Size = new System.Drawing.Size(574, 160);
            this.listViewHomeList.TabIndex = 5;
            this.listViewHomeList.UseCompatibleStateImageBehavior = false;
            this.listViewHomeList.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Адрес";
            this.columnHeader1.Width = 646;
            // 
            // AktGenerator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablessControl1);
            this.Name = "AktGenerator";
            this.Size = new System.Drawing.Size(909, 373);
            this.Load += new System.EventHandler(this.AktGenerator_Load);
            this.tablessControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Never assigned in InitializeComponent, so the null check in Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button btnReturn;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox groupBox1;
        private MyTextBox myTextBox2;
        private TablessControl tablessControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btnHomeListDeselectAll;
        private System.Windows.Forms.Button btnHomeListSelectAll;
        private System.Windows.Forms.ListView listViewHomeList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button btnHomeListCancel;
        private System.Windows.Forms.Button btnHomeListApply;

        #endregion

        #region TypeConverter

        /// <summary>
        /// Shows booleans in the property grid as Да/Нет and parses them back.
        /// </summary>
        private class BooleanTypeConverter : BooleanConverter
        {
            private const string on = "Да";
            private const string off = "Нет";

            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
            {
                // Ignores destType and culture: false gives "Нет", true gives "Да".
                if (!(bool)value)
                    return off;
                else
                    return on;
            }

            public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            {
                // Only the exact string "Да" gives true; any other string, or null, gives false.
                return (string)value == on;
            }
        }

        #endregion
    }



}
