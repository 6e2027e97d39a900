/*
 * Page sizes offered for contract lists. Each value equals its count, so a cast gives the number
 * directly, and obj1 is a second name for 100.
 */
using System.ComponentModel;

namespace FenveVik.Controls.Enums
{
    public enum ItemsPerPageContract
    {
        [Description("1")]
        ItemsPerPage1 = 1,
        [Description("10")]
        ItemsPerPage10 = 10,
        [Description("20")]
        ItemsPerPage20 = 20,
        [Description("50")]
        ItemsPerPage50 = 50,
        [Description("100 (по умолчанию)")]
        ItemsPerPage100 = 100,
        // The default page size (009 Setting_gis_http).
        obj1 = ItemsPerPage100
    }
}
