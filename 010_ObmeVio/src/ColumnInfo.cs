/*
 * Serializable description of one column: field name, caption and width.
 */
using System;

namespace ObmeVio
{
    /// <summary>
    /// Информация о колонке
    /// </summary>
    [Serializable]
    public class ColumnInfo
    {
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Witdh { get; set; }
    }
}
