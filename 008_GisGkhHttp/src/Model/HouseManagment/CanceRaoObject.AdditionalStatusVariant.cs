/*
 * Holds an apartment guid and a status for an annulment, with a two-value status enum.
 */
using FenveVik.Helpers;

namespace GisGkhHttp.Model.HouseManagment
{
    public class CanceRaoObject
    {
        public string ApartmentGuid { get; set; }
        public AdditionalStatus ObjectStatus { get; set; }

    }

    /// <summary>
    /// No member has the value 0, so an unset status equals 0 and matches neither alias.
    /// </summary>
    public enum AdditionalStatus
    {
        /// <summary>
        /// Новый объект
        /// </summary>
        [Alias("APPROVAL")]
        [Description("Новый объект")]
        Concluded = 1,

        /// <summary>
        /// Исходный действующий объект
        /// </summary>
        [Alias("APPROVED")]
        [Description("Исходный действующий объект")]
        Approved = 2,

    }

}
