using System.Windows.Forms;

namespace WordLibrary
{
    /// <summary>
    /// Контроллер для работы с бланками
    /// </summary>
	public class BlankController
	{
        /// <summary>
        /// Экспорт бланка
        /// </summary>
        /// <param name="Document">Бланк</param>
        /// <param name="Adapter">Адаптер для связи полей бланка и заполняемой информации</param>
        /// <param name="FileName">Имя файла для сохранения информации</param>
        /// <param name="ShowDocument">Показывать бланк во время заполнения</param>
		public void Export(BlankDocument Document, BlankAdapter Adapter, string FileName, bool ShowDocument)
		{
			// The adapter is read once per field, so GetValue may be called many times on one
			// export.
			BlankAdapter adapter = Adapter;

			// Listing the fields also clears their shown text in the Word document, so it must run
			// before any value is written.
			string[] fields = Document.GetFields();

            foreach (string field in fields)
            {
                // A name can repeat in the list when several fields share it; each repeat writes
                // the same value again.
                Document.SetFieldValue(field, adapter.GetValue(field));
            }

            if (ShowDocument) Document.Show();

            // An empty or null file name means the document is left only in Word and nothing is
            // saved.
            if (!string.IsNullOrEmpty(FileName)) Document.SaveAs(FileName);
		}
	}
}
