/*
 * Estate kinds with Russian labels; the member names are transliterations of those labels, for
 * example DOM for house.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Rso.Enums
{
    public enum EstStatus
    {
        [Description("Не определено")]
        NE_OPREDELENO,
        [Description("Владение")]
        VLADENIE,
        [Description("Дом")]
        DOM,
        [Description("Домовладение")]
        DOMOVLADENIE,
        [Description("Участок")]
        UCHASTOK,
    }
}
