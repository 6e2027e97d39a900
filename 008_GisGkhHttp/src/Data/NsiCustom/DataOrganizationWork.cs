/*
 * Holds one work or service kind of an organization and moves it between GIS and the
 * MKDCOMPLETEWORKTYPEG table, whose required works are kept in the child table MKDREQWORKS.
 * FillFromRow validates a row and collects its required-work names. GetCreateOrEditData turns
 * those fields into a create or edit request, resolving the parent work, OKEI unit, required
 * services and service type by name against GIS lists. Two constructors build the object from GIS
 * data, and SaveToDB writes it back as a parent row plus one child row for each required work.
 * Recover and delete requests need only the element guid.
 */
using GisGkhHttp.Model.Nsi;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhHttp.Data.NsiCustom
{
    /// <summary>
    /// Данные вида работы/услуги
    /// </summary>
    class DataOrganizationWork : DataBase
    {
        #region Properties
        public string Guid { get; set; }
        public string Code { get; set; }
        public NsiStatus Status { get; set; }
        public string ServiceName { get; set; }
        public string Upper { get; set; }
        public string KindName { get; set; }
        public string UnitName { get; set; }
        public string OKEI { get; set; }
        public string[] ReqWorksNames { get; set; }
        #endregion

        /// <summary>
        /// Создает объект из строки таблицы БД (используется при выгрузке)
        /// </summary>
        /// <param name="profileDataHelper"></param>
        /// <param name="row"></param>
        public DataOrganizationWork(ProfileDataHelper profileDataHelper, DBSetExtension.DBRow row) : base(profileDataHelper, row) { }

        /// <summary>
        /// Создает объект из данных ГИС ЖКХ (используется при выгрузке)
        /// </summary>
        /// <param name="dataHelper"></param>
        /// <param name="gisData"></param>
        /// <param name="allWorkForParent"></param>
        public DataOrganizationWork(ProfileDataHelper dataHelper, OrgServiceData gisData, NsiDefaultType[] allWorkForParent) : base(dataHelper)
        {
            Guid = gisData.Guid;
            Code = gisData.Code;
            KindName = gisData.ServiceType.ServiceName;
            Status = gisData.Status;
            ServiceName = gisData.WorkName;

            // Either OKEI (the OKEI entry's name) or UnitName is set, never both, so SaveToDB
            // stores only one of them.
            if (gisData.DimensionsUnit.IsOkeiUnit)
            {
                OKEI = gisData.DimensionsUnit.DimensionsUnitOkei.Name;
            }
            else
            {
                UnitName = gisData.DimensionsUnit.DimensionsUnitString;
            }

            // Only the names are kept. GetCreateOrEditData later maps them back to guids and codes
            // by matching on name.
            ReqWorksNames = gisData.RequiredServiceList.Select(p => p.Name).ToArray();

            // The parent is recorded by its FieldValue2, the same field GetCreateOrEditData
            // matches Upper against. If no entry has the parent guid, Upper stays null. If two
            // entries share that guid, SingleOrDefault throws.
            if (gisData.ParentGuid != null)
            {
                var val = allWorkForParent.Where(p => p.Guid == gisData.ParentGuid).SingleOrDefault();
                Upper = val?.FieldValue2.ToString();
            }
        }

        /// <summary>
        /// Создает объект из данных ГИС ЖКХ (используется при обновлении)
        /// </summary>
        /// <param name="dataHelper"></param>
        /// <param name="gisData"></param>
        public DataOrganizationWork(ProfileDataHelper dataHelper, NsiDefaultType gisData) : base(dataHelper)
        {
            // Fields are read by position from the generic entry: 1 is the code, 2 the name, 3 the
            // kind, 4 the unit and 6 the parent. OKEI is null and ReqWorksNames is never set, so
            // SaveToDB writes no MKDREQWORKS rows for an object built here.
            Code = Convert.ToString(gisData.FieldValue1);
            ServiceName = Convert.ToString(gisData.FieldValue2);
            KindName = Convert.ToString(gisData.FieldValue3);
            UnitName = Convert.ToString(gisData.FieldValue4);
            Status = gisData.Status;
            OKEI = null;
            if (gisData.ParentGuid != null)
            {
                Upper = Convert.ToString(gisData.FieldValue6);
            }
        }

        /// <summary>
        /// The parent row has to be created first, because each child row copies its
        /// MKDCOMPLETEWORKTYPEG_ID as the link. INACTIVE and DELETED both become "Нет".
        /// </summary>
        internal void SaveToDB()
        {
            var newRow = ProfileDataHelper.Set.NewRow("MKDCOMPLETEWORKTYPEG", true);
            switch (Status)
            {
                case NsiStatus.ACTIVE:
                    newRow["MKDCOMPLETEWORKTYPEG_ISACTUAL"] = CustomBase.BoolToString(true);
                    break;
                case NsiStatus.DELETED:
                    newRow["MKDCOMPLETEWORKTYPEG_ISACTUAL"] = CustomBase.BoolToString(false);
                    break;
                case NsiStatus.INACTIVE:
                    newRow["MKDCOMPLETEWORKTYPEG_ISACTUAL"] = CustomBase.BoolToString(false);
                    break;
            }
            newRow["MKDCOMPLETEWORKTYPEG_CODE"] = Code;
            newRow["MKDCOMPLETEWORKTYPEG_NAME"] = ServiceName;
            newRow["MKDCOMPLETEWORKTYPEG_KINDNAME"] = KindName;
            newRow["MKDCOMPLETEWORKTYPEG_UNITNAME"] = UnitName;
            newRow["MKDCOMPLETEWORKTYPEG_OKEI"] = OKEI;
            newRow["MKDCOMPLETEWORKTYPEG_UPPER"] = Upper;

            if (ReqWorksNames != null)
            {
                foreach (var item in ReqWorksNames)
                {
                    ProfileDataHelper.Set.NewRow("MKDREQWORKS", new object[]
                    {
                        "MKDCOMPLETEWORKTYPEG_ID", newRow["MKDCOMPLETEWORKTYPEG_ID"],
                        "MKDREQWORKS_NAME", item
                    });
                }
            }
        }

        #region Export
        /// <summary>
        /// Checks run in order, and the first failure throws: actuality, name, kind, then unit or
        /// OKEI, then at least one required work. Code and Upper are optional and are taken as they
        /// are. For example, a row with "Да", a name, a kind, OKEI filled and two linked
        /// MKDREQWORKS rows gives ACTIVE status and two entries in ReqWorksNames.
        /// </summary>
        public override void FillFromRow(DBSetExtension.DBRow rowData)
        {
            if (rowData == null)
            {
                throw new Exception("RowData не может быть null");
            }

            var isActualString = Convert.ToString(rowData["MKDCOMPLETEWORKTYPEG_ISACTUAL"]);
            if (!string.IsNullOrEmpty(isActualString))
            {
                if (isActualString == "Да")
                {
                    Status = NsiStatus.ACTIVE;
                }
                else if (isActualString == "Нет")
                {
                    Status = NsiStatus.DELETED;
                }
                else
                {
                    throw new Exception("Не распознано обязательное поле - \"Актуальность элемента справочника\", допустимые значения \"Да\", \"Нет\"");
                }
            }
            else
            {
                throw new Exception("Не заполнено обязательное поле - \"Актуальность элемента справочника\"");
            }

            Code = Convert.ToString(rowData["MKDCOMPLETEWORKTYPEG_CODE"]);

            ServiceName = Convert.ToString(rowData["MKDCOMPLETEWORKTYPEG_NAME"]);
            if (string.IsNullOrEmpty(ServiceName))
            {
                throw new Exception("Не заполнено обязательное поле - \"Название работы/услуги\"");
            }
            KindName = Convert.ToString(rowData["MKDCOMPLETEWORKTYPEG_KINDNAME"]);
            if (string.IsNullOrEmpty(KindName))
            {
                throw new Exception("Не заполнено обязательное поле - \"Вид работы\"");
            }

            UnitName = Convert.ToString(rowData["MKDCOMPLETEWORKTYPEG_UNITNAME"]);
            OKEI = Convert.ToString(rowData["MKDCOMPLETEWORKTYPEG_OKEI"]);
            if (string.IsNullOrEmpty(UnitName) && string.IsNullOrEmpty(OKEI))
            {
                throw new Exception("Не заполнено ни одно из полей обязательного элемента - \"Единица измерения\", или \"ОКЕИ\"");
            }

            var reqWorksNamesList = new List<string>();
            // Required works are the child rows whose MKDCOMPLETEWORKTYPEG_ID equals this row's
            // id.
            foreach (var item in ProfileDataHelper.Set.GetRows("MKDREQWORKS", new object[] { "MKDCOMPLETEWORKTYPEG_ID", rowData["MKDCOMPLETEWORKTYPEG_ID"] }))
            {
                reqWorksNamesList.Add(Convert.ToString(item["MKDREQWORKS_NAME"]));
            }
            ReqWorksNames = reqWorksNamesList.ToArray();

            if (ReqWorksNames.Count() == 0)
            {
                throw new Exception("Не заполнено ни одного обязательного поля \"Обязательные работы, обеспечивающие надлежащее содержание МКД\"");
            }

            Upper = Convert.ToString(rowData["MKDCOMPLETEWORKTYPEG_UPPER"]);
        }

        /// <summary>
        /// allWorks is searched by FieldValue2 to find the parent named in Upper. Each call asks
        /// the service for the next hierarchy code.
        /// </summary>
        public OrgServiceCreateOrEditData GetCreateOrEditData(NsiDefaultType[] allWorks, string elementGuid = "")
        {
            var gisData = new OrgServiceCreateOrEditData();
            if (!string.IsNullOrEmpty(elementGuid))
            {
                gisData.Guid = elementGuid;
            }

            if (!string.IsNullOrEmpty(Upper))
            {
                // The parent is resolved only for ACTIVE works. For any other status, ParentGuid
                // stays unset even when Upper is filled.
                if (Status == NsiStatus.ACTIVE)
                {
                    // An active work with that name is preferred. If there is none, the
                    // earliest-created deleted or inactive work with that name is used, and if
                    // neither exists the exception below is thrown. Two active works with the same
                    // name make SingleOrDefault throw.
                    var hightDataActive = allWorks.Where(p => p.FieldValue2.ToString() == Upper).Where(p => p.Status == NsiStatus.ACTIVE).SingleOrDefault();
                    if (hightDataActive != null)
                    {
                        gisData.ParentGuid = hightDataActive.Guid;
                    }
                    else
                    {
                        var hightDataInActive = allWorks.Where(p => p.FieldValue2.ToString() == Upper).OrderBy(p => p.CreateDate).Where(p => p.Status == NsiStatus.DELETED || p.Status == NsiStatus.INACTIVE).FirstOrDefault();
                        if (hightDataInActive != null)
                        {
                            gisData.ParentGuid = hightDataInActive.Guid;
                        }
                        else
                        {
                            throw new Exception($"Не найдена вышестоящая работа/услуга организации с названием \"{Upper}\"");
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(OKEI))
            {
                // As in AdditionalService, exactly one active OKEI entry must match, and OKEI
                // takes priority over UnitName when both are filled.
                var searchedOkei = Client.tempData.Okei.Where(p => p.FieldValue2.ToString() == OKEI && p.Status == NsiStatus.ACTIVE).SingleOrDefault();
                if (searchedOkei == null)
                {
                    throw new Exception($"В справочнике ОКЕИ не найдено значение {OKEI}");
                }

                gisData.DimensionsUnit = new DimensionsUnit()
                {
                    DimensionsUnitOkei = new DimensionsUnitOkei()
                    {
                        Code = searchedOkei.Code,
                        Guid = searchedOkei.Guid
                    },
                    IsOkeiUnit = true
                };
            }
            else if (!string.IsNullOrEmpty(UnitName))
            {
                gisData.DimensionsUnit = new DimensionsUnit
                {
                    DimensionsUnitString = UnitName,
                    IsOkeiUnit = false,
                };
            }

            // Names are compared with FieldValue2 exactly. A name with no match adds nothing, and
            // a name that matches several entries adds one RequiredService for each.
            var reqWork = Client.tempData.RequiredServices.Data.Where(p => ReqWorksNames.Any(u => u == p.FieldValue2));
            gisData.RequiredServiceList = reqWork.Select(p => new RequiredService()
            {
                Guid = p.Guid,
                Code = p.FieldValue1
            }).ToArray();

            gisData.ForceSaveOnSpellErrors = true;
            gisData.NsiObjectName = "OrganizationWork";
            gisData.Code = Service.GetOrgNsiNextHierarchyCodeOrgService();
            gisData.Name = ServiceName;

            // Single throws unless exactly one service-type entry has FieldValue2 equal to
            // KindName.
            var typeData = Service.GetNsiDictionaryTable("ServiceType").Data.Where(p => p.FieldValue2 == KindName).Single();
            gisData.ServiceType = new ServiceType()
            {
                Guid = typeData.Guid,
                Code = typeData.FieldValue1
            };

            return gisData;
        }

        /// <summary>
        /// Получить модель для импорта
        /// </summary>
        /// <param name="elementGuid"></param>
        /// <returns></returns>
        public OrgServiceRecoverData GetRecoverData(string elementGuid)
        {
            return new OrgServiceRecoverData()
            {
                Guid = elementGuid,
                NsiObjectName = "OrganizationWork"
            };
        }

        public OrgServiceRemovalData GetDeleteData(string elementGuid)
        {
            // The removal request takes an array of guids, and only this element's guid is put in
            // it.
            return new OrgServiceRemovalData()
            {
                Guid = new string[] { elementGuid },
                NsiObjectName = "OrganizationWork"
            };
        }
        #endregion
    }
}
