/*
 * Extends Setting_reformagkh for loading through the API. It adds a login, a password and a debug
 * switch. Inherited options are overridden only to mark them Browsable(false), which hides them
 * from the grid, while UpdateCache is overridden to stay visible with its own wording. The base
 * constructor runs first, then this constructor sets UpdateCache on and DebugMode off.
 */
using FenveVik.Controls;
using Newtonsoft.Json;
using System;
using System.ComponentModel;

namespace GkhImport.FormSetting
{
    public class Setting_reformagkh_api : Setting_reformagkh
    {
        /// <summary>
        /// Shared category name that groups service options such as DebugMode in the grid.
        /// </summary>
        private const string menuNameSystem = "Служебные";
        public override ImportType ImportType
        {
            get { return ImportType.reformagkh_api; }
        }

        [DisplayName("Логин")]
        [Description("Логин от рабочего кабинета api.reforma.ru")]
        [Category("Авторизация")]
        public string Login { get; set; }

        /// <summary>
        /// PasswordPropertyText masks the value in the grid. JsonIgnore leaves it out when
        /// Newtonsoft.Json serializes these settings.
        /// </summary>
        [PasswordPropertyText(true)]
        [DisplayName("Пароль")]
        [Description("Пароль от рабочего кабинета api.reforma.ru")]
        [Category("Авторизация")]
        [JsonIgnore]
        [JsonProperty(Required = Newtonsoft.Json.Required.Default)]
        public string Password { get; set; }


        /// <summary>
        /// Включить отладку
        /// </summary>
        [Category(menuNameSystem)]
        [DisplayName("Режим отладки")]
        [Description("Если режим отладки включен, то будут вестить дополнительные служебные логи")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public bool DebugMode { get; set; }

        #region ВК

        /// <summary>
        /// Overridden only to add Browsable(false), which hides it from the grid. The same applies
        /// to the other hidden overrides below.
        /// </summary>
        [Browsable(false)]
        public override DateTime Month { get; set; }

        /// <summary>
        /// Overridden to stay visible in the "Прочее" category. The constructor turns it on, so
        /// data is fetched from the site again unless the user switches it off.
        /// </summary>
        [Category("Прочее")]
        [DisplayName("Обновление данных с сайта")]
        [Description("Рекомендуется установить в Да, если данные на сайте изменились. Если установлено в Нет, то будут использованы ранее загруженные данные.")]
        [TypeConverter(typeof(BooleanTypeConverter))]
        public override bool UpdateCache { get; set; }

        [Browsable(false)]
        public override bool OnlyDownload { get; set; }

        // Прочее
        [Browsable(false)]
        public override bool SaveFilesIntoDB { get; set; }

        // Загружать
        [Browsable(false)]
        public override bool ProcessMKDFinishList { get; set; }

        [Browsable(false)]
        public override bool ProcessMKDList { get; set; }

        [Browsable(false)]
        public override bool ProcessAnketa { get; set; }

        [Browsable(false)]
        public override bool Load882 { get; set; }

        [Browsable(false)]
        public override int ThreadsCount { get; set; }

        [Browsable(false)]
        public override bool GetFileInfo { get; set; }
        #endregion

        /// <summary>
        /// Runs after the base constructor, so these two values replace any defaults set there.
        /// </summary>
        public Setting_reformagkh_api()
        {
            UpdateCache = true;
            DebugMode = false;
        }
    }
}
