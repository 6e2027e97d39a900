/*
 * Holds three on/off choices for loading parts of a house description (structural elements,
 * in-house networks and lifts) for editing in a property grid. Unlike DU, a new instance starts
 * with every choice off. The HouseDescription constructor copies all three from an export setting
 * through SetFields. ToString shows "Да" if any choice is on and "Нет" only when all are off.
 */
using System.ComponentModel;
using FenveVik.Controls;
using FenveVik.Controls.Elements;

namespace GkhImport.FormSetting.Elements
{
    public class OJFDescription
    {
        [DisplayName("1. Конструктивные элементы")]
        [Description("Загружать Конструктивные элементы")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ConstructiveElement { get; set; }

        [DisplayName("2. Внутридомовые сети")]
        [Description("Загружать Внутридомовые сети")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool InNouseNetwork { get; set; }

        [DisplayName("2. Лифты")]
        [Description("Загружать Лифты")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool Lift { get; set; }

        public override string ToString()
        {
            return Equals() ? "Да" : "Нет";
        }

        /// <summary>
        /// Stops at the first flag that is set. For example, with only Lift on it still returns
        /// true.
        /// </summary>
        public bool Equals()
        {
            if (ConstructiveElement)
                return true;
            if (InNouseNetwork)
                return true;
            if (Lift)
                return true;
            return false;
        }

        public OJFDescription()
        {
            ConstructiveElement = false;
            InNouseNetwork = false;
            Lift = false;
        }


        /// <summary>
        /// this() clears the flags and SetFields then overwrites each one, so the result depends
        /// only on export.
        /// </summary>
        public OJFDescription(HouseDescription export) : this()
        {
          SetFields(this, export);
        }

        public static void SetFields(OJFDescription import, HouseDescription export)
        {
            import.ConstructiveElement = export.ConstructiveElement;
            import.InNouseNetwork = export.InNouseNetwork;
            import.Lift = export.Lift;
        }
    }
}
