/*
 * Reads and clears reference directory data held in a DBSet. NSI rows identify a directory by
 * registry number or name, and NSIITEM rows hold its items, linked by NSI_ID, with a code, GUID,
 * value and actual flag. String lookups return an item value, or an empty string when nothing
 * matches. GetNsi builds a typed object through Activator and fills its Code, GUID and Name
 * through ServiceHelper. ClearNsiTable deletes each directory's items and then the directory row
 * with parameterized SQL, calling Save after each directory.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhApi
{
    public class NsiHelper
    {
        /// <summary>
        /// Every query and delete goes through this DBSet. It holds the reference passed in at
        /// construction, so reassigning the caller's variable later does not change it.
        /// </summary>
        private DBSetExtension.DBSet dbSet;

        public NsiHelper(ref DBSetExtension.DBSet set)
        {
            this.dbSet = set;
        }

        public string GetNsiValue(int nsiRegistryNumber, string cODE)
        {
            // Ascending order by NSI_MODIFIEDTIME selects the earliest modified directory row with
            // this registry number.
            var nsi = dbSet.GetRows("NSI", "NSI_REGISTRYNUMBER", nsiRegistryNumber).OrderBy(p => p.Get<DateTime>("NSI_MODIFIEDTIME")).FirstOrDefault();

            // Codes are compared as strings. The result is an empty string, never null, when no
            // item has the code.
            return dbSet.GetRows("NSIITEM", "NSI_ID", nsi["NSI_ID"]).Where(p => p["NSIITEM_CODE"].ToString() == cODE).Select(p => p.Get<string>("NSIITEM_VALUE")).FirstOrDefault() ?? string.Empty;
        }

        public string GetNsiValueByCode(string cODE)
        {
            // The search is not limited to one directory, so it matches by item code across every
            // NSIITEM row.
            var nsi = dbSet.GetRow("NSIITEM", "NSIITEM_CODE", cODE);

            if (nsi != null)
            {
                return nsi.Get<string>("NSIITEM_VALUE");
            }

            return string.Empty;
        }

        public string GetNsiValueByGuid(string gUID)
        {
            var nsi = dbSet.GetRow("NSIITEM", "NSIITEM_GUID", gUID);

            if (nsi != null)
            {
                return nsi.Get<string>("NSIITEM_VALUE");
            }

            return string.Empty;
        }

        /// <summary>
        /// The GUID is read by reflection. A null item gives null, while an unknown GUID gives an
        /// empty string, so callers can tell the two cases apart.
        /// </summary>
        public string GetNsiValue<T>(T nsiItem)
        {
            if (nsiItem == null) return null;

            var guid = ServiceHelper.GetPropertyValue<string>(nsiItem, "GUID");

            var nsi = dbSet.GetRow("NSIITEM", "NSIITEM_GUID", guid);

            if (nsi != null)
            {
                return nsi.Get<string>("NSIITEM_VALUE");
            }

            return string.Empty;
        }

        public T GetNsi<T>(object nsiNum, string value)
        {
            // SingleOrDefault throws if several directory rows share the registry number. When
            // there is none, the explicit exception below asks the user to update the directories.
            var nsiNumber = dbSet.GetRows("NSI", "NSI_REGISTRYNUMBER", nsiNum).SingleOrDefault();

            if (nsiNumber == null)
            {
                throw new Exception(string.Format("Справочник с реестровым номером {0} не найден в базе. Обновите справочники.", nsiNum));
            }

            // Only items with NSIITEM_ISACTUAL equal to 1 qualify. Two actual items with the same
            // value make SingleOrDefault throw.
            var nsi = dbSet.GetRows("NSIITEM", "NSI_ID", nsiNumber["NSI_ID"]).Where(p => p["NSIITEM_VALUE"].ToString() == value && Convert.ToInt32(p["NSIITEM_ISACTUAL"]) == 1).SingleOrDefault();

            if (nsi != null)
            {
                // T needs a public parameterless constructor and writable Code, GUID and Name
                // properties.
                var instance = (T)Activator.CreateInstance(typeof(T));

                ServiceHelper.SetPropertyValue(instance, "Code", nsi["NSIITEM_CODE"]);
                ServiceHelper.SetPropertyValue(instance, "GUID", nsi["NSIITEM_GUID"]);
                ServiceHelper.SetPropertyValue(instance, "Name", nsi["NSIITEM_VALUE"]);

                return instance;
            }

            // When no item matches, this is null for reference types.
            return default(T);
        }

        public T GetNsi<T>(object nsiNum, string value, bool includeNonAcutal)
        {
            // Single throws for a missing registry number, without the update-directories message
            // the other overload gives.
            var nsiNumber = dbSet.GetRows("NSI", "NSI_REGISTRYNUMBER", nsiNum).Single();
            var nsiRows = dbSet.GetRows("NSIITEM", "NSI_ID", nsiNumber["NSI_ID"]);

            DBSetExtension.DBRow nsi = null;
            // With includeNonAcutal set, the match ignores the actual flag. A value present in
            // both actual and non-actual items then makes SingleOrDefault throw.
            if (includeNonAcutal)
            {
                nsi = nsiRows.Where(p => p["NSIITEM_VALUE"].ToString() == value).SingleOrDefault();
            }
            else
            {
                nsi = nsiRows.Where(p => p["NSIITEM_VALUE"].ToString() == value && Convert.ToInt32(p["NSIITEM_ISACTUAL"]) == 1).SingleOrDefault();
            }

            if (nsi != null)
            {
                var instance = (T)Activator.CreateInstance(typeof(T));

                ServiceHelper.SetPropertyValue(instance, "Code", nsi["NSIITEM_CODE"]);
                ServiceHelper.SetPropertyValue(instance, "GUID", nsi["NSIITEM_GUID"]);
                ServiceHelper.SetPropertyValue(instance, "Name", nsi["NSIITEM_VALUE"]);

                return instance;
            }

            return default(T);
        }

        public List<string> GetTableValues(int nsiNumber)
        {
            var result = new List<string>();

            // Values from every directory row with this registry number are collected, and
            // non-actual items are included.
            var nsiNumbers = dbSet.GetRows("NSI", "NSI_REGISTRYNUMBER", nsiNumber.ToString());

            if (nsiNumbers == null)
            {
                throw new Exception(string.Format("Справочник с реестровым номером {0} не найден в базе. Обновите справочники.", nsiNumber));
            }

            foreach (var num in nsiNumbers)
            {
                var nsies = dbSet.GetRows("NSIITEM", "NSI_ID", num["NSI_ID"].ToString());

                foreach (var nsi in nsies)
                {
                    result.Add(nsi["NSIITEM_VALUE"].ToString());
                }
            }

            return result;
        }

        public List<string> GetTableValues(string nsiTableName)
        {
            var result = new List<string>();

            // Same as the registry-number overload, but directories are matched by NSI_NAME.
            var nsiNumbers = dbSet.GetRows("NSI", "NSI_NAME", nsiTableName);

            if (nsiNumbers == null)
            {
                throw new Exception("Справочник с наименованием " + nsiTableName + " не найден в базе. Обновите справочники.");
            }

            foreach (var num in nsiNumbers)
            {
                var nsies = dbSet.GetRows("NSIITEM", "NSI_ID", num["NSI_ID"].ToString());

                foreach (var nsi in nsies)
                {
                    result.Add(nsi["NSIITEM_VALUE"].ToString());
                }
            }

            return result;
        }

        public void ClearNsiTable(string tableNumber)
        {
            var nsies = dbSet.GetRows("NSI", "NSI_REGISTRYNUMBER", tableNumber);

            if (nsies != null)
            {
                foreach (var n in nsies)
                {
                    var rows = dbSet.GetRows("NSIITEM", "NSI_ID", n["NSI_ID"].ToString());

                    if (rows != null)
                    {
                        foreach (var row in rows)
                        {
                            // Each item is deleted by its own statement. Its parameter is added
                            // just before GetView runs that statement.
                            string sql = "delete from NSIITEM where NSIITEM_ID = @nsiitem_id";

                            dbSet.AddSQLParameter("@nsiitem_id", row["NSIITEM_ID"].ToString());

                            dbSet.GetView(sql);
                        }
                    }

                    // The directory row is deleted only after all of its items.
                    string query = "delete from NSI where NSI_ID = @nsi_id";

                    dbSet.AddSQLParameter("@nsi_id", n["NSI_ID"].ToString());

                    dbSet.GetView(query);

                    // Save is called once for each directory, after its items and its row have
                    // been deleted.
                    dbSet.Save();
                }
            }
        }
    }
}
