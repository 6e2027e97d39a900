/*
 * Maps an inspection record, read either from a database row or from an inspection DTO, into the
 * payload used to create or edit it, and compares two such records. FillFromRow pulls status,
 * inspection kind, dates and annul reason from the row, then loads the linked defect rows through
 * the profile helper and converts each into a Detail. GetCreateData combines these fields with the
 * house and user GUIDs, and Equals decides whether two records differ by date, kind or defect
 * details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBSetExtension;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.Houses.Enums;
using GisGkhHttp.Model.Houses.TechState;
using GisGkhHttp.Model.Ppa;
using FenveVik.Helpers;

namespace GisGkhHttp.Data.House
{
    /// <summary>
    /// Данные о проверках (осмотрах)
    /// </summary>
    internal class DataHouseInspections : DataBase, IEquatable<DataHouseInspections>
    {
        public DateTime? Date { get; set; }

        //Вид проверки
        public TypicalView Code { get; set; }

        //Дата осмотра, которая поставлена в АИС ЗИМС
        public DateTime? OldDate { get; set; }

        //Дата осмотра, которая установлена в light.
        public DateTime? NewDate { get; set; }

        //Status проекта ТС
        public TechStateStatus Status { get; set; }

        /// <summary>
        /// Детализация проверки
        /// </summary>
        public List<Detail> Details { get; set; }

        //причина аннулирования проверки (осмотра)
        public string Reason { get; set; }

        //сообщение об ошибке
        public string IsNullOrEmpty { get; set; }

        /// <summary>
        /// Считывает данные из БД
        /// </summary>
        public override void FillFromRow(DBRow row)
        {
            //статус
            if (!string.IsNullOrEmpty(GetDBValue<string>("INSPECTIONBOOK_STATUS")))
            {
                Status = GetDBValue<string>("INSPECTIONBOOK_STATUS").ToEnumValue<TechStateStatus>();
            }
            else
            {
                // A null or empty status column is treated as a project-stage record instead of
                // being parsed.
                Status = TechStateStatus.PROJECT;
            }
            //вид проверки
            Code = GetDBValue<string>("INSPECTIONBOOK_ELEMENT").ToEnumValue<TypicalView>();
            //проверка
            OldDate = GetDBValue<DateTime?>("INSPECTIONBOOK_DATE");
            NewDate = GetDBValue<DateTime?>("INSPECTIONBOOK_NEWDATE");
            // The newer date wins when it is filled, otherwise the original date is used, so Date
            // is null only when both columns are empty, which sets the error message below.
            Date = NewDate == null ? OldDate : NewDate;
            //проверка на пустые поля
            if (Date == null)
                IsNullOrEmpty = "Ошибка: Не заполнено обязательное поле \"Дата определения процента износа\"";
            //причина
            Reason = GetDBValue<string>("INSPECTIONBOOK_ANNULREASON");
            //детали
            var details = ProfileDataHelper.Client.Set.GetRows("INFOINSPECTIONDEFECTS", "INSPECTIONBOOK_ID", GetDBValue<int>("INSPECTIONBOOK_ID"))
                .Select(p => new DataInfoInspectionDefects(ProfileDataHelper, p).GetCreateData()).ToList();
            // An inspection with no defect rows gets null rather than an empty list, and Equals
            // treats a null list as matching only another null list.
            if (details.Count() == 0)
                Details = null;
            else
                Details = details;
        }

        public DataHouseInspections(ProfileDataHelper pdf, DBRow row) : base(pdf, row) { }

        /// <summary>
        /// Only kind, status, date and details are copied, so OldDate, NewDate, Reason and the
        /// error message stay null for records built from a DTO.
        /// </summary>
        public DataHouseInspections(ProfileDataHelper pdf, InspectionDto obj) : base(pdf)
        {
            Code = obj.Code;
            Status = obj.Status;
            Date = obj.Date;
            Details = obj.Details;
        }

        /// <summary>
        /// Собирает данные для отправки  
        /// </summary>
        internal InspectionsNewAndEdit GetCreateData(HouseInfo houseInfo, CurrentUser user, InspectionDto inspectionDto = null)
        {
            var data = new InspectionsNewAndEdit
            {
                Code = Code,
                Date = Date,
                GuidHouse = houseInfo.Guid,
                GuidOrg = user.OrgGuid,
                LogInfo = new LogInfo
                {
                    Name = Code.GetText()
                },
                Details = Details,
            };

            // Guid and LastEditDate are copied only when a DTO is passed; without one they keep
            // their defaults.
            if (inspectionDto != null)
            {
                data.Guid = inspectionDto.Guid;
                data.LastEditDate = inspectionDto.LastEditDate;
            }
            return data;
        }

        public bool Equals(DataHouseInspections other)
        {
            if (ReferenceEquals(this, other))
                return true;

            if (Date != other.Date)
                return false;
            if (Code != other.Code)
                return false;

            // If either side has no details, the records are equal only when both lists are null.
            if (Details == null || other.Details == null)
                return Details == other.Details;

            // Each local detail is checked against every remote detail with the same Code; a code
            // missing on the other side makes the lists unequal.
            foreach (var thisDetails in Details)
            {
                if (!other.Details.Any(p => p.Code == thisDetails.Code))
                    return false;
                foreach (var otherDetails in other.Details.Where(p => p.Code == thisDetails.Code))
                {
                    if (thisDetails.Value != otherDetails.Value)
                        return false;
                    if (thisDetails.Description != otherDetails.Description)
                        return false;

                }
            }
            // Remote codes missing locally also make the lists unequal.
            if (other.Details.Any(p => !Details.Any(d => d.Code == p.Code)))
                return false;
            // Code checks alone miss duplicates: local codes A, B against remote A, A, B pass both
            // loops, but the counts 2 and 3 differ, so the result is false.
            if (Details.Count() != other.Details.Count())
                return false;


            return true;
        }
    }
}
