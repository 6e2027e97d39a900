/*
 * Utility resources (cold and hot water, electricity, gas, heat and household waste water)
 * numbered 1 to 6, each with its Russian display text, and None (0) shown as empty text.
 */
using System.ComponentModel;

namespace FenveVik.Helpers
{
    public enum MunicipalResources
    {
        [Description("")]
        None               = 0,
        [Description("Холодная вода")]
        ColdWater          = 1, //Холодная вода
        [Description("Горячая вода")]
        HotWater           = 2, //Горячая вода
        [Description("Электрическая энергия")]
        Electricity        = 3, //Электрическая энергия
        [Description("Газ")]
        Gas                = 4, //Газ
        [Description("Тепловая энергия")]
        Heat               = 5, //Тепловая энергия
        [Description("Сточные бытовые воды")]
        WasteWater         = 6 //Сточные бытовые воды
    }
}
