/*
 * Kind of structure: undetermined, building, construction or letter-designated, named in
 * transliterated Russian.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Rso.Enums
{
    public enum StrStatus
    {
        /// <summary>
        /// Value 0, so default(StrStatus) means undetermined.
        /// </summary>
        [Description(@"Не определено")]
        NE_OPREDELENO,

        [Description(@"Строение")]
        STROENIE,

        [Description(@"Сооружение")]
        SOORUZHENIE,

        [Description(@"Литер")]
        LITER
    }
}
