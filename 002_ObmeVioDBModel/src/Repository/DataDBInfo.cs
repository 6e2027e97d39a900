namespace ObmeVio.DBModel.Repository
{
    /// <summary>
    /// Информация о местоположении БД данных (пример - Пользователи).
    /// </summary>
    public abstract class DataDBInfo : DBInfo
    {
        static DataDBInfo()
        {
            // This runs once before first use of the type, so DefaultDatabase is set before any
            // derived info is built. Subclasses may replace it through the protected setter, and
            // that affects all instances.
            DefaultDatabase = "JKH";
        }

        /// <summary>
        /// Инициализация.
        /// </summary>
        protected DataDBInfo()
            : base()
        {
        }

        /// <summary>
        /// База данных по умолчанию.
        /// </summary>
        public static string DefaultDatabase { get; protected set; }

        /// <summary>
        /// База данных.
        /// </summary>
        public string Database { get; protected set; }
    }
}
