/*
 * Base class for records that map a database row to objects exchanged with the GIS service. A
 * derived class is built either from an existing row, which is stored and handed to FillFromRow,
 * or without one, in which case no row is kept. Both constructors copy the file helper, service,
 * profile helper and HTTP client from the given ProfileDataHelper. Static helpers read typed
 * values from several row kinds and map text or nullable flags for sex and yes/no. Protected
 * helpers upload a folder's files, convert house parameter values to and from the service's Value
 * form, build a Param array, and fetch and flatten a parameter tree.
 */
using DBSetExtension;
using GisGkhHttp.Data.House;
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.FileData;
using GisGkhHttp.Model.FileDetail;
using GisGkhHttp.Model.Files.Enums;
using GisGkhHttp.Model.Houses.AdditionalClasses;
using GisGkhHttp.Model.Houses.EstateObjectParams;
using FenveVik;
using FenveVik.DBSetExtension;
using FenveVik.Export;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;


namespace GisGkhHttp.Data
{
    public abstract class DataBase
    {
        /// <summary>
        /// Shared collaborators copied from the ProfileDataHelper passed to either constructor;
        /// derived classes use them for service calls, and UploadFiles relies on Service.
        /// </summary>
        protected GisGkhFilePathHelper FileHelper;
        protected GisService Service;
        protected ProfileDataHelper ProfileDataHelper;
        protected GisGkhHttpClient Client { get; private set; }

        /// <summary>
        /// конструктор для элемента содержащего запись из бд
        /// </summary>
        /// <param name="datahelper"></param>
        /// <param name="row"></param>
        internal DataBase(ProfileDataHelper datahelper, DBRow row)
        {
            FileHelper = datahelper.FileHelper;
            Service = datahelper.Service;
            ProfileDataHelper = datahelper;
            Client = datahelper.Client;
            // RowData is assigned before FillFromRow so the instance GetDBValue already reads this
            // row inside FillFromRow; being called from the base constructor, FillFromRow runs
            // before any derived constructor body.
            RowData = row;
            FillFromRow(row);
        }

        /// <summary>
        /// конструктор для элемента требующего создания записи в бд
        /// </summary>
        /// <param name="datahelper"></param>
        internal DataBase(ProfileDataHelper datahelper)
        {
            FileHelper = datahelper.FileHelper;
            Service = datahelper.Service;
            ProfileDataHelper = datahelper;
            Client = datahelper.Client;
        }

        /// <summary>
        /// Получить значение из строки источника данных, может вернуть значение NULL
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public T GetDBValue<T>(string fieldName)
        {
            // Reads from the stored RowData; for objects built by the constructor without a row it
            // is null, so default(T) comes back.
            return GetDBValue<T>(fieldName, this.RowData);
        }

        /// <summary>
        /// Supports DataRowView, DBRow (its current field version) and DataRow; for any other
        /// non-null object val stays null and that null is still passed to DBData.Convert.
        /// </summary>
        public static T GetDBValue<T>(string fieldName, object row)
        {
            if (row != null)
            {
                object val = null;
                if (row is DataRowView)
                    val = (row as DataRowView)[fieldName];
                else if (row is DBRow)
                    val = (row as DBRow)[fieldName, DBRowFieldMode.Current];
                else if (row is DataRow)
                    val = (row as DataRow)[fieldName];

                // DBNull is replaced by default(T) before conversion, e.g. a DBNull in an int
                // column becomes 0 and in a string column null.
                if (val == DBNull.Value)
                    val = default(T);

                return DBData.Convert<T>(val, true, null);
            }

            return default(T);
        }

        /// <summary>
        /// Определяет пол из переданного значения
        /// </summary>
        /// <param name="SexString"></param>
        /// <returns></returns>
        public static bool? IsMale(string SexString)
        {
            // Comparisons use the current culture and ignore case, so "М" or "МУЖСКОЙ" give true;
            // null, empty or any other text gives null.
            if (string.Equals("мужской", SexString, StringComparison.CurrentCultureIgnoreCase))
                return true;
            if (string.Equals("м", SexString, StringComparison.CurrentCultureIgnoreCase))
                return true;
            if (string.Equals("женский", SexString, StringComparison.CurrentCultureIgnoreCase))
                return false;
            if (string.Equals("ж", SexString, StringComparison.CurrentCultureIgnoreCase))
                return false;
            return null;
        }

