/*
 * Holds the settings for loading from the federal cadastral service: the district, area and
 * quarter numbers to query, a cache switch and a thread count. The constructor fills in a fixed
 * default number triple and five threads. oneThreadMode derives single-threaded operation from the
 * thread count.
 */
using FenveVik.Controls;
using System.ComponentModel;

namespace GkhImport.FormSetting
{
    /// <summary>
    /// Настройка выгрузки федерального кадастрового сервера
    /// </summary>
    internal class Setting_rosreestr : ImportSettingBase
    {
        public override ImportType ImportType
        {
            get { return ImportType.rosreestr; }
        }

        public Setting_rosreestr()
        {
            CadastrOkrug = 27;
            CadastrRayon = 23;
            CadastrKvartal = 10214;
            ThreadsCount = 5;

        }

        /// <summary>
        /// Per the description, 0 selects all values, and the same holds for the two numbers below.
        /// </summary>
        [DisplayName("1. Номер округа")]
        [Description("'0' - все значения")]
        public int CadastrOkrug { get; set; }

        [DisplayName("2. Номер района")]
        [Description("'0' - все значения")]
        public int CadastrRayon { get; set; }

        [DisplayName("3. Номер квартала")]
        [Description("'0' - все значения")]
        public int CadastrKvartal { get; set; }

        [DisplayName("Обновление кэша")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool UpdateCache { get; set; }

        [DisplayName("Кол-во потоков")]
        public int ThreadsCount { get; set; }

        /// <summary>
        /// Read-only and hidden from the grid. It is true for any count of 1 or less, so 5 gives
        /// false while 1 or 0 gives true.
        /// </summary>
        [Browsable(false)]
        public bool oneThreadMode
        {
            get { return ThreadsCount <= 1; }
        }
    }
}
