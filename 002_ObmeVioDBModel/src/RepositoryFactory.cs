namespace ObmeVio.DBModel
{
    using ObmeVio.DBModel.Repository;

    /// <summary>
    /// Фабрика репозитория
    /// </summary>
    public static class RepositoryFactory
    {
        /// <summary>
        /// Создание репозитория в соответствии с параметрами настройки
        /// </summary>
        /// <returns>Репозиторий</returns>
        public static DBRepository CreateRepository()
        {
            // Every repository is Firebird-backed, whatever the settings hold.
            return new FBRepository(new FbDBInfo());
        }

        /// <summary>
        /// Создание репозитория в соответствии с тем, на какую БД направлен <see cref="DBInfo"/>
        /// </summary>
        /// <param name="dbInfo">Параметры пути к БД</param>
        /// <returns>Репозиторий</returns>
        public static DBRepository CreateRepository(DBInfo dbInfo)
        {
            // The cast throws InvalidCastException for any DBInfo that is not an FbDBInfo, and a
            // null argument passes the cast unchanged.
            return new FBRepository((FbDBInfo)dbInfo);
        }
    }
}
