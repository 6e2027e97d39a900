using FenveVik.Controls;

namespace GkhImport.FormSetting
{
    /// <summary>
    /// Настройки выгрузки для шаблонов ФАД
    /// </summary>
    public class Setting_reformagkh_template : ImportSettingBase
    {
        /// <summary>
        /// Источник
        /// </summary>
        public override ImportType ImportType
        {
            // This value picks which import source the settings belong to.
            get { return ImportType.reformagkh_template; }
        }

        /// <summary>
        /// Вертикальное заполнение листа Выполнение работ и услуг (факт)
        /// </summary>
        public bool VerticalCompleteFactWorkSheet { get; set; }

        /// <summary>
        /// Вертикальное заполнение листа Выполнение работ и услуг (план)
        /// </summary>
        public bool VerticalCompleteWorkSheet { get; set; }

        /// <summary>
        /// Вертикальное заполнение листа Лифты
        /// </summary>
        public bool VerticalLiftSheet { get; set; }

        /// <summary>
        /// Очистка пользовательских данных
        /// </summary>
        public bool ClearUserData { get; set; }
    }
}
