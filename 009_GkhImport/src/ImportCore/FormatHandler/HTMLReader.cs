using HtmlAgilityPack;
using System;
using System.Linq;

namespace GkhImport.ImportCore.FormatHandler
{
    /// <summary>
    /// Wraps one parsed HtmlAgilityPack document and offers helpers to pick nodes by tag name or by
    /// a predicate.
    /// </summary>
    class HTMLReader:IDisposable
    {
        HtmlAgilityPack.HtmlDocument doc;


        public HTMLReader(string html)
        {
            doc = new HtmlDocument();
            doc.LoadHtml(html);
        }

        public HtmlNode MainNode
        {
            get
            {
                return doc.DocumentNode;
            }
        }

        public HtmlNode GetElementById(string id)
        {
            return doc.GetElementbyId(id);
        }
        /// <summary>
        /// Accepts either a single node, whose children are searched, or a node collection. Any
        /// other type leaves _node null, and the Descendants call then throws.
        /// </summary>
        public HtmlNodeCollection GetElementsByName(object node, string name)
        {
            HtmlNodeCollection _node = null;
            if (node is HtmlNode)
            {
                _node = ((HtmlAgilityPack.HtmlNode)node).ChildNodes;
            }
            if (node is HtmlNodeCollection)
            {
                _node = (HtmlNodeCollection)node;
            }
            // A null name returns every descendant whatever its tag.
            var collection = node is HtmlNode
                ? (name != null ? ((HtmlNode)node).Descendants(name) : ((HtmlNode)node).Descendants())
                : (name != null ? _node.Descendants(name) : _node.Descendants());
            // Add(n, false): a plain Add would give each found node the list's parent (none).
            HtmlNodeCollection nlist = new HtmlNodeCollection(null);
            foreach (var n in collection) nlist.Add(n, false);
            return nlist;
        }


        public delegate bool FilterPattern(HtmlNode hode);


        public HtmlNodeCollection _Filter(HtmlNodeCollection collection, FilterPattern pattern)
        {
            return Filter(collection, pattern);
        }
        public HtmlNodeCollection _Filter(HtmlNode node, FilterPattern pattern)
        {
            return Filter(node, pattern);
        }

        public HtmlNodeCollection _FindElements(HtmlNodeCollection collection, FilterPattern pattern)
        {
            return FindElements(collection, pattern);
        }
        public HtmlNodeCollection _FindElements(HtmlNode node, FilterPattern pattern)
        {
            return FindElements(node, pattern);
        }




        /// <summary>
        /// Поиск узлов по фильтру (непосредственных дочерних)
        /// </summary>
        /// <param name="collection">Коллекция</param>
        /// <param name="pattern">Фильтр</param>
        /// <returns>Найденные узлы</returns>
        public static HtmlNodeCollection Filter(HtmlNodeCollection collection, FilterPattern pattern)
        {
            // An empty input collection is returned as it is, because the parent for the new
            // collection is read from the first element.
            if (collection.Count == 0) return collection;
            // Only the immediate members of the collection are tested, and matches keep their
            // original order.
            HtmlNodeCollection list = new HtmlNodeCollection(collection[0].ParentNode);
            for (int i = 0; i < collection.Count; i++)
                if (pattern(collection[i]))
                    list.Append(collection[i]);
            return list;
        }
        /// <summary>
        /// Поиск узлов по фильтру (непосредственных дочерних)
        /// </summary>
        /// <param name="node">Узел с узлами-жертвами</param>
        /// <param name="pattern">Фильтр</param>
        /// <returns>Найденные узлы</returns>
        public static HtmlNodeCollection Filter(HtmlNode node, FilterPattern pattern)
        {
            return Filter(node.ChildNodes, pattern);
        }

        /// <summary>
        /// Поиск элементов по фильтру для любого вложения
        /// </summary>
        /// <param name="collection">Коллекция</param>
        /// <param name="pattern">Фильтр</param>
        /// <returns>Найденные узлы</returns>
        public static HtmlNodeCollection FindElements(HtmlNodeCollection collection, FilterPattern pattern)
        {

            // Found nodes keep their own parent (a plain Add would set the list's, none).
            HtmlNodeCollection list = new HtmlNodeCollection(null);
            foreach (HtmlNode n in collection)
            {
                if (pattern(n)) list.Add(n, false);
                HtmlNodeCollection _list = FindElements(n.ChildNodes, pattern);
                foreach (var _n in _list) list.Add(_n, false);
            }

            return list;
        }

        /// <summary>
        /// Поиск элементов по фильтру для любого вложения
        /// </summary>
        /// <param name="node">Узел с узлами-жертвами</param>
        /// <param name="pattern">Фильтр</param>
        /// <returns>Найденные узлы</returns>
        public static HtmlNodeCollection FindElements(HtmlNode node, FilterPattern pattern)
        {
            return FindElements(node.ChildNodes, pattern);
        }

        /// <summary>
        /// Releases the document reference and forces a collection so that a large parsed page does
        /// not stay in memory.
        /// </summary>
        public void Dispose()
        {
            doc = null;
            GC.Collect();
        }
    }
}