        /// <summary>
        /// преобразует нулабельное значение пола из бд в нормальное представление
        /// </summary>
        /// <param name="isMale"></param>
        /// <returns></returns>
        public static string IsMale(bool? isMale)
        {
            // Inverse of the string overload: true gives "Мужской", false "Женский", and no value
            // gives null, which IsMale(string) maps back to the same flag.
            if (isMale.HasValue)
                return isMale.Value ? "Мужской" : "Женский";
            return null;
        }

        /// <summary>
        /// возвращает нулабельное значение истины из строкового варианта да/нет / истина/ложь
        /// </summary>
        /// <param name="strYesNo"></param>
        /// <returns></returns>
        public static bool? IsTrue(string strYesNo)
        {
            // Null is turned into an empty string so ToLower cannot fail; the empty string matches
            // neither list and yields null.
            strYesNo = strYesNo ?? string.Empty;

            var yesValues = new string[] { "да", "истина", "true" };
            var noValues = new string[] { "нет", "ложь", "false" };
            // The input is lowercased first, so "Истина" or "TRUE" give true and "Нет" gives
            // false; anything else, such as "yes", gives null.
            if (yesValues.Contains(strYesNo.ToLower()))
                return true;
            else if (noValues.Contains(strYesNo.ToLower()))
                return false;
            return null;
        }

        /// <summary>
        /// конвертирует нулабельное значение из бд в строковое представление
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string IsTrue(bool? value)
        {
            // Produces "Да"/"Нет", which IsTrue(string) reads back as true/false; no value gives
            // null.
            if (value.HasValue)
                return value.Value ? "Да" : "Нет";
            return null;
        }


        /// <summary>
        /// загрузка файлов папки в гис и возврат массива загруженных файлов
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="required"></param>
        protected FileDetails[] UploadFiles(string folderPath, bool required = true)
        {
            List<FileDetails> resultFilesList = new List<FileDetails>();
            string[] files = null;
            // A missing folder is created and then listed, so it always yields zero files; with
            // required set, the next check then throws.
            if (Directory.Exists(folderPath))
            {
                files = Directory.GetFiles(folderPath);
            }
            else
            {
                Directory.CreateDirectory(folderPath);
                files = Directory.GetFiles(folderPath);
            }
            if (required && files.Length == 0)
                throw new Exception("Отсутсвуют необходимый файл по пути " + folderPath);
            foreach (string file in files)
            {
                // Every file is uploaded under the agreements context, then its details are
                // requested with the upload result, so each file costs two service calls and the
                // array keeps the listing order.
                var uploadedShortFile = Service.UploadFile(FileContext.agreements, file, null);
                var detailsResult = Service.GetFileDetails(uploadedShortFile);
                resultFilesList.Add(detailsResult.GetFileDetails());
            }
            return resultFilesList.ToArray();
        }

        /// <summary>
        /// Same folder handling as UploadFiles, but returns only the upload result for each file
        /// without asking for details; required has no default here.
        /// </summary>
        protected FileData[] UploadFilesShortInfo(string folderPath, bool required)
        {
            List<FileData> resultFilesList = new List<FileData>();
            string[] files = null;
            if (Directory.Exists(folderPath))
            {
                files = Directory.GetFiles(folderPath);
            }
            else
            {
                Directory.CreateDirectory(folderPath);
                files = Directory.GetFiles(folderPath);
            }
            if (required && files.Length == 0)
                throw new Exception("Отсутсвуют необходимый файл по пути " + folderPath);
            foreach (string file in files)
            {
                var uploadedShortFile = Service.UploadFile(FileContext.agreements, file, null);
                resultFilesList.Add(uploadedShortFile);
            }
            return resultFilesList.ToArray();
        }

