namespace ObmeVio.DBModel.Repository
{
    using ObmeVio.DBModel;

    /// <summary>
    /// Прокси для взаимодействия с БД.
    /// </summary>
    internal class DataProxy
    {
        /// <summary>
        /// Инициализация.
        /// </summary>
        public DataProxy()
        {
        }
    }
}
