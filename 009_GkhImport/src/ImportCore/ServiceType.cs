namespace GkhImport.ImportCore
{
    /// <summary>
    /// SERVICE_ID of the communal services in the reference table SERVICE (rows in the order g.rel
    /// lists them under "SERVICE").
    /// </summary>
    public enum ServiceType
    {
        Heating = 1,
        Electricity = 2,
        Gas = 3,
        HotWaterSupply = 4,
        ColdWater = 5,
        Waterdisposal = 6,
        /// <summary>Тепловая энергия для нужд ГВС (sheet "ТепГВС")</summary>
        HeatingAndHotWater = 7,
        /// <summary>Холодная вода для нужд ГВС (sheet "ХолГВС")</summary>
        ColdAndHotWater = 8,
        /// <summary>Газоснабжение для подогрева холодной воды для нужд ГВС (sheet "ГазГВС")</summary>
        GasAndHotWater = 9,
        /// <summary>Компонент на тепловую энергию для ГВС (sheet "КомпТепГВС")</summary>
        ColdHotHeating = 10,
        /// <summary>Компонент на теплоноситель для ГВС (sheet "КомпТепНосГВС")</summary>
        ColdHotHeatingWater = 11,
        /// <summary>Обращение с твердыми коммунальными отходами (sheet "ТвКомОтх")</summary>
        HardTraffic = 12,
    }

    /// <summary>
    /// PROPERTY_ID of the engineering systems in the reference table PROPERTY (rows in the order
    /// g.rel lists them under "PROPERTY").
    /// </summary>
    public enum PropertyType
    {
        Heating = 19,
        HotWaterSupply = 20,
        ColdWater = 21,
        Waterdisposal = 22,
        Gas = 23,
        Electricity = 24,
    }
}
