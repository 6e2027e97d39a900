/*
 * Holds three yes/no switches for personal-account export, shown in a property grid through
 * BooleanTypeConverter. Equals() reports whether at least one is on, and ToString() turns that
 * into the yes/no summary for the collapsed row.
 */
using System;
using System.ComponentModel;

namespace FenveVik.Controls.Elements
{
    [PropertyGridInitialExpanded(true)]
    public class PersonalAccount
    {
        private Boolean _Account;
        private Boolean _AccountByExcel;
        private Boolean _AccountGroundsByExcel;

        [DisplayName("1. Лицевые счета")]
        [Description("Выгружать Лицевые счета")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean Account
        {
            get
            {
                return _Account;
            }
            set
            {
                _Account = value;
            }
        }
        /// <summary>
        /// With DefaultValue(true) the grid treats true as the default: the false set by the
        /// constructor shows as a changed value, and Reset in the grid sets it to true.
        /// </summary>
        [DisplayName("2. Лицевые счета шаблоном Excel")]
        [Description("Использовать шаблон Excel для выгрузки лицевых счетов")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        [DefaultValue(true)]
        public Boolean AccountByExcel
        {
            get
            {
                return _AccountByExcel;
            }
            set
            {
                _AccountByExcel = value;
            }
        }

        /// <summary>
        /// Its Description text is the same as the previous switch's, so the grid's help pane shows
        /// the same text for both rows.
        /// </summary>
        [DisplayName("3. Обновление оснований в ЛС шаблоном Excel")]
        [Description("Использовать шаблон Excel для выгрузки лицевых счетов")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean AccountGroundsByExcel
        {
            get
            {
                return _AccountGroundsByExcel;
            }
            set
            {
                _AccountGroundsByExcel = value;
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
        /// No-argument check, separate from object.Equals(object); returns at the first switch
        /// found on.
        /// </summary>
        public Boolean Equals()
        {
            if (Account)
            {
                return true;
            }

            if (AccountByExcel)
            {
                return true;
            }

            if (AccountGroundsByExcel)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// All switches start off regardless of the DefaultValue attribute above.
        /// </summary>
        public PersonalAccount()
        {
            _Account = false;
            _AccountByExcel = false;
            _AccountGroundsByExcel = false;
        }
    }
} 
