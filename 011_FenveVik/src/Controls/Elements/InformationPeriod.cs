/*
 * Holds a from/to date range for a property grid, each end shown and edited as dd.MM.yyyy through
 * DMYDateTimeConverter, with ToString() giving both ends for the collapsed row.
 */
using System;
using System.ComponentModel;

namespace FenveVik.Controls.Elements
{
    [PropertyGridInitialExpanded(true)]
    public class InformationPeriod
    {
        private DateTime _From;
        private DateTime _To;

        [DisplayName("1. Период \"ОТ\"")]
        [TypeConverter(typeof(DMYDateTimeConverter))]
        public DateTime From
        {
            get
            {
                return _From;
            }
            set
            {
                _From = value;
            }
        }
        [DisplayName("2. Период \"ДО\"")]
        [TypeConverter(typeof(DMYDateTimeConverter))]
        public DateTime To
        {
            get
            {
                return _To;
            }
            set
            {
                _To = value;
            }
        }

        /// <summary>
        /// For example, 1 Jan 2015 to 5 Mar 2016 gives "01.01.2015 - 05.03.2016".
        /// </summary>
        public override string ToString()
        {
            return _From.ToString("dd.MM.yyyy") + " - " + _To.ToString("dd.MM.yyyy"); 
        }
        public InformationPeriod()
        {

            // Parsed with the current culture; day and month are both 01, so day-first and
            // month-first cultures read it the same.
            _From = DateTime.Parse("01.01.2015");
            // Includes the current time of day; nothing enforces From not being later than To.
            _To = DateTime.Now;
        }
    }
} 