        /// <summary>
        /// парсинг значения параметра
        /// </summary>
        /// <param name="additionalInfo"></param>
        /// <param name="currentAttribute"></param>
        protected static Value ExtractValue(DataHouseParams additionalInfo, HousingFundAttributeDescription currentAttribute)
        {
            var value = new Value();
            // The attribute's value type string chooses which single member of the new Value is
            // filled from the stored value.
            switch (currentAttribute.HousingFundAttributeDescriptionValueType)
            {
                case "REAL":
                    value.Real = Convert.ToDouble(additionalInfo.Value);
                    break;
                case "DATA":
                    value.Data = Convert.ToDateTime(additionalInfo.Value);
                    break;
                case "STRING":
                    value.String = Convert.ToString(additionalInfo.Value);
                    break;
                case "LOGICAL":
                    // A stored bool is used as is; any other value is true only when its text is
                    // exactly "Да", so "да" or "true" give false.
                    if (additionalInfo.Value is bool)
                        value.Logical = Convert.ToBoolean(additionalInfo.Value);
                    else
                        value.Logical = Convert.ToString(additionalInfo.Value) == "Да";
                    break;
                case "YEAR":
                case "INTEGER":
                    value.Integer = Convert.ToInt32(additionalInfo.Value);
                    break;
                case "ENUMERABLE":
                    var item = Convert.ToString(additionalInfo.Value);
                    // Lookup by Name is an exact, case-sensitive match against the attribute's
                    // reference items; when several match, the first one's Code is used.
                    var recRes = currentAttribute.HousingFundAttributeDescriptionNsiRefItemList.Where(p => p.Name == item);
                    if (recRes.Count() > 0)
                        value.Enumeration = new Enumeration()
                        {
                            Code = recRes.FirstOrDefault()?.Code
                        };
                    else
                        //значение с учетом строчных символов в дб существует, в нси не существует
                        value = null;
                    break;
                // FILE returns an empty Value with no member set, while an unmatched ENUMERABLE
                // returns null, which the caller drops.
                case "FILE":
                    break;
                default:
                    throw new Exception("Не распознан тип данных");
            }
            return value;
        }

        /// <summary>
        /// Reverse of the method above: fills a new DataHouseParams with the attribute's code and a
        /// value taken from the Value member the type selects.
        /// </summary>
        protected static DataHouseParams ExtractValue(Value value, HousingFundAttributeDescription currentAttribute, ProfileDataHelper pdh)
        {
            var dataHouseParams = new DataHouseParams(pdh);
            //назначаем код
            dataHouseParams.Code = currentAttribute.Code;
            switch (currentAttribute.HousingFundAttributeDescriptionValueType)
            {
                case "REAL":
                    dataHouseParams.Value = Convert.ToDouble(value.Real);
                    break;
                case "DATA":
                    dataHouseParams.Value = Convert.ToDateTime(value.Data);
                    break;
                case "STRING":
                    dataHouseParams.Value = Convert.ToString(value.String);
                    break;
                case "LOGICAL":
                    dataHouseParams.Value = Convert.ToBoolean(value.Logical);
                    break;
                case "YEAR":
                case "INTEGER":
                    dataHouseParams.Value = Convert.ToInt32(value.Integer);
                    break;
                case "ENUMERABLE":
                    // The enumeration code is turned back into the reference item's Name; if no
                    // item has that code, Value is left as the new DataHouseParams holds it.
                    var code = value.Enumeration.Code;
                    var recRes = currentAttribute.HousingFundAttributeDescriptionNsiRefItemList.Where(p => p.Code == code);
                    if (recRes.Count() > 0)
                        dataHouseParams.Value = recRes.FirstOrDefault()?.Name;
                    break;
                case "FILE":
                    break;
                default:
                    throw new Exception("Не распознан тип данных");
            }
            return dataHouseParams;
        }

