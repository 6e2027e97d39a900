/*
 * Defines the contract for a fillable form and a Word version of it. The Word version opens a
 * template in a hidden Word instance, collects its DOCPROPERTY fields, writes values into them,
 * and then shows, saves and quits Word. The calls must come in this order: Fill sets word and
 * document, then GetFields records fields in fields2 and blanks their results. After that,
 * SetFieldValue writes into the recorded fields, and Show, SaveAs and Release act on the same Word
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace WordLibrary
{
    /// <summary>
    /// Документ бланка
    /// </summary>
    public abstract class BlankDocument
    {
        /// <summary>
        /// Список полей
        /// </summary>
        /// <returns>Массив имен</returns>
        public abstract string[] GetFields();

        /// <summary>
        /// Установить значение поля
        /// </summary>
        /// <param name="FieldName">Имя поля</param>
        /// <param name="Value">Значение поля</param>
        public abstract void SetFieldValue(string FieldName, string Value);

        /// <summary>
        /// Показать
        /// </summary>
        public abstract void Show();

        /// <summary>
        /// Сохранить как
        /// </summary>
        /// <param name="FileName">Имя файла для сохранения</param>
        public abstract void SaveAs(string FileName);

        /// <summary>
        /// Освободить память
        /// </summary>
        public abstract void Release();

    }

    /// <summary>
    /// Бланк Word
    /// </summary>
    public class WordBlankDocument : BlankDocument
    {
        private Microsoft.Office.Interop.Word.Application word;

        private Microsoft.Office.Interop.Word.Document document;

        #region Open, Field List

		private List<string> fields = new List<string>();

        /// <summary>
        /// Holds the DOCPROPERTY fields found by GetFields. SetFieldValue searches only this list,
        /// so nothing is written unless GetFields ran first.
        /// </summary>
        private List<Microsoft.Office.Interop.Word.Field> fields2 = new List<Microsoft.Office.Interop.Word.Field>();

		/// <summary>
		/// Resolves a relative name against the program's startup folder; if the template is
		/// missing or Word cannot open it, the user is told and word and document stay unset.
		/// </summary>
		public void Fill(string FileName)
		{
			// Path.Combine returns the second argument unchanged when it is already rooted, so
			// absolute names skip the startup folder.
			FileName = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, FileName);

			if (!System.IO.File.Exists(FileName))
			{
				MessageBox.Show("Невозможно сформировать документ.\n" + 
								"Файл-шаблон \"" + System.IO.Path.GetFileName(FileName) + "\" не найден", 
								"Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

            word = WordLib.GetNewWordApplication();
            document = WordLib.OpenDocument(word, FileName);

            if (document == null)
            {
                // The template is locked or damaged: the Word just started is quit.
                Release();
                word = null;
                MessageBox.Show("Невозможно сформировать документ.\n" +
                                "Файл-шаблон \"" + System.IO.Path.GetFileName(FileName) + "\" не удалось открыть",
                                "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

		}

        /// <summary>
        /// Builds the names in two passes: first the fields inside each shape, then the document's
        /// Fields collection, which covers the main text. A name used in several fields appears
        /// once per field, so a caller may set it more than once.
        /// </summary>
        public override string[] GetFields()
        {
			List<string> fieldList = new List<string>();

			var documentFields = WordLib.GetFields(document).Cast<Microsoft.Office.Interop.Word.Field>();

            var docFields = document.Shapes.Cast<Microsoft.Office.Interop.Word.Shape>();
            foreach (Microsoft.Office.Interop.Word.Shape s in docFields)
            {                
                object o = System.Type.Missing;
                // Selecting the shape puts its text in word.Selection, whose Fields are then read
                // for that shape.
                s.Select(ref o);

                 var fields = word.Selection.Fields.Cast<Microsoft.Office.Interop.Word.Field>();
                 foreach (Microsoft.Office.Interop.Word.Field field in fields)
                 {
                     AddField(fieldList, field);
                 }

                System.Console.WriteLine(s.ToString());
            }
            

            var docTables = document.Tables.Cast<Microsoft.Office.Interop.Word.Table>();
            foreach (Microsoft.Office.Interop.Word.Table t in docTables)
            {
                System.Console.WriteLine(t.ToString());
            }
                        
			foreach (var field in documentFields)
			{
				AddField(fieldList, field);
			}
			return fieldList.ToArray();
        }

		private void AddField(List<string> fieldList, Microsoft.Office.Interop.Word.Field field)
		{
			string fieldCode = field.Code.Text;
			string[] fieldCodeParts = fieldCode.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

			// Only DOCPROPERTY fields count. For the code " DOCPROPERTY Client \* MERGEFORMAT "
			// the parts are DOCPROPERTY, Client, \* and MERGEFORMAT, and Client is the name
			// recorded.
			if (fieldCodeParts[0] == "DOCPROPERTY")
			{
				fieldList.Add(fieldCodeParts[1]);

				fields2.Add(field);

				// The shown result is cleared at once, so a field that later gets no value stays
				// blank instead of showing the property's current text.
				field.Result.Text = string.Empty;
			}
		}

        public override void SetFieldValue(string FieldName, string Value)
        {
            // Matches a substring with a space on each side. The name Client matches " DOCPROPERTY
            // Client \* MERGEFORMAT " but not a field named ClientName, and a code that ends right
            // after the name, with no trailing space, is not matched.
            var fildsToSet = fields2.Where(f => !string.IsNullOrEmpty(f.Code.Text) && f.Code.Text.Contains(" " + FieldName + " "));
            foreach (var field in fildsToSet)
            {
                if (field != null)
                {
                    string text = field.Result.Text;

                    if (!string.IsNullOrEmpty(text))
                    {
                        var startIndent = (text.Length - Value.Length) / 2;
                    }

                    // Every recorded field whose code names this property gets the same value.
                    field.Result.Text = Value;
                }
            }
        }

        /// <summary>
        /// Clears fields2, so all values must be set before Show is called, as BlankController
        /// does.
        /// </summary>
        public override void Show()
        {
            fields2 = null;
            WordLib.ShowWord(word);
        }

        public override void SaveAs(string FileName)
        {
            WordLib.SaveDocument(document, FileName);
        }

        public override void Release()
        {
            WordLib.ReleaseWord(word, document);
        }

        #endregion

    }
}
