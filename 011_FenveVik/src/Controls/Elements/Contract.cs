/*
 * Groups three contract export switches for a property grid, each a bool shown as yes/no through
 * BooleanTypeConverter. Equals() and ToString() report whether at least one switch is on. The
 * PropertyGridInitialExpanded attribute lets PropertyGridExtension open this object's row
 * automatically.
 */
using System;
using System.ComponentModel;

namespace FenveVik.Controls.Elements
{
    [PropertyGridInitialExpanded(true)]
    public class Contract
    {
        private Boolean _Contracts;
        private Boolean _ReportContract;
        private Boolean _PaymentContract;


        [DisplayName("1. ДУ")]
        [Description("Выгружать Договора управления")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean Contracts
        {
            get
            {
                return _Contracts;
            }
            set
            {
                _Contracts = value;
            }
        }
        [DisplayName("2. Отчёт о выполнении ДУ")]
        [Description("Выгружать Отчёты о выполнении договора управления")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean ReportContract
        {
            get
            {
                return _ReportContract;
            }
            set
            {
                _ReportContract = value;
            }
        }
        [DisplayName("3. Информация о размере платы за жилое помещение ДУ")]
        [Description("Выгружать Информацию о размере платы за жилое помещение по договору управления")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean PaymentContract
        {
            get
            {
                return _PaymentContract;
            }
            set
            {
                _PaymentContract = value;
            }
        }


        public override string ToString()
        {
            // The summary is the yes text when any switch is on, otherwise the no text.
            if (Equals())
            {
                return "Да";
            }

            return "Нет";
        }

        /// <summary>
        /// Takes no argument and is separate from object.Equals(object), which this class leaves as
        /// reference equality; checks stop at the first switch that is on.
        /// </summary>
        public Boolean Equals()
        {
            if (Contracts)
            {
                return true;
            }

            if (ReportContract)
            {
                return true;
            }

            if (PaymentContract)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// All switches start off, so a new instance summarizes as the no text.
        /// </summary>
        public Contract()
        {
            _Contracts = false;
            _ReportContract = false;
            _PaymentContract = false;
        }
    }
} 
