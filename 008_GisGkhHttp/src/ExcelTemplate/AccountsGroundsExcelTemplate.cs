/*
 * Fills the "Основания в ЛС" sheet of an Excel template with one row per basis attached to each
 * queued AccountImportDTO. Items are queued with Add, then FillTemplate calls Prepare, which opens
 * the workbook, finds the sheet, matches the column descriptions against its header and inserts a
 * helper header row of field names. FillTemplate writes the account columns plus the columns for
 * each basis type, then removes the helper header and saves, or drops the output file when no row
 * was written. _wsBasis and ColumnGroundsDescriptions are set by Prepare and used by every later
 * step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GisGkhHttp.Model;
using GisGkhHttp.Model.Accounts;
using HtmlAgilityPack;
using FenveVik.Excel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace GisGkhHttp.ExcelTemplate
{
    public class AccountsGroundsExcelTemplate : ExcelTemplate<AccountImportDTO>
    {
		/// <summary>
		/// Index of the grounds sheet, found by name in Prepare; WsBasis reads it, so it points at
		/// the right sheet only after Prepare has run.
		/// </summary>
		private int _wsBasis;
		public ExcelInteropWorkerSheet WsBasis => worker[_wsBasis];
	    
	    /// <summary>
	    /// First data row of the grounds sheet; FillTemplate also uses it as the base for
	    /// NumberRecord and for deciding whether anything was written.
	    /// </summary>
	    private readonly int row_basis1 = 3; 
	    private readonly string basisSheet = "Основания в ЛС";	    

			readonly string[] TypeOperationBase = new string[]
				{"добавить основание", "удалить основание", "добавить основание с удалением ранее привязанных"};	    
	    /// <summary>
	    /// Basis type names compared exactly with AccountBase.TypeGround in FillTemplate; the
	    /// position of a name here picks which agreement columns are filled, so the order must
	    /// match those checks.
	    /// </summary>
	    readonly string[] TypeGround = new string[]
	    {"Договор социального найма", "Договор ресурсоснабжения", "Договор управления", "Устав", "Формирование фонда капитального ремонта"};



		public AccountsGroundsExcelTemplate(string templateFileName, string outFileName) : base(templateFileName, outFileName)
		{
		    InitFields();
		}

		/// <summary>
		/// The output name comes from the base class's GetExcelTmpFile.
		/// </summary>
		public AccountsGroundsExcelTemplate(string templateFileName) : base(templateFileName, GetExcelTmpFile())
		{
		    InitFields();
		    
		}

        private void InitFields()
        {
            // Starts from the default column layout; Prepare replaces it with the positions found
            // in the sheet's actual header.
            ColumnGroundsDescriptions = GetColumnsGroundsDescriptions();
        }

        public override void Add<T>(T item, int sheet = 0, System.IO.TextWriter writer = null)
        {
            // Only AccountImportDTO is accepted despite the generic signature; any other type, and
            // null, throws.
            if (!(item is AccountImportDTO))
            {
                throw new ArgumentException("Параметр должен быть типа AccountImportDTO");
            }

            var a = item as AccountImportDTO;
            // Writer is optional; logging is skipped when it is null.
            Writer?.WriteLine("Add account " + a.AccountNumber);
            _items.Add(a);
		}
		
		protected override void CleanUp()
		{
      // Called just before saving; uses index 2, the row index Prepare passes to SetRowHeaderIdx
      // before inserting its field-name header row.
      RemoveHeader(worker[_wsBasis], 2, 2);
		}


        //Внимание! Номера колонок должны соответствовать порядку полей в словаре ColumnDescriptions
        public List<ColumnDescription> ColumnGroundsDescriptions { get; private set; }

        public static List<ColumnDescription> GetColumnsGroundsDescriptions ()
        {
            AccountImportDTO acImp = new AccountImportDTO();
            AccountBaseImport acBaseImp = new AccountBaseImport();

            // FieldFindTemplate is a regular expression for the header text and ColumnIndex the
            // default position. FieldName is the key FillTemplate writes by; the address column
            // has an empty name, so no value is written to it.
            return new List<ColumnDescription>()
            {
              new ColumnDescription() {FieldName = "AccountNumber", FieldFindTemplate = @"Номер\s+ЛС\s+\(иной\s+идентификатор\s+потребителя\)",FieldFormat = "", ColumnIndex = 0, Section = 0}, 
			        new ColumnDescription() {FieldName = "AccountServicesId", FieldFindTemplate = @"Идентификатор\s+ЖКУ",FieldFormat = "", ColumnIndex = 1, Section = 0}, //1
			        new ColumnDescription() {FieldName = "TypeOperGround", FieldFindTemplate = @"тип операции над основанием",FieldFormat = "", ColumnIndex = 2, Section = 0}, //2
			        new ColumnDescription() {FieldName = "", FieldFindTemplate = @"Адрес ОЖФ",FieldFormat = "", ColumnIndex = 3, Section = 0}, //3
			        new ColumnDescription() {FieldName = "TypeGround", FieldFindTemplate = @"Тип основания",	FieldFormat = "", ColumnIndex = 4, Section = 0}, //4
			        new ColumnDescription() {FieldName = "GuidGround", FieldFindTemplate = @"Идентификатор основания",	FieldFormat = "", ColumnIndex = 5, Section = 0}, //5
			        new ColumnDescription() {FieldName = "TypeSoc", FieldFindTemplate = @"Тип",	FieldFormat = "", ColumnIndex = 6, Section = 0}, //6
			        new ColumnDescription() {FieldName = "NumberSoc", FieldFindTemplate = @"Номер",	FieldFormat = "", ColumnIndex = 7, Section = 0}, //7
			        new ColumnDescription() {FieldName = "StartDateSoc", FieldFindTemplate = @"Дата заключения", FieldFormat = "", ColumnIndex = 8, Section = 0}, //8
			        new ColumnDescription() {FieldName = "TypeRso", FieldFindTemplate = @"Договор\s+не\s+является\s+публичным\s+и\s+присутствует\s+заключенный\s+на\s+бумажном\s+носителе\s+или\s+в\s+электронной\s+форме", FieldFormat = "", ColumnIndex = 9, Section = 0}, //9
			        new ColumnDescription() {FieldName = "NumberRso", FieldFindTemplate = @"Номер", FieldFormat = "", ColumnIndex = 10, Section = 0}, //10
			        new ColumnDescription() {FieldName = "StartDateRso", FieldFindTemplate = @"Дата заключения", FieldFormat = "", ColumnIndex = 11, Section = 0}, //11
			        new ColumnDescription() {FieldName = "NumberDu", FieldFindTemplate = @"Номер", FieldFormat = "", ColumnIndex = 12, Section = 0}, //12
			        new ColumnDescription() {FieldName = "StartDateDu", FieldFindTemplate = @"Дата заключения", FieldFormat = "", ColumnIndex = 13, Section = 0}, //13
			        new ColumnDescription() {FieldName = "EffectiveDateDu", FieldFindTemplate = @"Дата вступления в силу", FieldFormat = "", ColumnIndex = 14, Section = 0}, //14
			        new ColumnDescription() {FieldName = "EndDateDu", FieldFindTemplate = @"Планируемая дата окончания", FieldFormat = "", ColumnIndex = 15, Section = 0}, //15
			        new ColumnDescription() {FieldName = "StartDateReg", FieldFindTemplate = @"Дата регистрации TCН/ТСЖ/кооператива ", FieldFormat = "", ColumnIndex = 16, Section = 0}, //16
			        new ColumnDescription() {FieldName = "TypeCr", FieldFindTemplate = @"Способ формирования", FieldFormat = "", ColumnIndex = 17, Section = 0}, //17
				      new ColumnDescription() {FieldName = "StartDateCr", FieldFindTemplate = @"Дата вступления в силу", FieldFormat = "", ColumnIndex = 18, Section = 0}, //18
						};
        }

        public override bool Prepare()
		{
      Writer?.Write("Start preparing worker ... ");
            // An existing worker is reused, so a second Prepare works on the same workbook.
            if (worker == null)
            {
                worker = new ExcelInteropWorkerX(TemplateFileName);
            }

			_wsBasis = worker.GetSheetIndex(basisSheet);
			// Throws when the sheet is missing (negative index) or the index resolves to a sheet
			// with another name.
			if (_wsBasis < 0 || worker[_wsBasis].SheetName != basisSheet)
			{
				throw new Exception("Не найден лист \"" + basisSheet + "\"");
			}

			// Data writing starts at row 3.
			worker[_wsBasis].RowIndex = row_basis1;
			// Looks the columns up in the real template header, with argument 3, and replaces the
			// descriptions with the result.
			ColumnGroundsDescriptions =
			  GisGkhHttpTests.ExcelTemplate.ExcelTemplateHelper.FindHeaderColumns(worker[_wsBasis], 3,
					  ColumnGroundsDescriptions);
					  
			worker[_wsBasis].SetRowHeaderIdx(2);
	  	worker[_wsBasis].InsertRowHeader();
      // Writes each field name into the inserted header row at its column, e.g. "AccountNumber"
      // into column 0 and "" into column 3.
      foreach (var colDesc in ColumnGroundsDescriptions)
            {
                worker[_wsBasis][worker[_wsBasis].HeaderRowIdx, colDesc.ColumnIndex] = colDesc.FieldName;
            }
	
      Writer?.WriteLine("Ok, prepared");
      
      
      return true;
    }

        public override void FillTemplate ()
        {
     	  // Prepare runs on every call, so the sheet lookup and the helper header are redone each
     	  // time.
     	  Prepare();
			foreach (var acountGroundImport in Items)
			{
					// Accounts with a null or empty AccountBase produce no rows.
					if (acountGroundImport.AccountBase != null && acountGroundImport.AccountBase.Count > 0)
					{
                foreach (var acbase in acountGroundImport.AccountBase)
                {
			   				var rowCurrent = worker[_wsBasis].RowIndex;
							  // Row numbers are 1-based from the first data row: row 3 gives 1,
							  // row 5 gives 3. The value is overwritten for each basis, so an
							  // account keeps the number of its last basis row.
							  acountGroundImport.NumberRecord = rowCurrent - row_basis1 + 1;
                  		SetCellValueObj(worker[_wsBasis], ColumnGroundsDescriptions, "AccountNumber", acountGroundImport.AccountNumber);
							SetCellValueObj(worker[_wsBasis], ColumnGroundsDescriptions, "AccountServicesId", acountGroundImport.AccountServicesId);
							SetCellValueObj(worker[_wsBasis], ColumnGroundsDescriptions, "TypeOperGround", acbase.TypeOperGround);
			          SetCellValueObj(worker[_wsBasis], ColumnGroundsDescriptions, "TypeGround", acbase.TypeGround);
                SetCellValueObj(worker[_wsBasis], ColumnGroundsDescriptions, "GuidGround", acbase.GuidGround);
                
                // The type checks are separate ifs on exact strings; a basis whose type matches
                // none of them gets only the account, operation, type and identifier columns.
                if (acbase.TypeGround == TypeGround[0])
                {
			          SetCellValueObj(worker[_wsBasis], ColumnGroundsDescriptions, "TypeSoc", acbase.AgreementType);
			          SetCellValueObj(worker[_wsBasis], ColumnGroundsDescriptions, "NumberSoc", acbase.AgreementNumber);
                    // Dates are written as dd.MM.yyyy; a missing date becomes an empty cell value.
                    SetCellValueObj(worker[_wsBasis], ColumnGroundsDescriptions, "StartDateSoc", acbase.AgreementStartDate?.ToString("dd.MM.yyyy") ?? "");

                }

                // A resource supply agreement fills the Rso columns.
                if (acbase.TypeGround == TypeGround[1])
                {
                   SetCellValueObj(worker[_wsBasis], ColumnGroundsDescriptions, "TypeRso", acbase.AgreementType);
                   SetCellValueObj(worker[_wsBasis], ColumnGroundsDescriptions, "NumberRso", acbase.AgreementNumber);
                   SetCellValueObj(worker[_wsBasis], ColumnGroundsDescriptions, "StartDateRso", acbase.AgreementStartDate?.ToString("dd.MM.yyyy") ?? "");
                }

	             // A management agreement fills the number and three dates: conclusion, effective
	             // and planned end.
	             if (acbase.TypeGround == TypeGround[2])
                {
                   SetCellValueObj(worker[_wsBasis], ColumnGroundsDescriptions, "NumberDu", acbase.AgreementNumber);
                   SetCellValueObj(worker[_wsBasis], ColumnGroundsDescriptions, "StartDateDu", acbase.AgreementStartDate?.ToString("dd.MM.yyyy") ?? "");
                   SetCellValueObj(worker[_wsBasis], ColumnGroundsDescriptions, "EffectiveDateDu", acbase.AgreementEffectiveDate?.ToString("dd.MM.yyyy") ?? "");
                   SetCellValueObj(worker[_wsBasis], ColumnGroundsDescriptions, "EndDateDu", acbase.AgreementEndDate?.ToString("dd.MM.yyyy") ?? "");
                }

                // A charter has only the registration date of the partnership or cooperative.
                if (acbase.TypeGround == TypeGround[3])
                {
                    SetCellValueObj(worker[_wsBasis], ColumnGroundsDescriptions, "StartDateReg", acbase.AgreementStartDate?.ToString("dd.MM.yyyy") ?? "");
                }

                // Capital repair fund formation fills the method and effective date.
                if (acbase.TypeGround == TypeGround[4])
                {
                    SetCellValueObj(worker[_wsBasis], ColumnGroundsDescriptions, "TypeCr", acbase.AgreementType);
                    SetCellValueObj(worker[_wsBasis], ColumnGroundsDescriptions, "StartDateCr", acbase.AgreementStartDate?.ToString ("dd.MM.yyyy") ?? "");
                }
         
                	// Moves RowIndex on for the next basis; the check after the loop reads the row
                	// index this leaves.
                	NextRowWithLimit(_wsBasis, null);
              }
               }      
             }

			
			// RowIndex still at row 3 means no basis was written; otherwise the helper header is
			// removed and the file saved.
			if (worker[_wsBasis].RowIndex - row_basis1 > 0)
			{
				CleanUp();
				SaveLast();
			}
			else
			{
				// With no rows, the output file name is removed from OutFileNames instead of
				// saving an empty sheet.
				OutFileNames.Remove(OutFileName);
			}
        }
    }
}
