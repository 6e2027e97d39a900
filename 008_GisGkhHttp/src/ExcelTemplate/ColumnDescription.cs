/*
 * Value record for one Excel template column: its field, lookup template, format, section and
 * column index.
 */
namespace GisGkhHttp.ExcelTemplate
{
    public struct ColumnDescription
    {
        public string FieldName;
        public string FieldFindTemplate;
        public string FieldFormat;
        public int Section;
        public int ColumnIndex;
    }
}
