/*
 * Kinds of metering device with their display texts: individual, collective (whole-building),
 * shared apartment and room devices, with None (0) shown as empty text.
 */
using System.ComponentModel;

namespace FenveVik.Helpers
{
    public enum MeteringDeviceTypes
    {
        [Description("")]
        None       = 0,
        [Description("Индивидуальный")]
        Individual = 1, 
        [Description("Коллективный (общедомовой)")]
        Collective = 2, 
        [Description("Общий (квартирный)")]
        Apartment  = 3, //"Общий (квартирный)"
        [Description("Комнатный")]
        Room       = 4  //"Комнатный"
    }
}
