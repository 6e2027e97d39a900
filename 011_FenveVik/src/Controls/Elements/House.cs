/*
 * Holds the housing-object export switches for a property grid. There are four own yes/no flags
 * plus two nested groups, HouseDescription and HouseTechState, shown as expandable rows through
 * ExpandableObjectConverter. Equals() is true when any own flag is on or when either nested
 * group's own Equals() is true, and ToString() turns that into the yes/no summary shown on the
 * collapsed row. The constructor creates both nested groups, which Equals() relies on.
 */
using System;
using System.ComponentModel;

namespace FenveVik.Controls.Elements
{
    [PropertyGridInitialExpanded(true)]
    public class House
    {
        private Boolean _Houses;
        private Boolean _Porches;
        private Boolean _Apartment;
        private Boolean _Room;
        private HouseDescription _HouseDescription;
        private HouseTechState _HouseTechState;

        [DisplayName("1. ОЖФ")]
        [Description("Выгрузки \"Объекта жилищного фонда\"")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean Houses
        {
            get
            {
                return _Houses;
            }
            set
            {
                _Houses = value;
            }
        }
        [DisplayName("2. Подъезды")]
        [Description("Выгружать подъезды для объектов жилищного фонда")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean Porches
        {
            get
            {
                return _Porches;
            }
            set
            {
                _Porches = value;
            }
        }
        [DisplayName("3. Помещения")]
        [Description("Выгружать помещения для объектов жилищного фонда")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean Apartment
        {
            get
            {
                return _Apartment;
            }
            set
            {
                _Apartment = value;
            }
        }
        [DisplayName("4. Комнаты")]
        [Description("Выгружать комнаты для объектов жилищного фонда")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean Room
        {
            get
            {
                return _Room;
            }
            set
            {
                _Room = value;
            }
        }

        /// <summary>
        /// The group is edited through its own rows; ReadOnly only stops the row itself from being
        /// given a new value in the grid.
        /// </summary>
        [DisplayName("5. Описания ОЖФ")]
        [Description("Раздел по выгрузки \"Описания ОЖФ\"")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [ReadOnly(true)]
        public HouseDescription HouseDescription
        {
            get
            {
                return _HouseDescription;
            }
            set
            {
                _HouseDescription = value;
            }
        }

        /// <summary>
        /// Also expandable and read-only; its summary comes from HouseTechState.ToString().
        /// </summary>
        [DisplayName("6. Оценка технического состояния для ОЖФ")]
        [Description("Раздел по выгрузки \"Оценка технического состояния\" для ОЖФ")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [ReadOnly(true)]
        public HouseTechState HouseTechState
        {
            get
            {
                return _HouseTechState;
            }
            set
            {
                _HouseTechState = value;
            }
        }

        /// <summary>
        /// Yes when any own flag or any nested group is on, otherwise no.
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
        /// The nested groups must be non-null: the constructor ensures this, but setting null
        /// through either setter makes this method throw once it reaches that check.
        /// </summary>
        public Boolean Equals()
        {
            if (Houses)
            {
                return true;
            }

            if (Porches)
            {
                return true;
            }

            if (Apartment)
            {
                return true;
            }

            if (Room)
            {
                return true;
            }

            // Own flags are checked first, then the nested groups; the first positive answer ends
            // the checks.
            if (this.HouseDescription.Equals())
            {
                return true;
            }


            // HouseTechState answers only for its twelve visible inspection flags.
            if(this.HouseTechState.Equals())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Creating the nested groups here gives the grid objects to expand and keeps Equals() from
        /// dereferencing null.
        /// </summary>
        public House()
        {
            _Houses = false;
            _Porches = false;
            _Apartment = false;
            _Room = false;
            _HouseDescription = new HouseDescription();
            _HouseTechState = new HouseTechState();
        }
    }
} 
