using System;

namespace FenveVik.Controls
{
    /// <summary>
    /// Атрибут для разворачивания групп
    /// </summary>
    public class PropertyGridInitialExpandedAttribute : Attribute
    {
        /// <summary>
        /// Разворачивать группу свойств или нет
        /// </summary>
        public bool InitialExpanded { get; set; }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="initialExpanded">Разворачивать группу свойств или нет</param>
        public PropertyGridInitialExpandedAttribute(bool initialExpanded)
        {
            // Checked by PropertyGridExtension against the type of the property value.
            this.InitialExpanded = initialExpanded;
        }
    }
}
