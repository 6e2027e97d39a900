/*
 * Parses one header cell descriptor into a chain of FieldInfo nodes, one per table, linked through
 * Parent and Child, and carries the per-row state used while exporting. A descriptor reads like
 * "HOME.HOME_ADDRESS(HOME_ID=HOME_ID)MKD.MKD_NAME". Each table segment may have options after ':'
 * and a value column after '.', and each "(a=b)" links it to the next segment. The public parser
 * also marks the path down to the first vertical node. ResetField clears the per-row state between
 * homes.
 */
namespace ObmeVio.Excel
{
    using DBModel.Repository;
    using System;
    using System.Collections.Generic;

    internal class FieldInfo
    {
        public FieldInfo Parent { get; set; }
        public FieldInfo Child { get; set; }
        public int ColumnIndex { get; set; }
        public int RowIndex { get; set; }
        public string TableName { get; set; }
        public string ParentRelField { get; set; }
        public string ChildRelField { get; set; }
        public string ValueField { get; set; }
        public string StringFormat { get; set; }
        public bool IsLastRow { get; set; }

        private bool eor = false;
        /// <summary>
        /// Setting EOR to true also sets it on the parent when the parent has IsLastRow, and so on
        /// upward. Setting it to false touches only this node.
        /// </summary>
        public bool EOR
        {
            get { return eor; }
            set
            {
                eor = value;

                if (eor && Parent != null && Parent.IsLastRow)
                {
                    Parent.EOR = true;
                }
            }
        }

        public bool Vertical = false;

        public FieldInfo VerticalSubFieldInfo { get; set; }

        public List<FilterItem> Filters { get; set; }

        public FieldInfo()
        {
            Vertical = false;
            Child = null;
            ValueField = TableName = ChildRelField = ParentRelField = string.Empty;
            RowIndex = 0;
            Filters = new List<FilterItem>();
        }

        public static FieldInfo ParseFieldInfoString(string fieldInfoString)
        {
            FieldInfo fInfo = ParseFieldInfoString(fieldInfoString, string.Empty);
            GetVerticalSubField(fInfo);
            
            return fInfo;
        }

        /// <summary>
        /// Поиск вертикальных полей
        /// </summary>
        /// <param name="fieldInfo">головное поле, которое не обязательно будет верт., и с этого поля начнется поиск</param>
        /// <returns>найденое верикальное поле</returns>
        public static FieldInfo GetVerticalSubField(FieldInfo fieldInfo)
        {
            if (fieldInfo.Vertical)
            {
                fieldInfo.VerticalSubFieldInfo = fieldInfo;
                return fieldInfo;
            }

            if (fieldInfo.Child != null)
            {
                FieldInfo vsub = GetVerticalSubField(fieldInfo.Child);
                fieldInfo.VerticalSubFieldInfo = vsub;
                return vsub;
            }

            return null;
        }

        /// <summary>
        /// Also refreshes the VerticalSubFieldInfo links as a side effect.
        /// </summary>
        public static bool IsVerticalField(FieldInfo fieldInfo)
        {
            return GetVerticalSubField(fieldInfo) != null;
        }

        /// <summary>
        /// Gives every node down the chain the same column index and copies the deepest node's
        /// RowIndex to each node above it.
        /// </summary>
        private static void FixRowColumnIndexes(FieldInfo fi, ref int columnindex, ref int rowindex)
        {
            fi.ColumnIndex = columnindex;
            if (fi.Child == null)
            {
                rowindex = fi.RowIndex;
                return;
            }

            FixRowColumnIndexes(fi.Child, ref columnindex, ref rowindex);
            fi.RowIndex = rowindex;
        }

