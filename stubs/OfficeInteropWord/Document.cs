// Stand-in for Microsoft.Office.Interop.Word (Word over COM is not to be had here): Document and its
// collections. A document is a Word .docx package (zip of XML parts) under any file name; its main
// text, headers and footers are edited as XML and written back whole by Save/SaveAs, every other
// part copied as it was.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Word
{
    public class Document
    {
        internal static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        private static readonly XNamespace MC = "http://schemas.openxmlformats.org/markup-compatibility/2006";

        private static readonly XNamespace R = "http://schemas.openxmlformats.org/package/2006/relationships";

        private readonly Application application;

        /// <summary>
        /// The package as last read or written; null for a new blank document.
        /// </summary>
        private byte[] package;

        private string fileName;

        private readonly string mainPart;

        private readonly string settingsPart;

        /// <summary>
        /// Loaded parts by entry name: the main document first, then headers and footers.
        /// </summary>
        private readonly Dictionary<string, XDocument> parts = new Dictionary<string, XDocument>();

        /// <summary>
        /// A blank document with no file behind it.
        /// </summary>
        public Document()
        {
            mainPart = "word/document.xml";
            parts[mainPart] = new XDocument(new XElement(W + "document", new XElement(W + "body")));
        }

        internal Document(Application application, string fileName)
        {
            this.application = application;
            this.fileName = fileName;
            package = File.ReadAllBytes(fileName);
            using (var zip = new ZipArchive(new MemoryStream(package), ZipArchiveMode.Read))
            {
                mainPart = Targets(zip, string.Empty, "/officeDocument").FirstOrDefault();
                if (mainPart == null || zip.GetEntry(mainPart) == null)
                {
                    throw new InvalidDataException("Not a Word document package: " + fileName);
                }
                settingsPart = Targets(zip, mainPart, "/settings").FirstOrDefault();
                foreach (string part in new[] { mainPart }.Concat(Targets(zip, mainPart, "/header", "/footer")))
                {
                    using (var stream = zip.GetEntry(part).Open())
                    {
                        parts[part] = XDocument.Load(stream, LoadOptions.PreserveWhitespace);
                    }
                }
            }
        }

        private XElement Body => parts[mainPart].Root.Element(W + "body");

        /// <summary>
        /// Fields of the main text; those inside text boxes are reached through Shapes.
        /// </summary>
        public Fields Fields => new Fields(Field.Scan(Body, true));

        /// <summary>
        /// The text boxes of the main text (one copy of each: the fallback copy kept for older
        /// readers is left out).
        /// </summary>
        public Shapes Shapes => new Shapes(Body.Descendants(W + "txbxContent")
            .Where(t => !t.Ancestors(MC + "Fallback").Any())
            .Select(t => new Shape(application, t)).ToList());

        /// <summary>
        /// Tables of the main text, not nested in another table or a text box.
        /// </summary>
        public Tables Tables => new Tables(Body.Descendants(W + "tbl")
            .Where(t => !t.Ancestors(W + "tbl").Any() && !t.Ancestors(W + "txbxContent").Any())
            .Select(t => new Table(t)).ToList());

        /// <summary>
        /// As in Word, the first story of each kind: the main text, the first header and the first
        /// footer; each further header or footer follows the one before through NextStoryRange.
        /// </summary>
        public IEnumerable StoryRanges => parts.Values.GroupBy(p => p.Root.Name).Select(g => Story(g.ToList(), 0)).ToList();

        private static Range Story(List<XDocument> stories, int index) =>
            index < stories.Count ? new Range(stories[index].Root, next: () => Story(stories, index + 1)) : null;

        public void Activate()
        {
        }

        public void Save()
        {
            Write(fileName);
        }

        /// <summary>
        /// Writes the package to the new name, which the document then keeps. The format arguments
        /// mean nothing here: the file is always a .docx package.
        /// </summary>
        public void SaveAs(ref object FileName, ref object a2, ref object a3, ref object a4, ref object a5,
            ref object a6, ref object a7, ref object a8, ref object a9, ref object a10, ref object a11,
            ref object a12, ref object a13, ref object a14, ref object a15, ref object a16)
        {
            fileName = Path.GetFullPath((string)FileName);
            Write(fileName);
        }

        /// <summary>
        /// Allows editing of form fields only (document protection in the settings part); a password
        /// is kept as a salted SHA-512 hash.
        /// </summary>
        public void Protect(WdProtectionType Type, ref object Bookmarks, ref object Password, ref object UseIRM, ref object EnforceStyleLock)
        {
            if (settingsPart == null)
            {
                throw new InvalidOperationException("The document has no settings part");
            }
            if (!parts.ContainsKey(settingsPart))
            {
                using (var zip = new ZipArchive(new MemoryStream(package), ZipArchiveMode.Read))
                using (var stream = zip.GetEntry(settingsPart).Open())
                {
                    parts[settingsPart] = XDocument.Load(stream, LoadOptions.PreserveWhitespace);
                }
            }
            XElement settings = parts[settingsPart].Root;
            settings.Elements(W + "documentProtection").Remove();
            var protection = new XElement(W + "documentProtection", new XAttribute(W + "edit", "forms"), new XAttribute(W + "enforcement", "1"));
            string password = Password as string;
            if (!string.IsNullOrEmpty(password))
            {
                const int spinCount = 100000;
                byte[] salt = new byte[16];
                using (var random = RandomNumberGenerator.Create())
                {
                    random.GetBytes(salt);
                }
                using (var sha = SHA512.Create())
                {
                    byte[] hash = sha.ComputeHash(salt.Concat(Encoding.Unicode.GetBytes(password)).ToArray());
                    for (int i = 0; i < spinCount; i++)
                    {
                        hash = sha.ComputeHash(hash.Concat(BitConverter.GetBytes(i)).ToArray());
                    }
                    protection.Add(new XAttribute(W + "algorithmName", "SHA-512"), new XAttribute(W + "hashValue", Convert.ToBase64String(hash)),
                        new XAttribute(W + "saltValue", Convert.ToBase64String(salt)), new XAttribute(W + "spinCount", spinCount));
                }
            }
            XElement next = settings.Element(W + "defaultTabStop");
            if (next != null)
            {
                next.AddBeforeSelf(protection);
            }
            else
            {
                settings.Add(protection);
            }
        }

        private void Write(string target)
        {
            if (package == null)
            {
                throw new InvalidOperationException("A blank document has no package to save");
            }
            var output = new MemoryStream();
            using (var source = new ZipArchive(new MemoryStream(package), ZipArchiveMode.Read))
            using (var zip = new ZipArchive(output, ZipArchiveMode.Create, true))
            {
                foreach (ZipArchiveEntry entry in source.Entries)
                {
                    using (var stream = zip.CreateEntry(entry.FullName).Open())
                    {
                        if (parts.TryGetValue(entry.FullName, out XDocument part))
                        {
                            part.Save(stream, SaveOptions.DisableFormatting);
                        }
                        else
                        {
                            using (var data = entry.Open())
                            {
                                data.CopyTo(stream);
                            }
                        }
                    }
                }
            }
            package = output.ToArray();
            File.WriteAllBytes(target, package);
        }

        /// <summary>
        /// Entry names of the parts that a part relates to with the given relationship types.
        /// </summary>
        private static IEnumerable<string> Targets(ZipArchive zip, string part, params string[] typeEnds)
        {
            string folder = part.Substring(0, part.LastIndexOf('/') + 1);
            ZipArchiveEntry rels = zip.GetEntry(folder + "_rels/" + part.Substring(folder.Length) + ".rels");
            if (rels == null)
            {
                return Enumerable.Empty<string>();
            }
            using (var stream = rels.Open())
            {
                return XDocument.Load(stream).Root.Elements(R + "Relationship")
                    .Where(r => typeEnds.Any(t => ((string)r.Attribute("Type")).EndsWith(t)) && (string)r.Attribute("TargetMode") != "External")
                    .Select(r => (string)r.Attribute("Target"))
                    .Select(t => t.StartsWith("/") ? t.Substring(1) : folder + t).ToList();
            }
        }
    }

    public class Fields : IEnumerable
    {
        private readonly List<Field> fields;

        internal Fields(List<Field> fields)
        {
            this.fields = fields;
        }

        public IEnumerator GetEnumerator() => fields.GetEnumerator();
    }

    public class Shapes : IEnumerable
    {
        private readonly List<Shape> shapes;

        internal Shapes(List<Shape> shapes)
        {
            this.shapes = shapes;
        }

        public IEnumerator GetEnumerator() => shapes.GetEnumerator();
    }

    public class Tables : IEnumerable
    {
        private readonly List<Table> tables;

        internal Tables(List<Table> tables)
        {
            this.tables = tables;
        }

        /// <summary>
        /// From 1.
        /// </summary>
        public Table this[int Index] => tables[Index - 1];

        public IEnumerator GetEnumerator() => tables.GetEnumerator();
    }
}
