namespace ObmeVio
{
    using ObmeVio.DBModel;
    using ObmeVio.DBModel.Repository;
    using ObmeVio.Excel;
    using System.Collections.Generic;

    /// <summary>
    /// Resolves grid field values per home and caches the loaded accrual dictionaries by HOME_ID
    /// for the lifetime of this instance.
    /// </summary>
    internal class GridMatching : BaseMatching
    {
        private DBRepository repository;
        /// <summary>
        /// Keyed by HOME_ID. Entries are never evicted, so memory grows with the number of distinct
        /// homes queried.
        /// </summary>
        private Dictionary<long, Dictionary<string, Dictionary<long, object>>> homeTables = new Dictionary<long, Dictionary<string, Dictionary<long, object>>>();

        public GridMatching(DBInfo dbInfo)
        {
            repository = RepositoryFactory.CreateRepository(dbInfo);
        }

        public object GetValue(object home, string fieldName, int rowIndex)
        {
            var homeId = DBRepository.GetValue<long>(home, "HOME_ID");

            var mkds = repository.GetMKD(homeId);
            // A home without MKD records yields null for every field, and nothing is cached for
            // it.
            if (mkds.Count == 0)
            {
                return null;
            }

            // Only the first MKD of the home is used.
            var mkd = mkds[0];

            // Парсим строку с описанием поля
            var fieldInfo = FieldInfo.ParseFieldInfoString(fieldName);

            Dictionary<string, Dictionary<long, object>> dictList;
            // Сохраняем данные по начислениям на каждый дом, чтобы не загружать из базы при попытке
            // получить начисления
            if (homeTables.ContainsKey(homeId))
            {
                dictList = homeTables[homeId];
            }
            else
            {
                // Получаем список словарей
                dictList = GetDictList();
                // Заполняем словари данными по МКД с заданным идентификатором
                FillMKDDictList(repository, dictList, home, mkd);

                // Сохраняем данные по начислениям на каждый дом
                homeTables[homeId] = dictList;
            }

            // Получаем значение поля
            return GetFieldValue(dictList, fieldInfo);
        }

        public void LoadDictionaries()
        {
            LoadDictionaries(repository);
        }
    }
}
