/*
 * Holds nine on/off choices for what to load for the housing stock. The group is shown expanded in
 * a property grid, and each flag is drawn through a Boolean type converter. A new instance turns
 * every flag on. The constructor taking a House instead copies the House flags, its description
 * flags, and one flag summing up its technical-state group. ToString gives the grid summary: "Да"
 * when Equals finds at least one flag set, otherwise "Нет".
 */
using FenveVik.Controls;
using FenveVik.Controls.Elements;
using System.ComponentModel;
using System;

namespace GkhImport.FormSetting.Elements
{
    [PropertyGridInitialExpanded(true)]
    public class OJF
    {
        [DisplayName("1. ОЖФ")]
        [Description("Загружать ОЖФ")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean Houses { get; set; }

        [DisplayName("2. Общая информация")]
        [Description("Загружать общую информацию ОЖФ")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean Information { get; set; }

        [DisplayName("3. Подъезды")]
        [Description("Загружать подъезды ОЖФ")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean Porches { get; set; }

        [DisplayName("4. Помещения")]
        [Description("Загружать помещения для ОЖФ")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean Apartment { get; set; }

        [DisplayName("5. Комнаты")]
        [Description("Загружать комнаты для ОЖФ")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean Room { get; set; }

        [DisplayName("6. Описания ОЖФ: Конструктивные элементы")]
        [Description("Загружать Конструктивные элементы")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean ConstructiveElement { get; set; }

        [DisplayName("7. Описания ОЖФ: Внутридомовые сети")]
        [Description("Загружать Внутридомовые сети")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InNouseNetwork { get; set; }

        [DisplayName("8. Описания ОЖФ: Лифты")]
        [Description("Загружать Лифты")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean Lift { get; set; }

        [DisplayName("9. Оценка технического состояния")]
        [Description("Загружать Оценка технического состояния для ОЖФ")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean OJFTechState { get; set; }

        /// <summary>
        /// This is the summary text for the group, taken from Equals.
        /// </summary>
        public override string ToString()
        {
            return Equals() ? "Да" : "Нет";
        }

        /// <summary>
        /// Checks the nine flags in order and returns true at the first one that is set. It returns
        /// false only when all nine are off. It takes no arguments and does not compare two
        /// objects.
        /// </summary>
        public bool Equals()
        {
            if (Houses) return true;
            else if (Information) return true;
            else if (Porches) return true;
            else if (Apartment) return true;
            else if (Room) return true;
            else if (ConstructiveElement) return true;
            else if (InNouseNetwork) return true;
            else if (Lift) return true;
            else if (OJFTechState) return true;
            else return false;
        }

        public OJF()
        {
            Houses = true;
            Information = true;
            Porches = true;
            Apartment = true;
            Room = true;
            ConstructiveElement = true;
            InNouseNetwork = true;
            Lift = true;
            OJFTechState = true;
        }

        /// <summary>
        /// The default constructor runs first, but SetFields then assigns all nine flags, so none
        /// of the true defaults survive.
        /// </summary>
        public OJF(House export) : this()
        {
            SetFields(this, export);
        }

        /// <summary>
        /// Copies House settings onto import. The three description flags come from
        /// export.HouseDescription. The whole technical-state group collapses into the single
        /// Boolean returned by export.HouseTechState.Equals().
        /// </summary>
        public static void SetFields(OJF import, House export)
        {
            import.Houses = export.Houses;
            import.Information = export.Houses;
            import.Porches = export.Porches;
            import.Apartment = export.Apartment;
            import.Room = export.Room;
            import.ConstructiveElement = export.HouseDescription.ConstructiveElement;
            import.InNouseNetwork = export.HouseDescription.InNouseNetwork;
            import.Lift = export.HouseDescription.Lift;
            import.OJFTechState = export.HouseTechState.Equals();
        }
    }
}
