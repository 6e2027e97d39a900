/*
 * Action on a common property record, update or annulment. Annulation is a second name for Annul
 * and has the same text.
 */
using System.ComponentModel;

namespace FenveVik.Helpers
{
    public enum PublicPropertyActionTypes
    {
        [Description("")]
        None   = 0, //"None"
        [Description("Обновление")]
        Update = 1,
        [Description("Аннулирование")]
        Annul  = 2,
        [Description("Аннулирование")]
        Annulation = Annul

    }
}
