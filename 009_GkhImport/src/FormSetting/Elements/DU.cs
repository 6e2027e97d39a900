/*
 * Holds three on/off choices for loading management contracts, their completion reports and their
 * housing payment information, shown as an expandable row in a property grid. ToString collapses
 * the row to "Да" when at least one choice is on and "Нет" otherwise, using Equals(). New
 * instances start with every choice on. The Contract constructor then overwrites all three from an
 * export setting through SetFields.
 */
using System.ComponentModel;
using FenveVik.Controls;
using FenveVik.Controls.Elements;

namespace GkhImport.FormSetting.Elements
{
    [PropertyGridInitialExpandedAttribute(true)]
    public class DU
    {
        [DisplayName("1. ДУ")]
        [Description("Загружать Договора управления")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool Contracts { get; set; }

        [DisplayName("2. Отчёт о выполнении ДУ")]
        [Description("Загружать Отчёты о выполнении договора управления")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool ReportContract { get; set; }

        [DisplayName("3. Информация о размере платы за жилое помещение ДУ")]
        [Description("Загружать Информацию о размере платы за жилое помещение по договору управления")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool PaymentContract { get; set; }

        public override string ToString()
        {
            return Equals() ? "Да" : "Нет";
        }

        /// <summary>
        /// Returns true as soon as any flag is set, so it is false only when all three are off. It
        /// takes no argument and is an overload, not an override of object.Equals(object).
        /// </summary>
        public bool Equals()
        {
            if (Contracts)
                return true;
            if (ReportContract)
                return true;
            if (PaymentContract)
                return true;
            return false;
        }

        public DU()
        {
            Contracts = true;
            ReportContract = true;
            PaymentContract = true;
        }

        /// <summary>
        /// this() first sets every flag to true, but SetFields then copies all three from export,
        /// so the defaults never survive this path.
        /// </summary>
        public DU(Contract export) : this()
        {
            SetFields(this, export);
        }

        /// <summary>
        /// Static, so it can also refresh an existing DU. It reads export without a null check, so
        /// a null export throws NullReferenceException.
        /// </summary>
        public static void SetFields(DU import, Contract export)
        {
            import.Contracts = export.Contracts;
            import.PaymentContract = export.PaymentContract;
            import.ReportContract = export.ReportContract;

        }
    }
}
