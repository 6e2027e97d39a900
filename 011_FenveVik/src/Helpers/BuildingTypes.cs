/*
 * Kinds of building object: a house, a premise or a room, numbered 1, 2 and 4, with None (0) shown
 * as empty text.
 */
using System.ComponentModel;

namespace FenveVik.Helpers
{
    public enum BuildingTypes
    {
        [Description("")]
        None     = 0,
        [Description("Жилой дом")]
        House    = 1,    //Жилой дом
        [Description("Помещение")]
        Premise  = 2,  //Помещение
        [Description("Комната")]
        Room     = 4   //Комната
    }
}
