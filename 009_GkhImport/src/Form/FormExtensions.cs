using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using GkhImport.ImportCore.FormatHandler;
using HtmlAgilityPack;

namespace GkhImport.Form
{
    internal static class FormExtensions
    {
        /// <summary>
        /// The first item of each key, in order; later items with a key already seen are dropped.
        /// </summary>
        public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector)
        {
            var keys = new HashSet<TKey>();
            foreach (var item in source)
                if (keys.Add(keySelector(item))) yield return item;
        }

        /// <summary>
        /// The text the enum member stands for in XML (its XmlEnum name), or its own name.
        /// </summary>
        public static string XmlEnumName(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : (XmlEnumAttribute)Attribute.GetCustomAttribute(field, typeof(XmlEnumAttribute));
            return attribute != null && attribute.Name != null ? attribute.Name : value.ToString();
        }

        /// <summary>
        /// 1 for true, 0 for false, null for no value.
        /// </summary>
        public static int? ToInt(this bool? value)
        {
            return value.HasValue ? (value.Value ? 1 : 0) : (int?)null;
        }

        /// <summary>
        /// The child nodes of the node that the pattern accepts (HTMLReader.Filter).
        /// </summary>
        public static HtmlNodeCollection Filter(this HtmlNode node, HTMLReader.FilterPattern pattern)
        {
            return HTMLReader.Filter(node, pattern);
        }
    }

    public partial class Form_reformagkh
    {
        internal partial class Reforma_v1
        {
            /// <summary>
            /// A table whose rows hold no provider firm to parse.
            /// </summary>
            private Table getTable(string html)
            {
                return getTable(html, false);
            }
        }
    }
}
