/*
 * Sort orders for house lists: by street and house number (the default), by cadastral number, or
 * by FIAS.
 */
using System.ComponentModel;

namespace FenveVik.Controls.Enums
{
    public enum SortingHouses
    {
        [Description("Сортировка по Улице и Номеру дома (по умолчанию)")]
        One,
        [Description("Сортировка по Кадастровый номер")]
        Two,
        [Description("Сортировка по ФИАС")]
        Three
    }
}
