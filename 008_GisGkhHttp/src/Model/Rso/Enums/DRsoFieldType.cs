using System.ComponentModel;

namespace GisGkhHttp.Model.Rso.Enums
{    
    // DRSO_2_1_1_1 Тип поля    значения параметра «Тип поля (Fieldtype)»    справочник «DRsoFieldType»
    public enum DRsoFieldType
    {
        [Description("Число")]
        NUMBER,
        [Description("Диапазон")]
        RANGE,
        [Description("Логическое значение")]
        BOOLEAN,
    }
}
