using System;

namespace ReformaGkhApi
{
    public static class TemplateHelper
    {
        /// <summary>
        /// Fills the ":#2" row markers of a template path in order, one index each: index 0 drops
        /// the marker (the first row), index n writes ":#" + (n + 1). For example
        /// NumTemplate("A:#2(X=X)B:#2.C", 0, 2) gives "A(X=X)B:#3.C".
        /// </summary>
        public static string NumTemplate(string template, params int[] indexes)
        {
            var start = 0;
            foreach (var index in indexes)
            {
                var pos = template.IndexOf(":#2", start, StringComparison.Ordinal);
                if (pos < 0)
                    break;
                var row = index == 0 ? string.Empty : ":#" + (index + 1);
                template = template.Substring(0, pos) + row + template.Substring(pos + 3);
                start = pos + row.Length;
            }
            return template;
        }
    }
}
