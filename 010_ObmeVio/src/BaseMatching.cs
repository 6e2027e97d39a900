/*
 * Resolves field values by walking a chain of linked field descriptors through in-memory tables,
 * and builds those tables. LoadDictionaries fills reference dictionaries held on the instance from
 * the repository. GetDictList exposes them by table name, and FillMKDDictList adds one house, its
 * MKD and the MKD's own tables to that same map. GetFieldValue then reads the map, stepping from
 * parent to child through relation columns and advancing row counters stored on the FieldInfo
 * objects, so repeated calls with the same descriptor move through successive rows. Tables loaded
 * through FillDict are keyed by their "<TABLE>_ID" column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using ObmeVio.DBModel.Repository;
using ObmeVio.Excel;

namespace ObmeVio
{
    /// <summary>
    /// Reference tables are instance state, while the two row-walking helpers are static and work
    /// only on the map and descriptors passed to them.
    /// </summary>
    class BaseMatching
    {

        /// <summary>
        /// Follows field and then its Child links one level at a time, picking one row per level
        /// from the table named by TableName. Each level filters its rows by the previous level's
        /// relation value. The result is the ValueField of the deepest level that names one,
        /// formatted with that level's StringFormat. The walk also mutates RowIndex, EOR and
        /// IsLastRow on every visited descriptor, which is what makes the next call return the next
        /// row.
        /// </summary>
        protected static object GetFieldValue(Dictionary<string, Dictionary<long, object>> tables, FieldInfo field)
        {
            string valueField = string.Empty;
            string strFormat = null;
            FieldInfo curField = field;
            object resRow = null;
            object resIdObj = null;
            // The top level is filtered against -1. Each later level is filtered against the
            // parent row's ChildRelField value.
            long parentID = -1;
            while (curField != null)
            {
                // The indexer throws KeyNotFoundException if TableName is not a key of the map, so
                // every table in the chain must have been added beforehand.
                var fRows = tables[curField.TableName];
                if (fRows.Count > 0)
                {
                    if (curField.VerticalSubFieldInfo != null)
                        if (curField.Child != null)
                        {
                            // The child ran past its last row on an earlier call, so this level
                            // moves to its next row and the child restarts at 0. For example, take
                            // parent P and child C with two matching rows. Call 1 reads P0 and C0,
                            // and C.RowIndex becomes 1. Call 2 reads P0 and C1, which is last, so
                            // C.EOR is set. Call 3 bumps P to row 1, resets C to 0 and reads P1
                            // and C0.
                            if (curField.Child.EOR)
                            {
                                curField.RowIndex++;
                                curField.Child.EOR = false;
                                curField.Child.RowIndex = 0;
                            }
                        }

                    IEnumerable<object> dbRows = fRows.Values;
                    // dbRows is passed by ref and comes back as the filtered query. IsLastRow is
                    // therefore judged against the filtered rows, using reference equality on the
                    // row objects.
                    resRow = GetFieldFilteredRow(curField, parentID, ref dbRows);
                    // LastOrDefault enumerates the lazy query again, re-evaluating every filter.
                    // On no match both sides are null, so IsLastRow becomes true.
                    curField.IsLastRow = (resRow == dbRows.LastOrDefault());
                    if (curField.VerticalSubFieldInfo != null)
                        if (curField.Child == null)
                        {
                            // Only the leaf of a vertical chain advances itself after reading.
                            // Upper levels advance only through the child-EOR branch above.
                            curField.RowIndex++;
                        }
                    // When the root field is not vertical, every visited level is flagged EOR on
                    // each call. A vertical chain flags only the leaf, and only on its last row.
                    if (field.VerticalSubFieldInfo == null || (curField.Child == null && curField.IsLastRow))
                    {
                        curField.EOR = true;
                    }
                    // A null row means RowIndex is beyond the filtered rows or nothing matched the
                    // relation and filters. The walk stops, and values captured at upper levels
                    // are kept.
                    if (resRow == null)
                    {
                        curField.EOR = true;
                        break;
                    }
                    // Later levels overwrite these, so the deepest level with a ValueField
                    // supplies the result.
                    if (!string.IsNullOrWhiteSpace(curField.ValueField))
                    {
                        valueField = curField.ValueField;
                        strFormat = curField.StringFormat;
                        resIdObj = resRow;
                    }
                    if (curField.Child != null)
                    {
                        // A relation value of 0 is treated as "no child record": the walk stops
                        // and the level is marked ended.
                        parentID = DBRepository.GetValue<long>(resRow, curField.ChildRelField);
                        if (parentID == 0)
                        {
                            resRow = null;
                            curField.EOR = true;
                            break;
                        }
                    }
                    curField = curField.Child;
                }
                else
                {
                    // An empty table also ends the walk with EOR set on that level.
                    curField.EOR = true;
                    resRow = null;
                    break;
                }
            }
            // resIdObj can be set even when a deeper level stopped the walk, so an upper level's
            // value is still returned in that case.
            if (resIdObj != null)
            {
                try
                {
                    object obj = DBRepository.GetValue(resIdObj, valueField);
                    // Only IFormattable values are formatted, and the null provider means the
                    // current culture. For example, 12.5m with "0.00" gives "12.50" under a
                    // culture that uses a dot. Other values are returned as read.
                    if (!string.IsNullOrEmpty(strFormat) && obj != null && obj is IFormattable)
                        obj = (obj as IFormattable).ToString(strFormat, null);
                    return obj;
                }
                catch(Exception ex)
                {
                    // A read failure is written to Trace, and the method falls through to return
                    // null.
                    Trace.WriteLine("Получение значения " + valueField + ": " + ex.Message);
                }
            }
            return null;
        }
        

        

        /// <summary>
        /// Narrows fRows lazily, first by the parent relation and then by every column filter, and
        /// returns the row at RowIndex. The narrowed query is written back through ref so the
        /// caller can inspect the same set.
        /// </summary>
        private static object GetFieldFilteredRow(FieldInfo inField, long idValue, ref IEnumerable<object> fRows)
        {
            object resRow = null;
            if (!string.IsNullOrEmpty(inField.ParentRelField))
            {
                // Only applied when ParentRelField is set. Otherwise rows are not tied to the
                // parent row at all.
                fRows = fRows.Where(o => (DBRepository.GetValue<long>(o, inField.ParentRelField) == idValue));
                
            }
            if (inField.Filters.Count>0)
            {
                fRows = fRows.Where(o =>
                    {
                        foreach (var f in inField.Filters)
                        {
                            // Column values are read as strings and compared by value. All filters
                            // must match, so a null column never equals a non-null
                            // FilterColumnValue.
                            if (DBRepository.GetValue<string>(o, f.FilterColumnName) != f.FilterColumnValue)
                                return false;
                        }
                        return true;
                    });

            }
            int index = 0;

            // A negative RowIndex is treated as 0.
            if (inField.RowIndex >= 0)
            {
                index = inField.RowIndex;
            }
            
            // Count() and ElementAt each enumerate the query, re-running every GetValue call. A
            // RowIndex past the end yields null.
            if (fRows.Count()>index)
            {
                resRow = fRows.ElementAt(index);
            }
            return resRow;
        }

        /// <summary>
        /// Builds a new outer map on each call, but the inner dictionaries are the shared fields,
        /// so their contents are whatever LoadDictionaries last put there. COATINGTYPE, the yes/no
        /// values, dictFirms and OGRN are not included. The "FIRM" key points to dictFirm.
        /// </summary>
        protected Dictionary<string, Dictionary<long, object>> GetDictList()
        {
            return new Dictionary<string, Dictionary<long, object>>
            {
                {"HOMETYPE", dictHomeType},
                {"MKDLIFECICLE", dictLifeCicle},
                {"MKDSTATE", dictMkdState},
                { "TYPEWALLS", dictWallType},
                { "TYPEOVERLAP", dictTypeOverlap},
                { "TYPEBASEMENT", dictTypeBasement},
                { "TYPEACCOUNTINGDEVICE", dictTypeAccountingDevice},
                { "MKDHEATINGTYPE", dictHeatingType},
                { "MKDHOTWSTYPE", dictHotWSType},
                { "MKDCOLDWSTYPE", dictColdWSType},
                { "MKDSEVERAGETYPE", dictSeverageType},
                { "MKDGASTYPE", dictGasType},
                { "MKDELECTRICITYTYPE", dictElectricityType},
                { "ZAVOD", dictZavod},
                { "FIRM", dictFirm},
                { "CUROGFINREPNAME", dictCurogFinRepName},
                { "MKDFINEXCELHEADER", dictMKDFinExcelHeader},
                { "FIRMEXTEN", dictFirmExten},
                {"CUROGFRINCOMNAMEAMURSTM", CUROGFRINCOMNAMEAMURSTM},
                {"CUROGFRWORKNAMEAMURSTM",CUROGFRWORKNAMEAMURSTM},
                { "FIRMLICENSE", dictFirmLicense},
                { "FIRMOFFENSE", dictFirmOffense},
                { "MKDTYPE", dictMkdType},
                { "MKDCOMPLETEWORKTYPE", dictMkdCompleteWorkType},
                { "MANAGEBASETYPE", dictManageBaseType},
                { "MKDFOUNDATIONTYPE", dictFoundationType},
                { "MKDFACADETYPE", dictMkdFacadeType},
                { "MKDROOFTYPE", dictMkdRoofType},
                { "MKDROOFINGTYPE", dictMkdRoofingType},
                { "MKDVENTILATIONTYPE", dictMkdVentilationType},
                { "MKDFIRESYSTEMTYPE", dictMkdFireSystemType},
                { "MKDDRAINTYPE", dictMkdDrainType},
                { "MKDCHUTEPZKTYPE", dictMkdChutePzkType},
                { "MKDLIFTTYPE", dictMkdLiftType},
                {"UNIT", dictUnit},
                {"PERSONTYPE", dictPersonType},
                {"DOCUMENT", dictDocument},
                {"MKDSERVICETARIF", dictServiceTarif},
                {"MKDSERVICENPA", dictServiceNPA},
                {"MKDACCOUNTINSTALLTYPE", dictMKDAccountInstallType},
                {"MKDACCOUNTTYPE", dictMKDAccountType},
                {"EXISTENCETYPE", dictExistenceType},
                {"SUBMITTINGTYPE", dictSubmittingType}
        };
        }
        /// <summary>
        /// Добавляет в словари таблицы дома: сам дом, его МКД и строки таблиц МКД, на которые ссылаются шаблоны
        /// </summary>
        protected void FillMKDDictList(DBRepository rep, Dictionary<string, Dictionary<long, object>> dictList, object home, object mkd)
        {
            // The MKD id drives every per-MKD loader below.
            long mkdID = DBRepository.GetValue<long>(mkd, "MKD_ID");

            // HOME and MKD are replaced rather than merged, so the map holds exactly one house and
            // one MKD after the call.
            dictList["HOME"] = new Dictionary<long, object> { { DBRepository.GetValue<long>(home, "HOME_ID"), home } };
            dictList["MKD"] = new Dictionary<long, object> { { mkdID, mkd } };

            // Each loader is called with the MKD id. The table name also becomes the key column
            // prefix in FillDict, for example "MKDLIFT" keys rows by "MKDLIFT_ID".
            var tables = new Dictionary<string, Func<long, IBindingList>>
            {
                { "MKDHEATING", rep.GetMKDHeating },
                { "MKDELECTRICITY", rep.GetMKDElectricity },
                { "MKDHOTWS", rep.GetMKDHotWS },
                { "MKDCOLDWS", rep.GetMKDColdWS },
                { "MKDSEVERAGE", rep.GetMKDSeverage },
                { "MKDCHUTE", rep.GetMKDChute },
                { "MKDGAS", rep.GetMKDGas },
                { "MKDDRAIN", rep.GetMKDDrain },
                { "MKDVENTILATION", rep.GetMKDVentilation },
                { "MKDLIFT", rep.GetMKDLift },
                { "MKDPUBLICSERVICE", rep.GetMKDPublicService },
                { "MKDPUBSERVMONTHINFO", rep.GetMKDPSMonthInfo },
                { "MKDMANAGEFIRM", rep.GetMKDManageFirm },
                { "MKDMONTHFIN", rep.GetMKDMonthFin },
                { "MKDBASEMENT", rep.GetMKDBasement },
                { "MKDCOMMONAREAS", rep.GetMKDCommonAreas },
                { "MKDFRONT", rep.GetMKDFront },
                { "MKDFACADE", rep.GetMKDFacade },
                { "MKDROOF", rep.GetMKDRoof },
                { "UTILITESOTHER", rep.GetMKDUtilitesOther },
                { "MKDSERVICEINPUTS", rep.GetMKDServiceInputs },
                { "MKDCOMPLETEWORK", rep.GetMKDCompleteWork },
                { "MKDCOMPLETESUBWORK", rep.GetMKDCompleteSubWork },
                { "MKDPUBSERVICE", rep.GetMKDPubService },
                { "MKDFINANCE", rep.GetMKDFinance },
                { "MKDOVERHAUL", rep.GetMKDOverHaul },
                { "MKDMEETING", rep.GetMKDMeeting },
                { "MKDROOM", rep.GetMKDRoom }
            };
            foreach (var table in tables)
            {
                // Entries from a previous house are overwritten with fresh dictionaries, so rows
                // from different houses are never mixed.
                dictList[table.Key] = GetDict(table.Key, table.Value, mkdID);
            }
        }

        /// <summary>
        /// Returns a new dictionary on each call, unlike the reference fields, which are filled in
        /// place.
        /// </summary>
        protected Dictionary<long, object> GetDict(string tableName, Func<long, IBindingList> f, long mkdID)
        {
            Dictionary<long, object> dict = new Dictionary<long, object>();
            var list = f(mkdID);
            FillDict(dict, list, tableName);

            return dict;
        }

        //COATINGTYPE
        Dictionary<long, object> dictCoatingType = new Dictionary<long, object>();
        //HOMETYPE - список типов домов
        Dictionary<long, object> dictHomeType = new Dictionary<long, object>();
        //TYPEWALLS - список типов стен
        Dictionary<long, object> dictWallType = new Dictionary<long, object>();
        //TBOOLEANS - список значений "Нет" и "Да"
        Dictionary<long, object> dictBoolValues = new Dictionary<long, object>();
        //FIRM - список организаций
        Dictionary<long, object> dictFirms = new Dictionary<long, object>();
        //OGRN - коды ОГРН организаций
        Dictionary<long, object> dictORGN = new Dictionary<long, object>();
        //MKDLIFECICLE
        Dictionary<long, object> dictLifeCicle = new Dictionary<long, object>();
        //MKDSTATE
        Dictionary<long, object> dictMkdState = new Dictionary<long, object>();
        //TYPEOVERLAP
        Dictionary<long, object> dictTypeOverlap = new Dictionary<long, object>();
        //TYPEBASEMENT
        Dictionary<long, object> dictTypeBasement = new Dictionary<long, object>();
        //TYPEACCOUNTINGDEVICE - список типов
        Dictionary<long, object> dictTypeAccountingDevice = new Dictionary<long, object>();
        //MKDHEATINGTYPE
        Dictionary<long, object> dictHeatingType = new Dictionary<long, object>();
        //MKDHOTWSTYPE
        Dictionary<long, object> dictHotWSType = new Dictionary<long, object>();
        //MKDCOLDWSTYPE
        Dictionary<long, object> dictColdWSType = new Dictionary<long, object>();
        //MKDSEVERAGETYPE
        Dictionary<long, object> dictSeverageType = new Dictionary<long, object>();
        //MKDGASTYPE
        Dictionary<long, object> dictGasType = new Dictionary<long, object>();
        //MKDELECTRICITYTYPE
        Dictionary<long, object> dictElectricityType = new Dictionary<long, object>();
        //ZAVOD
        Dictionary<long, object> dictZavod = new Dictionary<long, object>();
        //FIRM
        Dictionary<long, object> dictFirm = new Dictionary<long, object>();
        //CUROGFINREPNAME
        Dictionary<long, object> dictCurogFinRepName = new Dictionary<long, object>();
        //MKDFINEXCELHEADER
        Dictionary<long, object> dictMKDFinExcelHeader = new Dictionary<long, object>();
        //FIRMEXTEN
        Dictionary<long, object> dictFirmExten = new Dictionary<long, object>();
        //CUROGFRINCOMNAMEAMURSTM
        Dictionary<long, object> CUROGFRINCOMNAMEAMURSTM = new Dictionary<long, object>();
        //CUROGFRWORKNAMEAMURSTM
        Dictionary<long, object> CUROGFRWORKNAMEAMURSTM = new Dictionary<long, object>();
        //FIRMLICENSE
        Dictionary<long, object> dictFirmLicense = new Dictionary<long, object>();
        //FIRMOFFENSE
        Dictionary<long, object> dictFirmOffense = new Dictionary<long, object>();
        //MKDTYPE
        Dictionary<long, object> dictMkdType = new Dictionary<long, object>();
        //MKDCOMPLETEWORKTYPE
        Dictionary<long, object> dictMkdCompleteWorkType = new Dictionary<long, object>();
        //MANAGEBASETYPE
        Dictionary<long, object> dictManageBaseType = new Dictionary<long, object>();
        //MKDFOUNDATIONTYPE
        Dictionary<long, object> dictFoundationType = new Dictionary<long, object>();
        //MKDFACADETYPE
        Dictionary<long, object> dictMkdFacadeType = new Dictionary<long, object>();
        //MKDROOFTYPE
        Dictionary<long, object> dictMkdRoofType = new Dictionary<long, object>();
        //MKDROOFINGTYPE
        Dictionary<long, object> dictMkdRoofingType = new Dictionary<long, object>();
        //MKDVENTILATIONTYPE
        Dictionary<long, object> dictMkdVentilationType = new Dictionary<long, object>();
        //MKDFIRESYSTEMTYPE
        Dictionary<long, object> dictMkdFireSystemType = new Dictionary<long, object>();
        //MKDDRAINTYPE
        Dictionary<long, object> dictMkdDrainType = new Dictionary<long, object>();
        //MKDCHUTEPZKTYPE
        Dictionary<long, object> dictMkdChutePzkType = new Dictionary<long, object>();
        //MKDLIFTTYPE
        Dictionary<long, object> dictMkdLiftType = new Dictionary<long, object>();
        //UNIT
        Dictionary<long, object> dictUnit = new Dictionary<long, object>();
        //PERSONTYPE
        Dictionary<long, object> dictPersonType = new Dictionary<long, object>();
        //DOCUMENT
        Dictionary<long, object> dictDocument = new Dictionary<long, object>();
        //MKDSERVICETARIF
        Dictionary<long, object> dictServiceTarif = new Dictionary<long, object>();
        //MKDSERVICENPA
        Dictionary<long, object> dictServiceNPA = new Dictionary<long, object>();
        //MKDACCOUNTINSTALLTYPE
        Dictionary<long, object> dictMKDAccountInstallType = new Dictionary<long, object>();
        //MKDACCOUNTTYPE
        Dictionary<long, object> dictMKDAccountType = new Dictionary<long, object>();
        //EXISTENCETYPE
        Dictionary<long, object> dictExistenceType = new Dictionary<long, object>();
        //SUBMITTINGTYPE
        Dictionary<long, object> dictSubmittingType = new Dictionary<long, object>();
        
        /// <summary>
        /// Must run before the tables from GetDictList are read, since until then they are empty.
        /// Running it again is possible because FillDict clears each dictionary first.
        /// </summary>
        public void LoadDictionaries(DBRepository rep)
        {

            dictBoolValues.Clear();
            // Key 0 holds the "no" entry with ID 2, and key 1 the "yes" entry with ID 1, so the
            // key and ID differ.
            dictBoolValues.Add(0, new { ID = 2, NAME = "нет" });
            dictBoolValues.Add(1, new { ID = 1, NAME = "да" });

            FillDict(dictCoatingType, rep.GetAllCoatingType(), "COATINGTYPE");
            FillDict(dictHomeType, rep.GetAllHomeType(), "HOMETYPE");
            FillDict(dictWallType, rep.GetAllTypeWalls(), "TYPEWALLS");

            // Both dictFirms and dictFirm are filled from GetAllFirm. Only dictFirm is exposed by
            // GetDictList, and only dictFirms receives the extra 0 entry below.
            FillDict(dictFirms, rep.GetAllFirm(), "FIRM");
            FillDict(dictORGN, rep.GetAllOGRN(), "OGRN");

            FillDict(dictLifeCicle, rep.GetAllMKDLifeCicle(), "MKDLIFECICLE");
            FillDict(dictMkdState, rep.GetAllMKDState(), "MKDSTATE");
            FillDict(dictTypeOverlap, rep.GetAllTypeOverlap(), "TYPEOVERLAP");
            FillDict(dictTypeBasement, rep.GetAllTypeBasement(), "TYPEBASEMENT");
            FillDict(dictTypeAccountingDevice, rep.GetAllTypeAccountingDevice(), "TYPEACCOUNTINGDEVICE");
            FillDict(dictHeatingType, rep.GetAllMKDHeatingType(), "MKDHEATINGTYPE");
            FillDict(dictHotWSType, rep.GetAllMKDHotWSType(), "MKDHOTWSTYPE");
            FillDict(dictColdWSType, rep.GetAllMKDColdWSType(), "MKDCOLDWSTYPE");
            FillDict(dictSeverageType, rep.GetAllMKDSeverageType(), "MKDSEVERAGETYPE");
            FillDict(dictGasType, rep.GetAllMKDGasType(), "MKDGASTYPE");
            FillDict(dictElectricityType, rep.GetAllMKDElectricityType(), "MKDELECTRICITYTYPE");
            FillDict(dictZavod, rep.GetAllZavod(), "ZAVOD");
            FillDict(dictFirm, rep.GetAllFirm(), "FIRM");
            FillDict(dictCurogFinRepName, rep.GetAllCurogFinRepName(), "CUROGFINREPNAME");
            FillDict(dictMKDFinExcelHeader, rep.GetAllMKDFinExcelHeader(), "MKDFINEXCELHEADER");
            FillDict(dictFirmExten, rep.GetAllFirmExten(), "FIRMEXTEN");
            FillDict(CUROGFRINCOMNAMEAMURSTM, rep.CUROGFRINCOMNAMEAMURSTM(), "CUROGFRINCOMNAMEAMURSTM");
            FillDict(CUROGFRWORKNAMEAMURSTM, rep.CUROGFRWORKNAMEAMURSTM(), "CUROGFRWORKNAMEAMURSTM");
            FillDict(dictFirmLicense, rep.GetAllFirmLicense(), "FIRMLICENSE");
            FillDict(dictFirmOffense, rep.GetAllFirmOffense(), "FIRMOFFENSE");
            FillDict(dictMkdType, rep.GetAllMKDType(), "MKDTYPE");
            FillDict(dictMkdCompleteWorkType, rep.GetAllMKDCompleteWorkType(), "MKDCOMPLETEWORKTYPE");
            FillDict(dictManageBaseType, rep.GetAllManageBaseType(), "MANAGEBASETYPE");
            FillDict(dictFoundationType, rep.GetAllFoundationType(), "MKDFOUNDATIONTYPE");
            FillDict(dictMkdFacadeType, rep.GetAllMKDFacadeType(), "MKDFACADETYPE");
            FillDict(dictMkdRoofType, rep.GetAllMKDRoofType(), "MKDROOFTYPE");
            FillDict(dictMkdRoofingType, rep.GetAllMKDRoofingType(), "MKDROOFINGTYPE");
            FillDict(dictMkdVentilationType, rep.GetAllMKDVentilationType(), "MKDVENTILATIONTYPE");
            FillDict(dictMkdFireSystemType, rep.GetAllMKDFireSystemType(), "MKDFIRESYSTEMTYPE");
            FillDict(dictMkdDrainType, rep.GetAllMKDDrainType(), "MKDDRAINTYPE");
            FillDict(dictMkdChutePzkType, rep.GetAllMKDChutePZKType(), "MKDCHUTEPZKTYPE");
            FillDict(dictMkdLiftType, rep.GetAllMKDLiftType(), "MKDLIFTTYPE");
            FillDict(dictUnit, rep.GetAllUnit(), "UNIT");
            FillDict(dictPersonType, rep.GetAllPersonType(), "PERSONTYPE");
            FillDict(dictDocument, rep.GetAllDocument(), "DOCUMENT");
            FillDict(dictServiceTarif, rep.GetMKDServiceTarif(), "MKDSERVICETARIF");
            FillDict(dictServiceNPA, rep.GetMKDServiceNPA(), "MKDSERVICENPA");
            FillDict(dictMKDAccountInstallType, rep.GetAllMKDAccountInstallType(), "MKDACCOUNTINSTALLTYPE");
            FillDict(dictMKDAccountType, rep.GetAllMKDAccountType(), "MKDACCOUNTTYPE");
            FillDict(dictExistenceType, rep.GetAllExistenceType(), "EXISTENCETYPE");
            FillDict(dictSubmittingType, rep.GetAllSubmittingType(), "SUBMITTINGTYPE");

            // The 0→null entries are added after filling. Dictionary.Add throws ArgumentException
            // if a loaded row already has ID 0.
            dictFirms.Add(0, null);
            dictORGN.Add(0, null);
            
        }


        /// <summary>
        /// Replaces the dictionary's contents with bList, keying each row by its
        /// "&lt;tableName&gt;_ID" column as a long. A duplicate ID makes Add throw, leaving the
        /// dictionary only partly filled.
        /// </summary>
        protected void FillDict(Dictionary<long, object> dictionary, IBindingList bList, string tableName)
        {
            dictionary.Clear();
            foreach (var item in bList)
            {
                dictionary.Add(DBRepository.GetValue<long>(item, tableName + "_ID"), item);
            }
        }


    }
}
