using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObmeVio.Extensions
{
    /// <summary>
    /// Binds one list to combo boxes and grid combo columns under the same value and display
    /// members.
    /// </summary>
    public static class ComboExtensions
    {
        /// <summary>
        /// Метод установки источника для различных типов комбобоксов
        /// </summary>
        /// <param name="datasource">Источник</param>
        /// <param name="valueMember">Источник значения</param>
        /// <param name="displayMember">Источник отображения</param>
        /// <param name="dataPropertyName">Название свойства</param>
        /// <param name="list">Список комбобоксов</param>
        public static void SetDataSource(IBindingList datasource,
            string valueMember,
            string displayMember,
            string dataPropertyName = null,
            params object[] list)
        {
            // Items that are neither ComboBox nor DataGridViewComboBoxColumn are skipped silently.
            foreach (var combo in list)
            {
                if (combo is ComboBox)
                {
                    // Each control gets its own BindingSource over the shared list, so selecting
                    // in one does not move the current position of the others.
                    SetDataSource((ComboBox)combo, new BindingSource(datasource, null), valueMember, displayMember);
                }
                else if (combo is DataGridViewComboBoxColumn)
                {
                    // BindingSource implements IBindingList, so this resolves to the single-column
                    // overload below.
                    SetDataSource((DataGridViewComboBoxColumn)combo, new BindingSource(datasource, null), valueMember, displayMember, dataPropertyName);
                }
            } 
        }

        public static void SetDataSource(IBindingList datasource,
            string valueMember, string displayMember, string dataPropertyName = null,
            params DataGridViewComboBoxColumn[] list)
        {
            foreach (var combo in list)
            {
                SetDataSource(combo, new BindingSource(datasource, null), valueMember, displayMember, dataPropertyName);
            }
        }
        /// <summary>
        /// Установка источника для комбобоксов в колонках грида
        /// </summary>
        /// <param name="cmbClmList">Список комбобоксов в колонках</param>
        /// <param name="datasource">Источник</param>
        /// <param name="valueMember">Источник значения</param>
        /// <param name="displayMember">Источник отображения</param>
        /// <param name="dataPropertyName">Название свойства</param>
        public static void SetDataSource(this IEnumerable<DataGridViewComboBoxColumn> cmbClmList,
            IBindingList datasource, 
            string valueMember, 
            string displayMember, 
            string dataPropertyName = null)
        {
            foreach (var combo in cmbClmList)
            {
                SetDataSource(combo, new BindingSource(datasource, null), valueMember, displayMember, dataPropertyName);
            }
        }
        /// <summary>
        /// Установка источника для комбобокса в колонке грида
        /// </summary>
        /// <param name="cmbClm">Комбобокс в колонках</param>
        /// <param name="datasource">Источник</param>
        /// <param name="valueMember">Источник значения</param>
        /// <param name="displayMember">Источник отображения</param>
        /// <param name="dataPropertyName">Название свойства</param>
        public static void SetDataSource(this DataGridViewComboBoxColumn cmbClm,
            IBindingList datasource, 
            string valueMember, 
            string displayMember, 
            string dataPropertyName = null)
        {
            // DataPropertyName is only replaced when a non-empty name is given; otherwise the
            // column keeps its existing binding.
            cmbClm.DataSource = datasource;
            cmbClm.ValueMember = valueMember;
            cmbClm.DisplayMember = displayMember;
            if (!string.IsNullOrEmpty(dataPropertyName))
            {
                cmbClm.DataPropertyName = dataPropertyName;
            }
        }

        public static void SetDataSource(IBindingList datasource,
            string valueMember, string displayMember, params ComboBox[] cmbClmList)
        {
            // An array of ComboBox is an IEnumerable<ComboBox>, so this goes through the extension
            // below with no dataPropertyName.
            SetDataSource(cmbClmList, datasource, valueMember, displayMember);
        }
        /// <summary>
        /// Установка источника для комбобоксов в колонках грида
        /// </summary>
        /// <param name="cmbClmList">Список комбобоксов в колонках</param>
        /// <param name="datasource">Источник</param>
        /// <param name="valueMember">Источник значения</param>
        /// <param name="displayMember">Источник отображения</param>
        /// <param name="dataPropertyName">Название свойства</param>
        public static void SetDataSource(this IEnumerable<ComboBox> cmbClmList,
            IBindingList datasource,
            string valueMember,
            string displayMember,
            string dataPropertyName = null)
        {
            // dataPropertyName is accepted here but not used, because a ComboBox has no such
            // property.
            foreach (var combo in cmbClmList)
            {
                SetDataSource(combo, new BindingSource(datasource, null), valueMember, displayMember);
            }
        }
        /// <summary>
        /// Установка источника для комбобокса в колонке грида
        /// </summary>
        /// <param name="cb">Комбобокс в колонках</param>
        /// <param name="datasource">Источник</param>
        /// <param name="valueMember">Источник значения</param>
        /// <param name="displayMember">Источник отображения</param>
        public static void SetDataSource(this ComboBox cb,
            IBindingList datasource, 
            string valueMember, 
            string displayMember)
        {
            cb.DataSource = datasource;
            cb.ValueMember = valueMember;
            cb.DisplayMember = displayMember;
        }

    }
}
