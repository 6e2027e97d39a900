/*
 * Holds three on/off choices for loading utility-service data: volumes and quality, break periods,
 * and consumer appeals. The group is shown expanded in a property grid. A new instance turns all
 * three on. The constructor taking a GisGkhHttpExportSetting overwrites them from that setting.
 * ToString reports "Да" when any choice is on, otherwise "Нет".
 */
using System.ComponentModel;
using FenveVik.Controls;
using FenveVik.Export;
using System;

namespace GkhImport.FormSetting.Elements
{
    [PropertyGridInitialExpanded(true)]
    public class VAQOCRAS
    {
        [DisplayName("1. Объемы и показатели качества коммунальных услуг")]
        [Description("Загружать Объемы и показатели качества коммунальных услуг")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean VolumeAndQuality { get; set; }

        [DisplayName("2. Периоды перерыва коммунальных услуг")]
        [Description("Загружать Периоды перерыва коммунальных услуг")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean PeriodBreaks { get; set; }

        [DisplayName("3. Обращения потребителей")]
        [Description("Загружать обращения потребителей коммунальных услуг")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public Boolean CustomerAppeals { get; set; }

        public override string ToString()
        {
            return Equals() ? "Да" : "Нет";
        }

        /// <summary>
        /// Stops at the first flag that is set. It returns false only when all three are off.
        /// </summary>
        public bool Equals()
        {
            if (VolumeAndQuality) return true;
            else if (PeriodBreaks) return true;
            else if (CustomerAppeals) return true;
            else return false;
        }

        public VAQOCRAS()
        {
            VolumeAndQuality = true;
            PeriodBreaks = true;
            CustomerAppeals = true;
        }

        public VAQOCRAS(GisGkhHttpExportSetting export) : this()
        {
            SetFields(this, export);
        }

        /// <summary>
        /// Being public, this can also refresh an existing instance. PeriodBreaks is read from
        /// export.VolumeAndQualityBreaks, while the other two flags come from members with the same
        /// names.
        /// </summary>
        public static void SetFields(VAQOCRAS import, GisGkhHttpExportSetting export)
        {
            import.VolumeAndQuality = export.VolumeAndQuality;
            import.PeriodBreaks = export.VolumeAndQualityBreaks;
            import.CustomerAppeals = export.CustomerAppeals;
        }
    }
}
