/*
 * Holds one house porch (number, floor count, build year and the house FIAS code), filled from an
 * ENTRANCEMKD row or from a PorchSummary model. GetCreateData checks the values and builds a
 * PorchImport request for the given house, and Equals compares the four fields.
 */
using System;
using GisGkhHttp.Model;
using GisGkhHttp.Model.Common;
using GisGkhHttp.Model.Houses;
using GisGkhHttp.Model.Houses.AdditionalClasses;
using GisGkhHttp.Model.Houses.Porches;
using FenveVik.Helpers;

namespace GisGkhHttp.Data.House
{
    class DataHousePorch : DataBase, IEquatable<DataHousePorch>
    {
        /// <summary>
        /// On the row path this comes from HOME_FIAS, reached through the MKD row. On the model
        /// path it comes from FiasHouseCode.
        /// </summary>
        public string HomeFias;
        public int? BuildYear;
        public int? FloorCount;
        public string PorchNumber;
        

        public DataHousePorch(ProfileDataHelper pdf, DBSetExtension.DBRow row) : base(pdf, row)
        {
        }

       
        public DataHousePorch(ProfileDataHelper pdf, PorchSummary porchData) : base(pdf)
        {
            HomeFias = porchData.FiasHouseCode;
            BuildYear = porchData.BuildYear;
            FloorCount = porchData.FloorCount;
            PorchNumber = porchData.PorchNumber;
            
        }

        public override void FillFromRow(DBSetExtension.DBRow rowENTRANCEMKD)
        {
            var createDate = GetDBValue<DateTime?>("ENTRANCEMKD_CREATIONDATE");
            if (createDate != null)
            {
                // Only the year of the creation date is kept, so a creation date in 1975 gives
                // 1975; a null date leaves BuildYear null.
                BuildYear = createDate.Value.Year;
            }
            FloorCount = GetDBValue<int?>("ENTRANCEMKD_STOREYCOUNT");
            
            PorchNumber = GetDBValue<string>("ENTRANCEMKD_NUM");
            
            // Two lookups: the entrance row's MKD_ID finds the MKD row, whose HOME_ID finds the
            // HOME row with the FIAS code.
            var row = ProfileDataHelper.Client.Set.GetRow("MKD",new object[] { "MKD_ID", rowENTRANCEMKD["MKD_ID"] });
            var rowHome = ProfileDataHelper.Client.Set.GetRow("HOME", new object[] { "HOME_ID", row["HOME_ID"] });
            HomeFias = Convert.ToString(rowHome["HOME_FIAS"]);
            
            

        }

        

        internal PorchImport GetCreateData(HouseData houseData)
        {
            var data = new PorchImport
            {
                Porch = new PorchNew
                {
                   
                    
                }
            };

            // Allowed years run from 1600 to the current clock year, both inclusive. A null
            // BuildYear passes, because lifted comparisons with null are false, and is sent as
            // null.
            if (BuildYear < 1600 || BuildYear > DateTime.Now.Year)
                throw new Exception(string.Format("Допустимые значения поля - Год постройки, находятся в диапазоне {0}:{1}. Текущиее значение - {2}", 1600, DateTime.Now.Year, BuildYear));
            data.Porch.BuildYear = BuildYear;

            // Allowed floor counts run from 1 to 99, both inclusive; as with the year, null passes
            // the check.
            if (FloorCount < 1 || FloorCount > 99)
                throw new Exception(string.Format("Допустимые значения поля - Количество этажей, находятся в диапазоне {0}:{1}. Текущиее значение - {2}", 1, 99, FloorCount));
            data.Porch.FloorCount = FloorCount;

            if(String.IsNullOrEmpty(PorchNumber))
                throw new Exception("Не заполнено обязательное поле - Номер подъезда");
            data.Porch.PorchNumber = PorchNumber;

            // The house reference takes the guid and formatted address from houseData, so
            // houseData.Address must not be null.
            data.Porch.House = new GisGkhHttp.Model.Houses.AdditionalClasses.House
            {
                Guid = houseData.Guid,
                Address = new GisGkhHttp.Model.Address
                {
                    FormattedAddress = houseData.Address.FormattedAddress
                }
            };

            return data;
        }

        /// <summary>
        /// The porches are equal only when FIAS code, build year, floor count and porch number all
        /// match exactly.
        /// </summary>
        public bool Equals(DataHousePorch other)
        {
            
            if (HomeFias != other.HomeFias)
                return false;
           
            if (BuildYear != other.BuildYear)
                return false;
           
            if (FloorCount != other.FloorCount)
                return false;
            
            if (PorchNumber != other.PorchNumber)
                return false;
            
            return true;
        }
    }
}
