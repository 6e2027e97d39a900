/*
 * Abstract settings shared by the 1C import variants, shown in a property grid. Year and Month
 * together give the accounting period that the period-based sections need. The boolean flags
 * choose which sections are imported. Subclasses supply only the ImportType, plus connection
 * fields where they need them. The attributes decide the grouping, labels and editors in the grid.
 * The numeric prefixes in DisplayName keep the order within each category, because the grid sorts
 * by display name.
 */
using FenveVik;
using FenveVik.Controls;
using FenveVik.Controls.Elements;
using GkhImport.FormSetting;
using System.ComponentModel;
using FenveVik.Export;
using FenveVik.Controls.Enums;

namespace GkhImport.FormSetting
{
    abstract public class Setting_1C : ImportSettingBase
    {
        /// <summary>
        /// Used together with Month to pick the period, as the Description says, for payment
        /// documents, charges, payments and meter readings.
        /// </summary>
        [Category("Загрузка 1C"), DisplayName("01. Год"),
        Description("Необходимо для выгрузки Платежных документов, Начислений, Оплат, Показаний приборов учета"),
        TypeConverter(typeof(int))]
        public int Year { get; set; }


        [Category("Загрузка 1C"), DisplayName("02. Месяц"),
        Description("Необходимо для выгрузки Платежных документов, Начислений, Оплат, Показаний приборов учета"),
        TypeConverter(typeof(int))]
        public int Month { get; set; }


        /// <summary>
        /// Turns on the reference-data section, which per its Description covers accounts and the
        /// entities linked to them.
        /// </summary>
        [Category("Разделы"), DisplayName("01. Справочнии"), Description("Лицевые счета, и связанные с ним сущности(ОЖФ, Помещения, Подъезды)")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool Accounts { get; set; }

        [Category("Разделы"), DisplayName("02. Платежные документы"), TypeConverter(typeof(BooleanTypeConverter))]
        public bool PaymentDocuments { get; set; }

        [Category("Разделы"), DisplayName("03. Начисления"), TypeConverter(typeof(BooleanTypeConverter))]
        public bool PaymentCharges { get; set; }

        /// <summary>
        /// Charges and payments are separate flags even though both labels begin with "03.", so
        /// each can be turned on or off on its own.
        /// </summary>
        [Category("Разделы"), DisplayName("03. Оплаты"), TypeConverter(typeof(BooleanTypeConverter))]
        public bool Payment { get; set; }

        [Category("Разделы"), DisplayName("04. Приборы учета"), TypeConverter(typeof(BooleanTypeConverter))]
        public bool DevicesInfo { get; set; }

        [Category("Разделы"), DisplayName("05. Показания приборов учета"), TypeConverter(typeof(BooleanTypeConverter))]
        public bool DeviceMeterics { get; set; }

        [Category("Разделы"), DisplayName("06. Начисления капитальный ремонт"), TypeConverter(typeof(BooleanTypeConverter))]
        public bool PaymentCapCharge { get; set; }
    }
}
