// Stand-in for Microsoft.Office.Interop.Word (Word over COM is not to be had here): Application,
// Documents, Selection and the Wd* values that WordLibrary and AktGenerator use. Documents are Word
// .docx packages kept as files (whatever their extension); see Document.cs.
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Word
{
    public enum WdAlertLevel { wdAlertsNone }

    public enum WdFindWrap { wdFindContinue }

    public enum WdReplace { wdReplaceAll }

    public enum WdProtectionType { wdAllowOnlyFormFields }

    public interface _Application
    {
        void Quit(ref object a1, ref object a2, ref object a3);
    }

    /// <summary>
    /// Shows no window: Visible and DisplayAlerts are only kept.
    /// </summary>
    public class Application : _Application
    {
        public Application()
        {
            Documents = new Documents(this);
            Selection = new Selection(null);
        }

        public bool Visible { get; set; }

        public WdAlertLevel DisplayAlerts { get; set; }

        public Documents Documents { get; }

        /// <summary>
        /// What Shape.Select last selected.
        /// </summary>
        public Selection Selection { get; internal set; }

        /// <summary>
        /// Closes every open document without saving it.
        /// </summary>
        public void Quit(ref object a1, ref object a2, ref object a3)
        {
            Documents.Close();
            Selection = new Selection(null);
        }
    }

    public class Documents
    {
        private readonly Application application;

        private readonly List<Document> documents = new List<Document>();

        internal Documents(Application application)
        {
            this.application = application;
        }

        /// <summary>
        /// Reads the whole file; it stays unlocked until Save writes it back. The other arguments
        /// (the third asks to confirm conversions) mean nothing here.
        /// </summary>
        public Document Open(ref object FileName, ref object a2, ref object ConfirmConversions, ref object a4, ref object a5,
            ref object a6, ref object a7, ref object a8, ref object a9, ref object a10, ref object a11, ref object a12,
            ref object a13, ref object a14, ref object a15, ref object a16)
        {
            var document = new Document(application, Path.GetFullPath((string)FileName));
            documents.Add(document);
            return document;
        }

        internal void Close()
        {
            documents.Clear();
        }
    }

    public class Selection
    {
        private readonly XElement scope;

        internal Selection(XElement scope)
        {
            this.scope = scope;
        }

        /// <summary>
        /// Fields inside the selected shape's text.
        /// </summary>
        public Fields Fields => new Fields(scope == null ? new List<Field>() : Field.Scan(scope, false));
    }
}
