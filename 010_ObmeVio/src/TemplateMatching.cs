/*
 * Resolves template field values for a home, using dictionaries that are built once per home ID
 * from repository data and then cached. GetValue parses the field string, takes the home's first
 * MKD record, fills or reuses that home's dictionaries and hands them with the parsed field to
 * GetFieldValue.
 */
using System.Collections.Generic;
using ObmeVio.DBModel.Repository;
using ObmeVio.DBModel;
using System.ComponentModel;
using ObmeVio.Excel;

namespace ObmeVio
{
    class TemplateMatching : BaseMatching
    {
        public TemplateMatching(DBInfo dbInfo)
        {
            repository = RepositoryFactory.CreateRepository(dbInfo);
        }

        DBRepository repository;
        /// <summary>
        /// Keyed by HOME_ID; entries are never removed, so later calls for the same home reuse the
        /// dictionaries filled on the first call.
        /// </summary>
        Dictionary<long, Dictionary<string, Dictionary<long, object>>> homeTables = new Dictionary<long, Dictionary<string,Dictionary<long,object>>>();

        /// <summary>
        /// Получить значение поля для дома
        /// </summary>
        /// <param name="home">Дом</param>
        /// <param name="fieldName">Поле для которого нужно получить значение</param>
        /// <returns></returns>
        public object GetValue(object home, string fieldName)
        {
            Dictionary<string, Dictionary<long, object>> homeDictionaries;
            FieldInfo fi = FieldInfo.ParseFieldInfoString(fieldName);

            if (home != null)
            {
                long homeId = DBRepository.GetValue<long>(home, "HOME_ID");

                IBindingList mkdList = repository.GetMKD(homeId);
                // The MKD list is queried on every call, even for a cached home, and a home with
                // no MKD records yields null.
                if (mkdList.Count == 0)
                    return null;
                object mkd = mkdList[0];

                if (homeTables.ContainsKey(homeId))
                {
                    homeDictionaries = homeTables[homeId];
                }
                else
                {
                    homeDictionaries = GetDictList();
                    FillMKDDictList(repository, homeDictionaries, home, mkd);
                    homeTables[homeId] = homeDictionaries;
                }
            }
            else
            {
                // With no home, the dictionaries are new, unfilled and not cached.
                homeDictionaries = GetDictList();
            }

            return GetFieldValue(homeDictionaries, fi);
        }

        public void LoadDictionaries()
        {
            LoadDictionaries(repository);
        }
    }
}
