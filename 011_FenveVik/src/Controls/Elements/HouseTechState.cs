/*
 * Holds twelve yes/no inspection switches plus one hidden switch, shown in a property grid through
 * BooleanTypeConverter. Equals() delegates to EqualsInspections(), which looks only at the twelve
 * inspection switches, and ToString() turns that answer into the yes/no summary House shows for
 * this group. The hidden TechStates switch is kept out of the grid and out of both checks, so it
 * never changes the summary. None of the switches depends on another; any combination may be on.
 */
using System;
using System.ComponentModel;

namespace FenveVik.Controls.Elements
{
    [PropertyGridInitialExpanded(true)]
    public class HouseTechState
    {
        /// <summary>
        /// Backing fields for the twelve inspection switches, numbered ONE to TWELVE in the order
        /// the properties are declared and checked.
        /// </summary>
        private Boolean _InspectionsONE;
        private Boolean _InspectionsTWO;
        private Boolean _InspectionsTHREE;
        private Boolean _InspectionsFOUR;
        private Boolean _InspectionsFIVE;
        private Boolean _InspectionsSIX;
        private Boolean _InspectionsSEVEN;
        private Boolean _InspectionsEIGHT;
        private Boolean _InspectionsNINE;
        private Boolean _InspectionsTEN;
        private Boolean _InspectionsELEVEN;
        private Boolean _InspectionsTWELVE;
        /// <summary>
        /// Backing field for the hidden switch; only its property reads or writes it.
        /// </summary>
        private Boolean _TechStates;

