/*
 * Holds three yes/no switches for parts of a house description, shown in a property grid through
 * BooleanTypeConverter. Equals() reports whether at least one is on, and ToString() turns that
 * into the yes/no summary that House shows on this group's collapsed row and also uses in its own
 * Equals().
 */
using System;
using System.ComponentModel;

namespace FenveVik.Controls.Elements
{
    [PropertyGridInitialExpanded(true)]
    public class HouseDescription
    {
        private Boolean _ConstructiveElement;
        private Boolean _InNouseNetwork;
        private Boolean _Lift;


        [DisplayName("1. Конструктивные элементы")]
        [Description("Выгружать Конструктивные элементы")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean ConstructiveElement
        {
            get
            {
                return _ConstructiveElement;
            }
            set
            {
                _ConstructiveElement = value;
            }
        }
        [DisplayName("2. Внутридомовые сети")]
        [Description("Выгружать Внутридомовые сети")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InNouseNetwork
        {
            get
            {
                return _InNouseNetwork;
            }
            set
            {
                _InNouseNetwork = value;
            }
        }
        [DisplayName("3. Лифты")]
        [Description("Выгружать Лифты")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean Lift
        {
            get
            {
                return _Lift;
            }
            set
            {
                _Lift = value;
            }
        }


        /// <summary>
        /// Yes text when any switch is on, otherwise no.
        /// </summary>
        public override string ToString()
        {
            if (Equals())
            {
                return "Да";
            }

            return "Нет";
        }

        /// <summary>
        /// No-argument check, separate from object.Equals(object); stops at the first switch found
        /// on.
        /// </summary>
        public Boolean Equals()
        {
            if (ConstructiveElement)
            {
                return true;
            }

            if (InNouseNetwork)
            {
                return true;
            }

            if (Lift)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Starts with every switch off, so a new group summarizes as no.
        /// </summary>
        public HouseDescription()
        {
            _ConstructiveElement = false;
            _InNouseNetwork = false;
            _Lift = false;
        }
    }
} 
