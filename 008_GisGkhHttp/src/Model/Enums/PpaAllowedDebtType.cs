using System.ComponentModel;

namespace GisGkhHttp.Model.Enums
{
    //5.1.2.31. Таблица Признак учета задолженности в ставке платы РСО (справочник «PpaAllowedDebtType»):
    public enum PpaAllowedDebtType
    {
        [Description(description: "с учетом суммы задолженности")]
        INCLUDE,
        [Description(description: "без учета суммы задолженности (справочно)")]
        EXCLUDE,
    }
}
