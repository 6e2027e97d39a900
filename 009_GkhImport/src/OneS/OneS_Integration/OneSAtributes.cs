using System;

namespace GkhImport.OneS.OneS_Integration
{
    /// <summary>
    /// Атрибут запрещает таблице отправлять параметры одной даты, когда конфигурация использует импорт для заполнения дат
    /// </summary>
    class IntegrationOrderOnlyFirstEntity: Attribute
    {
        /// <summary>
        /// Запрещает таблице отправлять параметры одной даты, когда конфигурация использует импорт для заполнения дат
        /// </summary>
        public IntegrationOrderOnlyFirstEntity() { }
        
    }

    /// <summary>
    /// Фиксирует, что для одной сущности полученной из 1-с, в gkh будет выполнено counmt иморт-методов
    /// </summary>
    class IntegrationOneToMany : System.Attribute
    {
        /// <summary>
        /// Возвращает количество вызовов метод для переданных данных
        /// </summary>
        public int Count { get; private set; }

        /// <summary>
        /// Фиксирует, что для одной сущности полученной из 1-с, в gkh будет выполнено counmt иморт-методов
        /// </summary>
        /// <param name="count">Число вызовов милода для переданных данных</param>
        public IntegrationOneToMany(int count)
        {
            Count = count;
        }
    }
}
