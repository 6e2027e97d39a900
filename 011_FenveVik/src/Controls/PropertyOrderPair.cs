using System;

namespace FenveVik.Controls
{
    /// <summary>
    /// Класс для хранения имени свойства класса и его позиции при отображении.
    /// </summary>
    public class PropertyOrderPair : System.IComparable
    {
        int _order;
        string _name;

        /// <summary>
        /// Имя свойства.
        /// </summary>
        public String Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        /// <param name="name">Имя свойства.</param>
        /// <param name="order">Позиция свойства в списке.</param>
        public PropertyOrderPair(String name, int order)
        {
            _order = order;
            _name = name;
        }

        /// <summary>
        /// Метод сравнения.
        /// </summary>
        /// <param name="obj"> Другой экземпляр класса PropertyOrederPair.</param>
        public int CompareTo(object obj)
        {
            // Ascending by order, then by name with a culture-sensitive comparison. obj must be a
            // PropertyOrderPair, or the cast throws.
            int oo = ((PropertyOrderPair)obj)._order;
            // Сортировать по порядку.
            if (oo == _order)
            {
                // Если порядки равны – сортировать по имени.
                string sName = ((PropertyOrderPair)obj)._name;
                return String.Compare(_name, sName);
            }
            else if (oo > _order)
            {
                return -1;
            }
            return 1;
        }
    }
}