        /// <summary>
        /// Формирование запроса для параметров ОСС
        /// </summary>
        /// <param name="estateObjectList"></param>
        /// <param name="AdditionalInfoList"></param>
        /// <returns></returns>
        protected static Param[] GetParamsListFromModel(List<EstateObjectParam> estateObjectList, List<DataHouseParams> AdditionalInfoList)
        {
            var paramsList = new List<Param>();
            //список всех вариантов выбора св-в дома
            var avaliableAttributes = estateObjectList.Select(p => p.HousingFundAttributeDescription).ToList();


            // Stored values are grouped by code so one Param is built per code; codes with no
            // matching attribute among estateObjectList are skipped. Example: codes A, A, B with A
            // allowing multiple values give one Param for A with up to two values and one for B.
            foreach (var item in AdditionalInfoList.GroupBy(p => p.Code))
            {

                //соответствие между типом св-ва из классификатора и св-ва дома
                var curAttributeQuery = avaliableAttributes.Where(p => p.Code == item.Key);
                var curParam = new Param();
                if (curAttributeQuery.Count() != 0)
                {

                    // Single throws if more than one available attribute carries the same code.
                    var curAttribute = curAttributeQuery.Single();
                    curParam.AllowMultipleValues = curAttribute.AllowMultipleValues;
                    curParam.NsiRef = new NsiRef()
                    {
                        Guid = curAttribute.Guid,
                        Code = curAttribute.Code,
                    };
                    // если данный тип параметра допускает использование множества значений
                    if (curAttribute.AllowMultipleValues)
                    {
                        //делаю через foreach, потому что могут возникнуть ошибки при определении значений
                        var valueList = new List<Value>();
                        // Each value of the group is converted separately and null results are
                        // left out, so the Param may end up with fewer values than the group, or
                        // none.
                        foreach (var val in item)
                        {
                            var currentValue = ExtractValue(val, curAttribute);
                            if (currentValue != null)
                                valueList.Add(currentValue);

                        }
                        curParam.Name = "multipleParam";
                        curParam.Values = valueList.ToArray();
                    }
                    else
                    {

                        // Only the first value of the group is used; if it converts to null, the
                        // Param is still added, carrying AllowMultipleValues and NsiRef but no
                        // Name or Value.
                        var currentValue = ExtractValue(item.First(), curAttribute);
                        if (currentValue != null)
                        {
                            curParam.Name = "param";
                            curParam.Value = currentValue;
                        }

                    }

                    paramsList.Add(curParam);
                    // The matched attribute is taken out of the candidate list once its Param is
                    // built, so later searches run over the remaining attributes.
                    avaliableAttributes.Remove(curAttribute);

                }
            }
            return paramsList.ToArray();
        }

        /// <summary>
        /// Depth-first load of the parameter tree: one service call per level, and every item whose
        /// description says it has children gets those children from a further call.
        /// </summary>
        protected static List<EstateObjectParam> GetRecursionParams(EstateObjectParamsSearchRequest request, GisService gs)
        {
            var eopList = new List<EstateObjectParam>();
            var searchResult = gs.GetEstateObjectParamList(request);
            // An empty result ends the branch with an empty list, which a parent stores as an
            // empty ChildElements array.
            if(searchResult.Params.Items.Count() == 0)
            {
                return eopList;
            }
            eopList = searchResult.Params.Items.ToList();
            foreach (var item in eopList)
            {
                //вызов рекурсии
                if (item.HousingFundAttributeDescription.HasChildren == true)
                {
                    // The caller's request object is reused and changed in place, so after the
                    // whole call its ParentRef holds the Guid of the last parent visited.
                    request.ParentRef = new ParentRef()
                    {
                        Guid = item.Guid
                    };
                    item.ChildElements = GetRecursionParams(request, gs).ToArray();
                }

            }
            return eopList;
        }

        /// <summary>
        /// замена сложного списка параметров в нормальный
        /// </summary>
        /// <param name="estateObjectList"></param>
        /// <returns></returns>
        public List<EstateObjectParam> GetOneLevelListFromRecursion(List<EstateObjectParam> estateObjectList)
        {
            var resultList = new List<EstateObjectParam>();
            foreach (var item in estateObjectList)
            {
                if (item.HousingFundAttributeDescription.HasChildren == true)
                {
                    resultList.AddRange(GetOneLevelListFromRecursion(item.ChildElements.ToList()).ToList());
                    // The parent's ChildElements is cleared on the passed objects themselves, so
                    // the input tree is no longer nested after this call.
                    item.ChildElements = null;
                    resultList.Add(item);
                }
                else
                {
                    resultList.Add(item);
                }
            }
            return resultList;
        }

        /// <summary>
        /// Holds the row given to the first constructor and is the source for the instance
        /// GetDBValue; nothing else in this class writes it.
        /// </summary>
        object RowData { get; set; }
        /// <summary>
        /// Called by the row-based constructor to load the derived class's state from the row.
        /// </summary>
        public abstract void FillFromRow(DBRow row);
    }
}
