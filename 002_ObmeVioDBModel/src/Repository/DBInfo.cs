namespace ObmeVio.DBModel.Repository
{
    /// <summary>
    /// Реквизиты базы данных <see cref="DBRepository">репозитория</see>.
    /// </summary>
    public abstract class DBInfo
    {
        /// <summary>
        /// Empty protected constructor: only subclasses create database details, and they keep
        /// their own fields.
        /// </summary>
        protected DBInfo()
        {
        }
    }
}
