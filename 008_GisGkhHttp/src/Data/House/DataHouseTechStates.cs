/*
 * Maps a technical-state assessment of a structural element of a house, read from a database row
 * or from a tech-state DTO, into the payload used to create or edit it, and compares two
 * assessments. FillFromRow reads status, element, wear value, dates and annul reason, and records
 * an error message when a required field is missing. GetCreateData adds the house and user GUIDs
 * and the element's text, and Equals compares element, wear and date.
 */
using System;
using DBSetExtension;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.Houses.Enums;
using GisGkhHttp.Model.Houses.TechState;
using GisGkhHttp.Model.Ppa;
using FenveVik.Helpers;

namespace GisGkhHttp.Data.House
{
    /// <summary>
    /// Данные из массива конструктивных параметров
    /// </summary>
    internal class DataHouseTechStates : DataBase, IEquatable<DataHouseTechStates>
    {
        public DateTime? Date { get; set; }

        //Дата состояния, которая поставлена в АИС ЗИМС
        public DateTime? OldDate { get; set; }

        //Дата состояния, которая установлена в light.
        public DateTime? NewDate { get; set; }

        //Конструктивные элементы
        public ConstructElements Element { get; set; }

        //Износ
        public double Value { get; set; }

        //Status проекта ТС
        public TechStateStatus Status { get; set; }

        //причина аннулирования техсостояния
        public string Reason { get; set; }

        //сообщение об ошибке
        public string IsNullOrEmpty { get; set; }

        /// <summary>
        /// Считывает данные из БД
        /// </summary>
        public override void FillFromRow(DBRow row)
        {
            //статус
            if (!string.IsNullOrEmpty(GetDBValue<string>("ASSESSMENTSTATE_STATUS")))
            {
                Status = GetDBValue<string>("ASSESSMENTSTATE_STATUS").ToEnumValue<TechStateStatus>();
            }
            else
            {
                // An empty status column defaults to PROJECT rather than being parsed.
                Status = TechStateStatus.PROJECT;
            }
            //конструктивные параметры
            if (!string.IsNullOrEmpty(GetDBValue<string>("ASSESSMENTSTATE_ELEMENT")))
            {
                Element = GetDBValue<string>("ASSESSMENTSTATE_ELEMENT").ToEnumValue<ConstructElements>();
            }
            else
            {
                // Element is left unassigned here, and the message marks the record as incomplete.
                IsNullOrEmpty = "Ошибка: Не заполнено обязательное поле \"Конструктивный элемент/Инженерная сеть\"";
            }
            Value = GetDBValue<double>("ASSESSMENTSTATE_DETERIORATION");
            //проверка
            OldDate = GetDBValue<DateTime?>("ASSESSMENTSTATE_DATE");
            NewDate = GetDBValue<DateTime?>("ASSESSMENTSTATE_NEWDATE");
            // The newer date wins when it is filled, otherwise the original one is used; if both
            // are empty, the date message below overwrites any element message set above, so only
            // one problem is reported.
            Date = NewDate == null ? OldDate : NewDate;
            //проверка на пустые поля
            if (Date == null)
                IsNullOrEmpty = "Ошибка: Не заполнено обязательное поле \"Дата осмотра\"";
            //причина
            Reason = GetDBValue<string>("ASSESSMENTSTATE_ANNULREASON");
        }

        public DataHouseTechStates(ProfileDataHelper pdf, DBRow row) : base(pdf, row) { }
        /// <summary>
        /// Only status, element, wear and date are copied, so the separate dates, the reason and
        /// the error message stay null.
        /// </summary>
        public DataHouseTechStates(ProfileDataHelper pdf, TechStateDto obj) : base(pdf)
        {
            Status = obj.Status;
            Element = obj.Element;
            Value = obj.Value;
            Date = obj.Date;
        }


        /// <summary>
        /// Собирает данные для отправки  
        /// </summary>
        internal TechStatesNewAndEdit GetCreateData(HouseInfo houseInfo, CurrentUser user, TechStateDto techStateDto = null)
        {
            // The element's text is used both as ElementName and as the log entry name.
            var data = new TechStatesNewAndEdit
            {
                Date = Date,
                Element = Element,
                ElementName = Element.GetText(),
                GuidHouse = houseInfo.Guid,
                GuidOrg = user.OrgGuid,
                LogInfo = new LogInfo
                {
                    Name = Element.GetText()
                },
                Value = Value,
            };

            // A passed DTO supplies the Guid and LastEditDate; without one they stay at their
            // defaults.
            if (techStateDto != null)
            {
                data.Guid = techStateDto.Guid;
                data.LastEditDate = techStateDto.LastEditDate;
            }
            return data;
        }

        public bool Equals(DataHouseTechStates other)
        {
            if (ReferenceEquals(this, other))
                return true;

            if (Element != other.Element)
                return false;
            // Wear is compared as exact doubles, so 30.0 and 30.00001 count as different.
            if (Value != other.Value)
                return false;
            if (Date != other.Date)
                return false;

            return true;
        }
    }
}
