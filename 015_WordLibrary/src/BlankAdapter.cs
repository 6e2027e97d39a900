using System.Windows.Forms;

namespace WordLibrary
{
    /// <summary>
    /// Адаптер для связи полей бланка и заполняемой информации
    /// </summary>
    public abstract class BlankAdapter
    {
        /// <summary>
        /// Получить значение, соответствующее полю бланка
        /// </summary>
        /// <param name="FieldName">Имя поля в бланке</param>
        /// <returns>Значение, соответствующее полю бланка</returns>
        public abstract string GetValue(string FieldName);

    }

}
