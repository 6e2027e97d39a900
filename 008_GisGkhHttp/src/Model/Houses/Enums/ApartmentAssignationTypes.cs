/*
 * Premise purpose, residential or non-residential, with Russian labels.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Houses.Enums
{
    public enum ApartmentAssignationTypes
    {
        [Description("Жилое")] RESIDENTIAL,
        [Description("Нежилое")] NON_RESIDENTIAL
    }
}
