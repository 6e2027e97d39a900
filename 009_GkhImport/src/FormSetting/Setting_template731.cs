/*
 * Holds the settings for the template731 export wizard. Its only option is the reporting month for
 * the finance section.
 */
using System;
using System.ComponentModel;

namespace GkhImport.FormSetting
{
    /// <summary>
    /// Настройка мастера экспорта 731 формы
    /// </summary>
    internal class Setting_template731 : ImportSettingBase
    {
        public override ImportType ImportType
        {
            get { return ImportType.template731; }
        }

        #region Финансы

        /// <summary>
        /// Отчётный месяц
        /// </summary>
        [DisplayName("Отчётный месяц")]
        [Description("Отчётный месяц для раздела \"Финансы\"")]
        public DateTime Month { get; set; }

        #endregion

        /// <summary>
        /// Assigns nothing, so Month starts as default(DateTime) until the user or calling code
        /// sets it.
        /// </summary>
        public Setting_template731()
        {

        }

    }
}
