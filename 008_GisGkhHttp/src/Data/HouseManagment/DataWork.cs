/*
 * Holds one service or work line, filled from a database row or from a WorkListItem returned by
 * the service, and converts it back into a WorkListItem. GetCreateData checks that the line has a
 * name and a usable set of price, amount, count and cost. It then links the line to an active
 * catalogue entry with the same name. Two lines count as equal when all five stored values match.
 */
using GisGkhHttp.Model.HouseManagment;
using GisGkhHttp.Model.Nsi;
using System;
using System.Linq;
using DBSetExtension;

namespace GisGkhHttp.Data.HouseManagment
{
    internal class DataWork : DataBase, IEquatable<DataWork>
    {
        public DataWork(ProfileDataHelper dataHelper, DBRow row) : base(dataHelper, row)
        {
        }

        public String Name { get; set; }

        public double? Price { get; set; }

        public double? Amount { get; set; }

        public int? Count { get; set; }

        public double? TotalCost { get; set; }
        
        /// <summary>
        /// Copies the values straight from the service item, without a database row.
        /// </summary>
        public DataWork(ProfileDataHelper dataHelper, WorkListItem gisData) : base(dataHelper)
        {            
            Name = gisData.Work.WorkName;
            Price = gisData.Price;            
            Amount = gisData.Amount;            
            Count=gisData.Count;
            TotalCost=gisData.TotalCost;                
        }

        /// <summary>
        /// Reads the five values by column name through the base class's GetDBValue.
        /// </summary>
        public override void FillFromRow(DBRow row)
        {
            Name = GetDBValue<String>("MKDSERVICELIST_NAME");
            Price = GetDBValue<double?>("MKDSERVICELIST_PRICE");
            Amount = GetDBValue<double?>("MKDSERVICELIST_VOLUME");
            Count = GetDBValue<int?>("MKDSERVICELIST_COUNT");
            TotalCost = GetDBValue<double?>("MKDSERVICELIST_COST");
        }

        /// <summary>
        /// Accepts three shapes of input: price, amount and count without a cost, all four values,
        /// or only a cost. Any other mix throws with the work's name.
        /// </summary>
        public WorkListItem GetCreateData(OrgServiceData[] allWorks)
        {
            var data = new WorkListItem();

            if (String.IsNullOrEmpty(Name))
                throw new Exception($"Не заполнено обязательное поле \"Наименование оказываемой услуги, выполняемой работы\"");

            // The cost is computed here. For example, price 10, amount 2.5 and count 3 give a
            // total cost of 75.
            if (Price != null && Count != null && Amount != null && TotalCost == null)
            {
                data.Price = Price;                
                data.Count = Count;
                data.Amount = Amount;
                data.TotalCost = data.Price * data.Amount * data.Count;
            }
            else if (Price != null && Count != null && Amount != null && TotalCost != null)
            {
                data.Price = Price;
                data.Count = Count;
                data.Amount = Amount;
                data.TotalCost = TotalCost;

                // The product is rounded to 4 decimals and then compared exactly with the stored
                // cost. So 10 × 2.5 × 3 passes for a cost of 75 and throws for 75.01.
                if (Math.Round(Price.Value * Amount.Value * Count.Value, 4) != TotalCost)
                    throw new Exception("Поле \"Стоимость\" должно являться проивзедением полей: \"Цена, руб\", \"Количество\", \"Объём\".");
            }

            else if (TotalCost != null)
            {
                // Only the cost is sent here. Any price, count or amount that is filled while
                // another of them is null is dropped.
                data.TotalCost = TotalCost;
            }

            else throw new Exception($"Для услуги/работы \"{Name}\" неверно заполнены поля:  \"Цена, руб\", \"Количество\", \"Объём\",\"Стоимость\".");

            // Matches by exact name among active entries whose HasChildren is not true, so a null
            // value counts as a leaf entry. If several entries match, the first one is taken.
            var worklistItem = allWorks.Where(p => p.WorkName == Name && p.Status == NsiStatus.ACTIVE && p.HasChildren != true).FirstOrDefault();
            if (worklistItem == null)
                throw new Exception($"Не найдена актуальная работа/услуга с наименованием \"{Name}\"");

            data.Work = new Work { Code = worklistItem.Code, Guid = worklistItem.Guid };
            data.Okei = null;
            data.WorkType = new WorkType();
            
            return data;
        }

        /// <summary>
        /// Nullable comparisons treat two nulls as equal, so two lines that both lack a price can
        /// still be equal.
        /// </summary>
        public bool Equals(DataWork other)
        {
            if (Amount != other.Amount)
                return false;
            if (Price != other.Price)
                return false;
            if (Count != other.Count)
                return false;

            if (Name != other.Name)
                return false;

            if (TotalCost != other.TotalCost)
                return false;

            return true;
        }
    }
}
