/*
 * Static helpers for Word automation that start a hidden Word, open and save documents, replace
 * text in every story, protect a document, show Word, list fields and quit Word. Omitted optional
 * COM parameters are passed by reference as Type.Missing, as the interop signatures require.
 * BlankDocument uses the start, open, fields, show, save and quit helpers. The class keeps no
 * state of its own.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Microsoft.Office.Interop.Word;

namespace WordLibrary
{
    public static class WordLib
    {
        public static Microsoft.Office.Interop.Word.Application GetNewWordApplication()
        {
            // new, not CLSID activation: the interop type reaches the same class through its
            // coclass, and Mono (no COM; the Word stand-in there) aborts on CLSID activation.
            Microsoft.Office.Interop.Word.Application word =
                new Microsoft.Office.Interop.Word.Application();

            word.Visible = false;

            // Alerts are switched off so no Word message box can wait for input while the instance
            // is hidden.
            word.DisplayAlerts = Microsoft.Office.Interop.Word.WdAlertLevel.wdAlertsNone;

            return word;
        }

        public static Microsoft.Office.Interop.Word.Document OpenDocument(Microsoft.Office.Interop.Word.Application word, string FileName)
        {
            Microsoft.Office.Interop.Word.Document doc =
                new Microsoft.Office.Interop.Word.Document();

            object missing = Type.Missing;

            try
            {
                object file_name = FileName;
                // The third argument (confirm format conversion) is off: Word is hidden, so its
                // dialog for a template not in Word's own format would block the program.
                object confirm = false;

                doc = word.Documents.Open(ref file_name, ref missing, ref confirm, ref missing, ref missing,
                                        ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                                        ref missing, ref missing, ref missing, ref missing);

                return doc;
            }
            catch
            {
                // Any failure to open yields null, and the caller checks for it.
                return null;
            }
        }

        public static void SaveDocument(Microsoft.Office.Interop.Word.Document doc, string fileName)
        {
            object missing = Type.Missing;
            object file_name = fileName;
            doc.SaveAs(ref file_name, ref missing, ref missing,
             ref missing, ref missing, ref missing, ref missing,
             ref missing, ref missing, ref missing, ref missing,
             ref missing, ref missing, ref missing, ref missing,
             ref missing);
        }

        /// <summary>
        /// Returns true only if every story was searched without an exception. A failure partway
        /// leaves the earlier replacements in place and returns false.
        /// </summary>
        public static Boolean DoSearchAndReplaceInWord(Microsoft.Office.Interop.Word.Document doc,
    string PlaceName, string Value)
        {
            object missing = Type.Missing;
            try
            {
                doc.Activate();
                foreach (Microsoft.Office.Interop.Word.Range story in doc.StoryRanges)
                {
                    // The collection holds only the first story of each type; later text boxes and
                    // later sections' headers and footers follow it through NextStoryRange.
                    for (Microsoft.Office.Interop.Word.Range rng = story; rng != null; rng = rng.NextStoryRange)
                    {
                        rng.Find.Text = PlaceName;
                        rng.Find.Replacement.Text = Value;
                        // wdFindContinue lets the search wrap past the end of the range, so the
                        // whole story is covered.
                        rng.Find.Wrap = Microsoft.Office.Interop.Word.WdFindWrap.wdFindContinue;

                        // Passed as Execute's Replace argument, so every occurrence in the range
                        // is replaced, not just the first one.
                        object replaceALL = Microsoft.Office.Interop.Word.WdReplace.wdReplaceAll;

                        rng.Find.Execute(ref missing, ref missing, ref missing, ref missing, ref missing,
                            ref missing, ref missing, ref missing, ref missing, ref missing, ref replaceALL,
                            ref missing, ref missing, ref missing, ref missing);
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static void Protect(Microsoft.Office.Interop.Word.Document doc, string password)
        {
            object bookmarks = false;
            object pasw = password;
            object usingIRM = false;
            object enforceStyleLock = false;

            // wdAllowOnlyFormFields leaves only form fields editable. The value in bookmarks goes
            // to Word's NoReset parameter, so false lets Word reset form fields to their defaults
            // when protecting.
            doc.Protect(Microsoft.Office.Interop.Word.WdProtectionType.wdAllowOnlyFormFields, ref bookmarks, ref pasw, ref usingIRM, ref enforceStyleLock);
        }

        public static void ShowWord(Microsoft.Office.Interop.Word.Application word)
        {
            word.Visible = true;
        }

        public static Microsoft.Office.Interop.Word.Fields GetFields(Microsoft.Office.Interop.Word.Document doc)
        {
            return doc.Fields;
        }

        public static void ReleaseWord(Microsoft.Office.Interop.Word.Application word, Microsoft.Office.Interop.Word.Document doc)
        {
            // Quit is called through _Application because Application also has a Quit event, which
            // would make a direct call ambiguous in C#.
            object missing = System.Type.Missing;
            ((Microsoft.Office.Interop.Word._Application)word).Quit(ref missing, ref missing, ref missing);
            // Only a COM object can be released; the stand-in's Application is not one.
            if (Marshal.IsComObject(word)) Marshal.ReleaseComObject(word);

            // Forcing a collection and waiting for it lets the remaining runtime wrappers of Word
            // objects be finalized, so their COM references are dropped.
            GC.Collect();
            GC.GetTotalMemory(true);
        }
    }

}
