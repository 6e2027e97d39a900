/*
 * Grounds on which a management agreement arises. Each member is tagged twice: Description holds
 * the Russian label and StringValue holds a code string equal to the member name. The StringValue
 * text does not follow a rename, so renaming a member leaves its old code in place.
 */
using GisGkhHttp.Helpers;
using System.ComponentModel;

namespace GisGkhHttp.Model.Managment.Agreement.Enums
{
    //5.1.2.31. Таблица Основание возникновения(справочник «AgreementBasis»):
    public enum AgreementBasis
    {
        [Description("Открытый конкурс")]
        [StringValue("OPEN_COMPETITION")]
        OPEN_COMPETITION,
        [Description("Решение собрания собственников")]
        [StringValue("OWNER_MEETING")]
        OWNER_MEETING,
        [Description("Решение правления")]
        [StringValue("COOPERATIVE_MEETING")]
        COOPERATIVE_MEETING,
        [Description("Решение органа управления застройщика")]
        [StringValue("BUILDER_MEETING")]
        BUILDER_MEETING,
        [Description("Разрешение на ввод в эксплуатацию")]
        [StringValue("START_EXPLOITATION_PERMIT")]
        START_EXPLOITATION_PERMIT
    };
}