       private static FieldInfo ParseFieldInfoString(string fieldInfoString, string parentRelField)
        {
            if (fieldInfoString == "HOME.HOME_ADDRESS(HOME_ID=HOME_ID)MKD(MKD_ID=MKD_ID)MKDCOMPLETEWORK(MKDCOMPLETEWORK_ID=MKDCOMPLETEWORK_ID)MKDCOMPLETESUBWORK:V{MKDCOMPLETESUBWORK}")
            {
                Console.WriteLine("sf");
            }
            FieldInfo fi = new FieldInfo();
            fi.ParentRelField = parentRelField;

            // Only the first '(' and the first ')' are used, so the relation text cannot contain
            // parentheses. Everything after ')' is parsed recursively as the child, which receives
            // the right side of "a=b" as its ParentRelField. Example: "(HOME_ID=MKD_HOME)MKD"
            // gives this node ChildRelField "HOME_ID" and the child ParentRelField "MKD_HOME".
            int idx = fieldInfoString.IndexOf('(');
            string info = string.Empty;
            if (idx >= 0)
            {
                info = fieldInfoString.Substring(0, idx);
                int cidx = fieldInfoString.IndexOf(')');
                string[] childRelFields = fieldInfoString.Substring(idx + 1, cidx - idx - 1).Split('=');
                fi.ChildRelField = childRelFields[0];

                fieldInfoString = fieldInfoString.Substring(cidx + 1, fieldInfoString.Length - cidx - 1);
                fi.Child = ParseFieldInfoString(fieldInfoString, childRelFields[1]);
                if (fi.Child != null)
                {
                    fi.Child.Parent = fi;
                }
            }
            else
            {
                info = fieldInfoString;
            }

            // The split yields at most two parts, so only the first '.' separates the table part
            // from the value part, and a '.' inside a format such as [0.00] stays in the value
            // part.
            string[] columns = info.Split(new[] { '.' }, 2);

            info = columns[0];

            if (columns.Length > 1)
            {
                string valueInfo = columns[1];

                if (valueInfo.IndexOf('[') == -1)
                {
                    fi.ValueField = valueInfo;
                }
                else
                {
                    // A format in brackets follows the value column: "SUM[0.00]" gives ValueField
                    // "SUM" and StringFormat "0.00". Without brackets, StringFormat stays null.
                    columns = valueInfo.Split(new[] { '[', ']' }, StringSplitOptions.RemoveEmptyEntries);
                    fi.ValueField = columns[0];
                    fi.StringFormat = columns[1];
                }
            }

            string[] info2 = info.Split(new[] { ':' });
            fi.TableName = info2[0];
            for (int fii = 1; fii < info2.Length; fii++)
            {
                string tmp = info2[fii];

                //# номер строки для вертикальной таблицы
                if (tmp.StartsWith("#"))
                {
                    // "#n" is one-based in the descriptor and stored zero-based, so "#3" gives
                    // RowIndex 2.
                    fi.RowIndex = Convert.ToInt32(tmp.Substring(1)) - 1;
                }

                //F таблица, F{FILTER=BLA} - фильтр
                if (tmp.StartsWith("F"))
                {
                    // Drops the leading "F{" and trailing "}". For example, "F{A=1&B=2}" gives
                    // filters A=1 and B=2, with each name and value trimmed.
                    tmp = tmp.Substring(2, tmp.Length - 3);
                    string[] viewColumns = tmp.Split('&');
                    foreach (string col in viewColumns)
                    {
                        string[] newColInfo = col.Trim().Split('=');
                        FilterItem tt = new FilterItem(newColInfo[0].Trim(), newColInfo[1].Trim());

                        fi.Filters.Add(tt);
                    }
                }

                //V - вертикальное представление таблицы
                if (info2[fii].StartsWith("V"))
                {
                    fi.Vertical = true;
                }
            }

            return fi;
        }

        internal static void ResetField(FieldInfo field)
        {
            field.EOR = false;
            // RowIndex goes back to 0 only on nodes that have a vertical node at or below them,
            // while the reset itself runs down the whole Child chain.
            if (field.VerticalSubFieldInfo != null)
            {
                field.RowIndex = 0;
            }
            if (field.Child != null)
            {
                ResetField(field.Child);
            }
        }

        public class FilterItem
        {
            public string FilterColumnName { get; set; }

            public string FilterColumnValue { get; set; }

            public FilterItem(string filterColumnName, string filterColumnValue)
            {
                this.FilterColumnName = filterColumnName;
                this.FilterColumnValue = filterColumnValue;
            }

            public override string ToString()
            {
                return string.Format("{0}={1}", FilterColumnName, FilterColumnValue);
            }
        }
    }
}
