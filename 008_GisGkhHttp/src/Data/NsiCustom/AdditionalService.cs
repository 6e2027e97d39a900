/*
 * Maps one additional-service-type entry of an organization's reference book between three forms:
 * a row of the MKDADDSERVICESTYPE table, the data read back from GIS, and the request objects for
 * creating, deleting and recovering it there. The row constructor validates the row and throws on
 * the first missing or unrecognized field, while the GIS constructor copies the service data as it
 * is. GetCreateData resolves the unit against the cached OKEI list and fetches a fresh code, and
 * SaveToDB writes name, unit and actuality back as a new row.
 */
using GisGkhHttp.Model.Nsi;
using GisGkhHttp.Model.Nsi.Result;
using GisGkhHttp.Resource;
using System;
using System.Linq;

namespace GisGkhHttp.Data.NsiCustom
{
    public class AdditionalService : CustomBase
    {
        public override string ElementGuid { get; set; }
        public override string CreateDate { get; set; }
        public override NsiStatus Status { get; set; }
        public override string ServiceName { get; set; }
        public override string Code { get; set; }
        public string UnitName { get; set; }
        public string OKEI { get; set; }

        /// <summary>
        /// Checks run in a fixed order, and the first failure throws: actuality, then name, then
        /// unit. Actuality must be exactly "Да" (ACTIVE) or "Нет" (DELETED), and any other text
        /// throws. ElementGuid, Code and CreateDate are not set here.
        /// </summary>
        public AdditionalService(DBSetExtension.DBRow rowData, ProfileDataHelper dataHelper) : base(dataHelper)
        {
            if (rowData == null)
            {
                throw new Exception("RowData не может быть null");
            }

            var isActualString = Convert.ToString(rowData["MKDADDSERVICESTYPE_ISACTUAL"]);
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

            ServiceName = Convert.ToString(rowData["MKDADDSERVICESTYPE_NAME"]);
            if (string.IsNullOrEmpty(ServiceName))
            {
                throw new Exception("Не заполнено обязательное поле - \"Наименование вида дополнительной услуги\"");
            }

            // At least one of unit name and OKEI must be filled. Both may be filled, and then
            // GetCreateData uses OKEI and ignores UnitName.
            UnitName = Convert.ToString(rowData["MKDADDSERVICESTYPE_UNIT"]);
            OKEI = Convert.ToString(rowData["MKDADDSERVICESTYPE_OKEI"]);
            if (string.IsNullOrEmpty(UnitName) && string.IsNullOrEmpty(OKEI))
            {
                throw new Exception("Не заполнено ни одно из полей обязательного элемента - \"Единица измерения\", или \"ОКЕИ\"");
            }
        }

        public AdditionalService(AdditionalServiceData gisData, ProfileDataHelper dataHelper) : base(dataHelper)
        {
            ElementGuid = gisData.Guid;
            Code = gisData.Code;
            ServiceName = gisData.AdditionalServiceTypeName;
            CreateDate = gisData.CreateDate;

            // Only one of OKEI and UnitName is set, chosen by IsOkeiUnit, and the other stays
            // null. Here OKEI receives the OKEI entry's name.
            if (gisData.DimensionsUnit.IsOkeiUnit)
            {
                OKEI = gisData.DimensionsUnit.DimensionsUnitOkei.Name;
            }
            else
            {
                UnitName = gisData.DimensionsUnit.DimensionsUnitString;
            }

            Status = gisData.Status;
        }

        /// <summary>
        /// Each call asks the service for the next hierarchy code, so two calls can produce
        /// different codes. The guid is set only when a non-empty one is passed.
        /// </summary>
        public override object GetCreateData(string elementGuid = "")
        {
            var gisData = new AdditionalServiceCreateData();
            if (!string.IsNullOrEmpty(elementGuid))
            {
                gisData.Guid = elementGuid;
            }

            gisData.Name = ServiceName;

            if (!string.IsNullOrEmpty(OKEI))
            {
                // Exactly one active OKEI entry must have FieldValue2 equal to OKEI. If none
                // matches, the exception below is thrown. If two or more match, SingleOrDefault
                // throws InvalidOperationException.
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
                // This branch is reached only when OKEI is empty. If both OKEI and UnitName are
                // empty, DimensionsUnit is left unset.
                gisData.DimensionsUnit = new DimensionsUnit
                {
                    DimensionsUnitString = UnitName,
                    IsOkeiUnit = false,
                };
            }

            gisData.ForceSaveOnSpellErrors = true;
            gisData.NsiObjectName = "AdditionalServiceType";
            gisData.Code = Service.GetOrgNsiNextHierarchyCodeAdditionalService();

            return gisData;
        }

        public override object GetDeleteData(string elementGuid)
        {
            return new AdditionalServiceRemovalData()
            {
                Guid = new string[] { elementGuid },
                NsiObjectName = "AdditionalServiceType",
            };
        }

        public override object GetRecoverData(string elementGuid)
        {
            return new AdditionalServiceRecoverData()
            {
                Guid = elementGuid,
                NsiObjectName = "AdditionalServiceType"
            };
        }

        /// <summary>
        /// Always adds a new row and never updates an existing one, and guid, code and create date
        /// are not stored. INACTIVE and DELETED both become "Нет", so the row constructor reads
        /// either one back as DELETED.
        /// </summary>
        internal override void SaveToDB()
        {
            var newRow = Set.NewRow("MKDADDSERVICESTYPE", true);
            switch (Status)
            {
                case NsiStatus.ACTIVE:
                    newRow["MKDADDSERVICESTYPE_ISACTUAL"] = BoolToString(true);
                    break;
                case NsiStatus.DELETED:
                    newRow["MKDADDSERVICESTYPE_ISACTUAL"] = BoolToString(false);
                    break;
                case NsiStatus.INACTIVE:
                    newRow["MKDADDSERVICESTYPE_ISACTUAL"] = BoolToString(false);
                    break;
            }
            newRow["MKDADDSERVICESTYPE_NAME"] = ServiceName;
            newRow["MKDADDSERVICESTYPE_UNIT"] = UnitName;
            newRow["MKDADDSERVICESTYPE_OKEI"] = OKEI;
        }
    }
}