        /// <summary>
        /// First inspection switch; every inspection property below follows the same pattern, with
        /// DisplayName and Description carrying the same text.
        /// </summary>
        [DisplayName("Осмотр крыши с мягкой кровлей")]
        [Description("Осмотр крыши с мягкой кровлей")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsONE
        {
            get
            {
                return _InspectionsONE;
            }
            set
            {
                _InspectionsONE = value;
            }
        }

        [DisplayName("Осмотр крыши с жесткой кровлей")]
        [Description("Осмотр крыши с жесткой кровлей")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsTWO
        {
            get
            {
                return _InspectionsTWO;
            }
            set
            {
                _InspectionsTWO = value;
            }
        }

        [DisplayName("Осмотр мест общего пользования и подвальных помещений")]
        [Description("Осмотр мест общего пользования и подвальных помещений")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsTHREE
        {
            get
            {
                return _InspectionsTHREE;
            }
            set
            {
                _InspectionsTHREE = value;
            }
        }

        /// <summary>
        /// FOUR, FIVE and SIX cover three kinds of wall construction; nothing here makes them
        /// mutually exclusive, so more than one may be on.
        /// </summary>
        [DisplayName("Осмотр наружных каменных конструкций крупнопанельного дома")]
        [Description("Осмотр наружных каменных конструкций крупнопанельного дома")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsFOUR
        {
            get
            {
                return _InspectionsFOUR;
            }
            set
            {
                _InspectionsFOUR = value;
            }
        }

        [DisplayName("Осмотр наружных каменных конструкций кирпичного дома")]
        [Description("Осмотр наружных каменных конструкций кирпичного дома")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsFIVE
        {
            get
            {
                return _InspectionsFIVE;
            }
            set
            {
                _InspectionsFIVE = value;
            }
        }

        [DisplayName("Осмотр наружных конструкций деревянного дома")]
        [Description("Осмотр наружных конструкций деревянного дома")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsSIX
        {
            get
            {
                return _InspectionsSIX;
            }
            set
            {
                _InspectionsSIX = value;
            }
        }

        /// <summary>
        /// SEVEN and EIGHT are separate switches, so turning on one does not turn on the other.
        /// </summary>
        [DisplayName("Осмотр электрических сетей")]
        [Description("Осмотр электрических сетей")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsSEVEN
        {
            get
            {
                return _InspectionsSEVEN;
            }
            set
            {
                _InspectionsSEVEN = value;
            }
        }

        [DisplayName("Осмотр инженерных сетей")]
        [Description("Осмотр инженерных сетей")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsEIGHT
        {
            get
            {
                return _InspectionsEIGHT;
            }
            set
            {
                _InspectionsEIGHT = value;
            }
        }

        [DisplayName("Осмотр вентканалов и дымоходов")]
        [Description("Осмотр вентканалов и дымоходов")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsNINE
        {
            get
            {
                return _InspectionsNINE;
            }
            set
            {
                _InspectionsNINE = value;
            }
        }

        [DisplayName("Осмотр печей")]
        [Description("Осмотр печей")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsTEN
        {
            get
            {
                return _InspectionsTEN;
            }
            set
            {
                _InspectionsTEN = value;
            }
        }

        /// <summary>
        /// ELEVEN is the only inspection switch for inside the apartments; the rest concern common
        /// parts and building structures.
        /// </summary>
        [DisplayName("Внутриквартирный осмотр")]
        [Description("Внутриквартирный осмотр")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsELEVEN
        {
            get
            {
                return _InspectionsELEVEN;
            }
            set
            {
                _InspectionsELEVEN = value;
            }
        }

        [DisplayName("Осмотр мусоропровода")]
        [Description("Осмотр мусоропровода")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean InspectionsTWELVE
        {
            get
            {
                return _InspectionsTWELVE;
            }
            set
            {
                _InspectionsTWELVE = value;
            }
        }

        /// <summary>
        /// Browsable(false) keeps this row out of the property grid, so it can only be set from
        /// code, and neither Equals() nor ToString() reads it.
        /// </summary>
        [DisplayName("Оценка состояния")]
        [Description("Оценка состояния")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        [Browsable(false)]
        public Boolean TechStates
        {
            get
            {
                return _TechStates;
            }
            set
            {
                _TechStates = value;
            }
        }

        /// <summary>
        /// Yes when at least one of the twelve inspection switches is on, otherwise no; TechStates
        /// alone gives no.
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
        /// Adds nothing to EqualsInspections(); kept as the no-argument check House calls, separate
        /// from object.Equals(object).
        /// </summary>
        public Boolean Equals()
        {
            if(this.EqualsInspections())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks the switches in order ONE to TWELVE and returns at the first one that is on; for
        /// example, with only SEVEN on, six checks fail and the seventh returns true.
        /// </summary>
        public Boolean EqualsInspections()
        {
            if (InspectionsONE)
            {
                return true;
            }

            if (InspectionsTWO)
            {
                return true;
            }

            if (InspectionsTHREE)
            {
                return true;
            }

            if (InspectionsFOUR)
            {
                return true;
            }

            if (InspectionsFIVE)
            {
                return true;
            }

            if (InspectionsSIX)
            {
                return true;
            }

            if (InspectionsSEVEN)
            {
                return true;
            }

            if (InspectionsEIGHT)
            {
                return true;
            }

            if (InspectionsNINE)
            {
                return true;
            }

            if (InspectionsTEN)
            {
                return true;
            }

            if (InspectionsELEVEN)
            {
                return true;
            }

            if (InspectionsTWELVE)
            {
                return true;
            }

            // Reached only when all twelve inspection switches are off, whatever TechStates holds.
            return false;
        }

        /// <summary>
        /// Every switch, including the hidden one, starts off, so a new group summarizes as no.
        /// </summary>
        public HouseTechState()
        {
            _InspectionsONE = false;
            _InspectionsTWO = false;
            _InspectionsTHREE = false;
            _InspectionsFOUR = false;
            _InspectionsFIVE = false;
            _InspectionsSIX = false;
            _InspectionsSEVEN = false;
            _InspectionsEIGHT = false;
            _InspectionsNINE = false;
            _InspectionsTEN = false;
            _InspectionsELEVEN = false;
            _InspectionsTWELVE = false;
            _TechStates = false;
        }
    }
} 
