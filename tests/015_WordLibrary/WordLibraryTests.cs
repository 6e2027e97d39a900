/*
 * Checks WordLib's search and replace and BlankController's field filling on .docx packages that
 * MakeDocx writes by hand as zip archives. Results are read back by joining the w:t texts of a
 * saved part. Each test instance has its own temp folder, made in the constructor and removed in
 * Dispose. In the blank test, Fill loads the template into a WordBlankDocument and Export writes
 * the filled copy with values from DictionaryAdapter. Release comes after Export.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using WordLibrary;
using Xunit;

namespace Tests.WordLibrary
{
    /// <summary>
    /// Runs WordLib and BlankController on .docx files made for the run (Word itself is the
    /// stand-in in stubs/OfficeInteropWord).
    /// </summary>
    public class WordLibraryTests : IDisposable
    {
        /// <summary>
        /// This WordprocessingML namespace is used both to build the parts and to find w:t elements
        /// when reading them back.
        /// </summary>
        private const string W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        private readonly string folder = Path.Combine(Path.GetTempPath(), "wordlib-" + Guid.NewGuid().ToString("N"));

        public WordLibraryTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        private class DictionaryAdapter : BlankAdapter
        {
            public Dictionary<string, string> Values = new Dictionary<string, string>();

            /// <summary>
            /// An unknown field throws KeyNotFoundException, so every field in the template needs a
            /// value; the test gives all three.
            /// </summary>
            public override string GetValue(string FieldName) => Values[FieldName];
        }

        [Fact]
        public void BlankControllerFillsFieldsAndSaves()
        {
            string template = MakeDocx("blank.docx");
            string output = Path.Combine(folder, "filled.doc");
            var document = new WordBlankDocument();
            document.Fill(template);
            var adapter = new DictionaryAdapter();
            adapter.Values["Surname"] = "Иванов";
            adapter.Values["City"] = "Хабаровск";
            adapter.Values["Director"] = "Петров П.П.";

            new BlankController().Export(document, adapter, output, false);
            document.Release();

            // The output is opened as a zip, so Export must save an Open XML package despite the
            // .doc name.
            string text = MainText(output);
            Assert.Contains("Фамилия: Иванов.", text);
            Assert.Contains("Город: Хабаровск.", text);
            Assert.Contains("Директор: Петров П.П.", text);
            // The complex field's old result "ФАМИЛИЯ" must be gone from the output.
            Assert.DoesNotContain("ФАМИЛИЯ", text);
            // The template itself is left as it was.
            Assert.Contains("ФАМИЛИЯ", MainText(template));
        }

        [Fact]
        public void SearchAndReplaceReachesEveryStory()
        {
            string file = MakeDocx("replace.doc");
            var word = WordLib.GetNewWordApplication();
            var doc = WordLib.OpenDocument(word, file);

            // In the body, the placeholder is split over two runs ("{DA" and "TE} г."). The
            // replace must match across runs, and true reports that a match was found.
            Assert.True(WordLib.DoSearchAndReplaceInWord(doc, "{DATE}", "01.02.2024"));
            WordLib.SaveDocument(doc, file);
            // The document is saved before Word is released.
            WordLib.ReleaseWord(word, doc);

            Assert.Contains("Дата: 01.02.2024 г.", MainText(file));
            Assert.DoesNotContain("{DATE}", PartText(file, "word/header1.xml"));
            Assert.Contains("01.02.2024", PartText(file, "word/header1.xml"));
            // The second section's header is reached from the first through NextStoryRange.
            Assert.DoesNotContain("{DATE}", PartText(file, "word/header2.xml"));
        }

        [Fact]
        public void OpeningAFileThatIsNoWordDocumentGivesNull()
        {
            string file = Path.Combine(folder, "text.doc");
            File.WriteAllText(file, "plain text");
            var word = WordLib.GetNewWordApplication();

            // For plain text under a .doc name, OpenDocument returns null instead of throwing.
            Assert.Null(WordLib.OpenDocument(word, file));
        }

        private static string PartText(string file, string part)
        {
            using (var zip = ZipFile.OpenRead(file))
            using (var stream = zip.GetEntry(part).Open())
            {
                // Joining the w:t texts in document order makes text split over runs read as one
                // string, e.g. "Дата: {DA" + "TE} г." reads "Дата: {DATE} г.".
                return string.Concat(XDocument.Load(stream).Descendants(XName.Get("t", W)).Select(t => t.Value));
            }
        }

        private static string MainText(string file) => PartText(file, "word/document.xml");

        /// <summary>
        /// A small package: fields (complex and simple, one in a text box), a placeholder split
        /// over runs, and two sections with a header each.
        /// </summary>
        private string MakeDocx(string name)
        {
            // The v prefix serves the text box shape and r the header references.
            const string ns = "xmlns:w=\"" + W + "\" xmlns:v=\"urn:schemas-microsoft-com:vml\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"";
            // xml:space="preserve" keeps leading and trailing spaces, as in "Фамилия: ".
            string Run(string text) => "<w:r><w:t xml:space=\"preserve\">" + text + "</w:t></w:r>";
            // A complex field is built as begin, instruction, separate, shown result, end. The
            // Director field gets an empty result run.
            string Complex(string code, string result) =>
                "<w:r><w:fldChar w:fldCharType=\"begin\"/></w:r><w:r><w:instrText xml:space=\"preserve\">" + code + "</w:instrText></w:r>" +
                "<w:r><w:fldChar w:fldCharType=\"separate\"/></w:r>" + Run(result) + "<w:r><w:fldChar w:fldCharType=\"end\"/></w:r>";
            // The parts are content types, the package link to document.xml, the document's links
            // to its two headers (rId1, rId2), the headers and the body. The first sectPr uses
            // header1 and the body's last sectPr uses header2.
            var parts = new Dictionary<string, string>
            {
                ["[Content_Types].xml"] = "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">" +
                    "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>" +
                    "<Default Extension=\"xml\" ContentType=\"application/xml\"/>" +
                    "<Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/>" +
                    "<Override PartName=\"/word/header1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.header+xml\"/>" +
                    "<Override PartName=\"/word/header2.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.header+xml\"/></Types>",
                ["_rels/.rels"] = "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
                    "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>",
                ["word/_rels/document.xml.rels"] = "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
                    "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/header\" Target=\"header1.xml\"/>" +
                    "<Relationship Id=\"rId2\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/header\" Target=\"header2.xml\"/></Relationships>",
                ["word/header1.xml"] = "<w:hdr " + ns + "><w:p>" + Run("Акт от {DATE}") + "</w:p></w:hdr>",
                ["word/header2.xml"] = "<w:hdr " + ns + "><w:p>" + Run("Приложение к акту от {DATE}") + "</w:p></w:hdr>",
                ["word/document.xml"] = "<w:document " + ns + "><w:body>" +
                    "<w:p>" + Run("Фамилия: ") + Complex(" DOCPROPERTY Surname \\* MERGEFORMAT ", "ФАМИЛИЯ") + Run(".") + "</w:p>" +
                    "<w:p>" + Run("Город: ") + "<w:fldSimple w:instr=\" DOCPROPERTY City \">" + Run("ГОРОД") + "</w:fldSimple>" + Run(".") + "</w:p>" +
                    "<w:p><w:r><w:pict><v:shape><v:textbox><w:txbxContent><w:p>" + Run("Директор: ") +
                    Complex(" DOCPROPERTY Director ", "") + "</w:p></w:txbxContent></v:textbox></v:shape></w:pict></w:r></w:p>" +
                    "<w:p><w:pPr><w:sectPr><w:headerReference w:type=\"default\" r:id=\"rId1\"/></w:sectPr></w:pPr>" + Run("Дата: {DA") + Run("TE} г.") + "</w:p>" +
                    "<w:sectPr><w:headerReference w:type=\"default\" r:id=\"rId2\"/></w:sectPr>" +
                    "</w:body></w:document>",
            };
            string file = Path.Combine(folder, name);
            using (var zip = ZipFile.Open(file, ZipArchiveMode.Create))
            {
                foreach (var part in parts)
                {
                    // Each part is written as UTF-8 without a byte order mark.
                    using (var writer = new StreamWriter(zip.CreateEntry(part.Key).Open(), new UTF8Encoding(false)))
                    {
                        writer.Write(part.Value);
                    }
                }
            }
            return file;
        }
    }
}
