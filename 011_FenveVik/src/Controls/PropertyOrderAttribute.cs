/*
 * Attribute giving a property a numeric display rank; PropertySorter sorts by it, and properties
 * without it count as 0.
 */
using System;

namespace FenveVik.Controls
{
    /// <summary>
    /// Атрибут задания порядка следования свойств.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyOrderAttribute : Attribute
    {
        int _order;

        public PropertyOrderAttribute(int order)
        {
            _order = order;
        }

        public int Order
        {
            get { return _order; }
        }
    }
}
