// Stand-in for Microsoft.Office.Interop.Word (Word over COM is not to be had here): fields, ranges,
// search-and-replace, tables and text-box shapes over the XML of a .docx package (see Document.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// A field stored as w:fldSimple or as runs between begin, separate and end field characters.
    /// </summary>
    public class Field
    {
        private static readonly XNamespace W = Document.W;

        private readonly XElement simple;

        private readonly XElement story;

        private readonly XElement begin;

        private XElement separate;

        private XElement end;

        private Field(XElement simple, XElement story, XElement begin)
        {
            this.simple = simple;
            this.story = story;
            this.begin = begin;
        }

        /// <summary>
        /// Fields under root in document order; text boxes are skipped if asked.
        /// </summary>
        internal static List<Field> Scan(XElement root, bool skipTextBoxes)
        {
            var fields = new List<Field>();
            var open = new Stack<Field>();
            foreach (XElement e in root.Descendants())
            {
                if (skipTextBoxes && e.Ancestors(W + "txbxContent").Any())
                {
                    continue;
                }
                if (e.Name == W + "fldSimple")
                {
                    fields.Add(new Field(e, null, null));
                }
                else if (e.Name == W + "fldChar")
                {
                    string type = (string)e.Attribute(W + "fldCharType");
                    if (type == "begin")
                    {
                        var field = new Field(null, root, e.Parent);
                        open.Push(field);
                        fields.Add(field);
                    }
                    else if (type == "separate" && open.Count > 0)
                    {
                        open.Peek().separate = e.Parent;
                    }
                    else if (type == "end" && open.Count > 0)
                    {
                        open.Pop().end = e.Parent;
                    }
                }
            }
            return fields;
        }

        /// <summary>
        /// The field code as stored, e.g. " DOCPROPERTY Name \* MERGEFORMAT ".
        /// </summary>
        public Range Code => new Range(null, () => simple != null
            ? (string)simple.Attribute(W + "instr")
            : string.Concat(Runs(begin, separate ?? end).SelectMany(r => r.Elements(W + "instrText")).Select(t => t.Value)));

        /// <summary>
        /// The text the field shows; setting it rewrites that text only.
        /// </summary>
        public Range Result => new Range(null, () => string.Concat(ResultTexts().Select(t => t.Value)), SetResult);

        private IEnumerable<XElement> Runs(XElement from, XElement to)
        {
            return story.Descendants(W + "r").SkipWhile(r => r != from).Skip(1).TakeWhile(r => r != to);
        }

        private List<XElement> ResultTexts()
        {
            IEnumerable<XElement> runs = simple != null ? simple.Descendants(W + "r") : separate != null ? Runs(separate, end) : Enumerable.Empty<XElement>();
            return runs.SelectMany(r => r.Elements(W + "t")).ToList();
        }

        private void SetResult(string value)
        {
            List<XElement> texts = ResultTexts();
            if (texts.Count == 0)
            {
                var run = new XElement(W + "r", begin?.Element(W + "rPr") is XElement format ? new XElement(format) : null, new XElement(W + "t"));
                if (simple != null)
                {
                    simple.Add(run);
                }
                else
                {
                    if (separate == null)
                    {
                        separate = new XElement(W + "r", new XElement(W + "fldChar", new XAttribute(W + "fldCharType", "separate")));
                        end.AddBeforeSelf(separate);
                    }
                    end.AddBeforeSelf(run);
                }
                texts.Add(run.Element(W + "t"));
            }
            Range.SetText(texts[0], value);
            texts.Skip(1).Remove();
        }
    }

    public class Range
    {
        private static readonly XNamespace W = Document.W;

        private readonly XElement scope;

        private readonly Func<string> get;

        private readonly Action<string> set;

        private readonly Func<Range> next;

        private Find find;

        internal Range(XElement scope, Func<string> get = null, Action<string> set = null, Func<Range> next = null)
        {
            this.scope = scope;
            this.get = get;
            this.set = set;
            this.next = next;
        }

        /// <summary>
        /// The next story of the same kind; null after the last one and for a range that is no story.
        /// </summary>
        public Range NextStoryRange => next?.Invoke();

        /// <summary>
        /// Paragraphs are joined with "\r".
        /// </summary>
        public string Text
        {
            get
            {
                return get != null ? get() : string.Join("\r", scope.DescendantsAndSelf(W + "p").Select(p => string.Concat(Texts(p).Select(t => t.Value))));
            }
            set
            {
                if (set == null)
                {
                    throw new NotSupportedException("This range's text can't be set");
                }
                set(value);
            }
        }

        /// <summary>
        /// The same Find each time, so its settings stay for Execute.
        /// </summary>
        public Find Find => find ?? (find = new Find(scope));

        /// <summary>
        /// The w:t elements of this paragraph itself, not of paragraphs nested in it (text boxes).
        /// </summary>
        internal static List<XElement> Texts(XElement paragraph)
        {
            return paragraph.Descendants(W + "t").Where(t => t.Ancestors(W + "p").First() == paragraph).ToList();
        }

        internal static void SetText(XElement text, string value)
        {
            text.Value = value ?? string.Empty;
            text.SetAttributeValue(XNamespace.Xml + "space", "preserve");
        }
    }

    public class Replacement
    {
        public string Text { get; set; }
    }

    /// <summary>
    /// Plain text search, case-sensitive, within paragraphs (a match may span runs).
    /// </summary>
    public class Find
    {
        private readonly XElement scope;

        internal Find(XElement scope)
        {
            this.scope = scope;
        }

        public string Text { get; set; }

        public Replacement Replacement { get; } = new Replacement();

        public WdFindWrap Wrap { get; set; }

        /// <summary>
        /// True if the text is found; with Replace = wdReplaceAll every match in the range is
        /// replaced by Replacement.Text.
        /// </summary>
        public bool Execute(ref object a1, ref object a2, ref object a3, ref object a4, ref object a5,
            ref object a6, ref object a7, ref object a8, ref object a9, ref object a10, ref object Replace,
            ref object a12, ref object a13, ref object a14, ref object a15)
        {
            if (scope == null)
            {
                throw new NotSupportedException("Find works on document stories and cells only");
            }
            if (string.IsNullOrEmpty(Text))
            {
                return false;
            }
            bool replaceAll = Replace is WdReplace replace && replace == WdReplace.wdReplaceAll;
            bool found = false;
            foreach (XElement paragraph in scope.DescendantsAndSelf(Document.W + "p").ToList())
            {
                List<XElement> texts = Range.Texts(paragraph);
                string joined = string.Concat(texts.Select(t => t.Value));
                var starts = new List<int>();
                for (int i = joined.IndexOf(Text, StringComparison.Ordinal); i >= 0; i = joined.IndexOf(Text, i + Text.Length, StringComparison.Ordinal))
                {
                    starts.Add(i);
                }
                found |= starts.Count > 0;
                if (!replaceAll)
                {
                    continue;
                }
                // From the last match back, so the earlier matches keep their offsets.
                for (int m = starts.Count - 1; m >= 0; m--)
                {
                    ReplaceSpan(texts, starts[m], Text.Length, Replacement.Text ?? string.Empty);
                }
            }
            return found;
        }

        /// <summary>
        /// The new text goes where the match starts; the rest of the match is cut from the runs
        /// it spans.
        /// </summary>
        private static void ReplaceSpan(List<XElement> texts, int start, int length, string value)
        {
            int offset = 0;
            foreach (XElement text in texts)
            {
                string old = text.Value;
                if (length > 0 && start < offset + old.Length)
                {
                    int from = start - offset;
                    int take = Math.Min(old.Length - from, length);
                    Range.SetText(text, old.Substring(0, from) + value + old.Substring(from + take));
                    value = string.Empty;
                    start += take;
                    length -= take;
                }
                offset += old.Length;
            }
        }
    }

    public class Table
    {
        private static readonly XNamespace W = Document.W;

        private readonly XElement table;

        internal Table(XElement table)
        {
            this.table = table;
        }

        public Rows Rows => new Rows(table);

        /// <summary>
        /// Row and column from 1.
        /// </summary>
        public Cell Cell(int Row, int Column)
        {
            return new Cell(table.Elements(W + "tr").ElementAt(Row - 1).Elements(W + "tc").ElementAt(Column - 1));
        }
    }

    public class Rows
    {
        private static readonly XNamespace W = Document.W;

        private readonly XElement table;

        internal Rows(XElement table)
        {
            this.table = table;
        }

        public int Count => table.Elements(W + "tr").Count();

        /// <summary>
        /// From 1.
        /// </summary>
        public Row this[int Index] => new Row(table.Elements(W + "tr").ElementAt(Index - 1));

        /// <summary>
        /// A new empty row shaped like BeforeRow and put before it; with no row given, like the
        /// last row and put after it.
        /// </summary>
        public Row Add(ref object BeforeRow)
        {
            var before = BeforeRow as Row;
            XElement model = before?.Element ?? table.Elements(W + "tr").Last();
            var row = new XElement(model);
            foreach (XElement paragraph in row.Descendants(W + "p"))
            {
                paragraph.Elements().Where(e => e.Name != W + "pPr").Remove();
            }
            if (before != null)
            {
                model.AddBeforeSelf(row);
            }
            else
            {
                model.AddAfterSelf(row);
            }
            return new Row(row);
        }
    }

    public class Row
    {
        internal Row(XElement element)
        {
            Element = element;
        }

        internal XElement Element { get; }
    }

    public class Cell
    {
        private static readonly XNamespace W = Document.W;

        private readonly XElement cell;

        internal Cell(XElement cell)
        {
            this.cell = cell;
        }

        /// <summary>
        /// Setting the text replaces the cell's content with one paragraph, keeping the first
        /// paragraph's and run's formatting.
        /// </summary>
        public Range Range => new Range(cell, null, value =>
        {
            XElement paragraphFormat = cell.Elements(W + "p").Select(p => p.Element(W + "pPr")).FirstOrDefault();
            XElement runFormat = cell.Descendants(W + "r").Select(r => r.Element(W + "rPr")).FirstOrDefault(f => f != null);
            var text = new XElement(W + "t");
            Range.SetText(text, value);
            cell.Elements().Where(e => e.Name != W + "tcPr").Remove();
            cell.Add(new XElement(W + "p", paragraphFormat == null ? null : new XElement(paragraphFormat),
                new XElement(W + "r", runFormat == null ? null : new XElement(runFormat), text)));
        });
    }

    /// <summary>
    /// A text box of the main text.
    /// </summary>
    public class Shape
    {
        private readonly Application application;

        private readonly XElement content;

        internal Shape(Application application, XElement content)
        {
            this.application = application;
            this.content = content;
        }

        /// <summary>
        /// Makes the application's Selection this shape's text.
        /// </summary>
        public void Select(ref object Replace)
        {
            if (application == null)
            {
                throw new InvalidOperationException("The document is not open in an application");
            }
            application.Selection = new Selection(content);
        }
    }
}
