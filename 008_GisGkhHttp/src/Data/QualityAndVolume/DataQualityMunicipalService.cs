/*
 * Turns one quality row for a house into a list of quality entries ready to send. The constructor
 * copies 28 columns into properties: text for the first indicator of each service and nullable
 * numbers for the rest. GetCreateData passes each property through CreateSingleField together with
 * its indicator code. That method ties the value to the house's existing entry with the same code
 * and reuses that entry's Guid. Indicators with no value, or with no matching entry in the house,
 * are dropped from the result.
 */
using GisGkhHtml.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods.Houses;
using System;
using System.Linq;
using DBSetExtension;

namespace GisGkhHttp.Data.QualityAndVolume
{
    public class DataQualityMunicipalService
    {
        private ProfileDataHelper dataHelper { get; set; }
        public string ColdWater1 { get; set; }
        public double? ColdWater2 { get; set; }
        public double? ColdWater3 { get; set; }
        public double? ColdWater4 { get; set; }
        public string HotWater1 { get; set; }
        public double? HotWater2 { get; set; }
        public double? HotWater3 { get; set; }
        public double? HotWater4 { get; set; }
        public double? HotWater5 { get; set; }
        public double? HotWater6 { get; set; }
        public double? HotWater7 { get; set; }
        public double? HotWater8 { get; set; }
        public double? HotWater9 { get; set; }
        public string HotWater10 { get; set; }
        public double? HotWater11 { get; set; }
        public double? HotWater12 { get; set; }
        public double? HotWater13 { get; set; }
        public string Electricity1 { get; set; }
        public double? Electricity2 { get; set; }
        public string Gas1 { get; set; }
        public double? Gas2 { get; set; }
        public double? Gas3 { get; set; }
        public double? Gas4 { get; set; }
        public string Heating1 { get; set; }
        public double? Heating2 { get; set; }
        public double? Heating3 { get; set; }
        public double? Heating4 { get; set; }
        public double? Heating5 { get; set; }

        /// <summary>
        /// Indicator codes whose entry also gets BooleanValue set to true on top of its numeric
        /// value. CreateSingleField checks this list after the type-specific branch, so the flag is
        /// added whatever the number is.
        /// </summary>
        private string[] stringAndBool = { "HOT_WATER_2", "HOT_WATER_3", "HOT_WATER_4", "HOT_WATER_5", "HOT_WATER_6", "HOT_WATER_7" };

        /// <summary>
        /// Each property reads the column with the same stem and an IQPS_ prefix, read as a string
        /// or a nullable double to match the property's type.
        /// </summary>
        public DataQualityMunicipalService(ProfileDataHelper dataHelper, DBRow currentQualityRow)
        {
            ColdWater1 = DataBase.GetDBValue<string>("IQPS_COLDWATER1", currentQualityRow);
            ColdWater2 = DataBase.GetDBValue<double?>("IQPS_COLDWATER2", currentQualityRow);
            ColdWater3 = DataBase.GetDBValue<double?>("IQPS_COLDWATER3", currentQualityRow);
            ColdWater4 = DataBase.GetDBValue<double?>("IQPS_COLDWATER4", currentQualityRow);
            HotWater1 = DataBase.GetDBValue<string>("IQPS_HOTWATER1", currentQualityRow);
            HotWater2 = DataBase.GetDBValue<double?>("IQPS_HOTWATER2", currentQualityRow);
            HotWater3 = DataBase.GetDBValue<double?>("IQPS_HOTWATER3", currentQualityRow);
            HotWater4 = DataBase.GetDBValue<double?>("IQPS_HOTWATER4", currentQualityRow);
            HotWater5 = DataBase.GetDBValue<double?>("IQPS_HOTWATER5", currentQualityRow);
            HotWater6 = DataBase.GetDBValue<double?>("IQPS_HOTWATER6", currentQualityRow);
            HotWater7 = DataBase.GetDBValue<double?>("IQPS_HOTWATER7", currentQualityRow);
            HotWater8 = DataBase.GetDBValue<double?>("IQPS_HOTWATER8", currentQualityRow);
            HotWater9 = DataBase.GetDBValue<double?>("IQPS_HOTWATER9", currentQualityRow);
            HotWater10 = DataBase.GetDBValue<string>("IQPS_HOTWATER10", currentQualityRow);
            HotWater11 = DataBase.GetDBValue<double?>("IQPS_HOTWATER11", currentQualityRow);
            HotWater12 = DataBase.GetDBValue<double?>("IQPS_HOTWATER12", currentQualityRow);
            HotWater13 = DataBase.GetDBValue<double?>("IQPS_HOTWATER13", currentQualityRow);
            Electricity1 = DataBase.GetDBValue<string>("IQPS_ELECTRICITY1", currentQualityRow);
            Electricity2 = DataBase.GetDBValue<double?>("IQPS_ELECTRICITY2", currentQualityRow);
            Gas1 = DataBase.GetDBValue<string>("IQPS_GAS1", currentQualityRow);
            Gas2 = DataBase.GetDBValue<double?>("IQPS_GAS2", currentQualityRow);
            Gas3 = DataBase.GetDBValue<double?>("IQPS_GAS3", currentQualityRow);
            Gas4 = DataBase.GetDBValue<double?>("IQPS_GAS4", currentQualityRow);
            Heating1 = DataBase.GetDBValue<string>("IQPS_HEATING1", currentQualityRow);
            Heating2 = DataBase.GetDBValue<double?>("IQPS_HEATING2", currentQualityRow);
            Heating3 = DataBase.GetDBValue<double?>("IQPS_HEATING3", currentQualityRow);
            Heating4 = DataBase.GetDBValue<double?>("IQPS_HEATING4", currentQualityRow);
            Heating5 = DataBase.GetDBValue<double?>("IQPS_HEATING5", currentQualityRow);
        }

        /// <summary>
        /// The type passed with each code chooses how the value is written: typeof(bool) for the
        /// text properties, typeof(double) for the numbers. Null results are filtered out, so the
        /// array keeps the order listed here but may hold fewer than 28 entries, or none.
        /// </summary>
        public QualityInfo[] GetCreateData(HouseInfo infoHouse)
        {
            return new[]
            {
                CreateSingleField("COLD_WATER_1", ColdWater1, infoHouse, typeof(bool)),
                CreateSingleField("COLD_WATER_2", ColdWater2, infoHouse, typeof(double)),
                CreateSingleField("COLD_WATER_3", ColdWater3, infoHouse, typeof(double)),
                CreateSingleField("COLD_WATER_4", ColdWater4, infoHouse, typeof(double)),
                CreateSingleField("HOT_WATER_1", HotWater1, infoHouse, typeof(bool)),
                CreateSingleField("HOT_WATER_2", HotWater2, infoHouse, typeof(double)),
                CreateSingleField("HOT_WATER_3", HotWater3, infoHouse, typeof(double)),
                CreateSingleField("HOT_WATER_4", HotWater4, infoHouse, typeof(double)),
                CreateSingleField("HOT_WATER_5", HotWater5, infoHouse, typeof(double)),
                CreateSingleField("HOT_WATER_6", HotWater6, infoHouse, typeof(double)),
                CreateSingleField("HOT_WATER_7", HotWater7, infoHouse, typeof(double)),
                CreateSingleField("HOT_WATER_8", HotWater8, infoHouse, typeof(double)),
                CreateSingleField("HOT_WATER_9", HotWater9, infoHouse, typeof(double)),
                CreateSingleField("HOT_WATER_10", HotWater10, infoHouse, typeof(bool)),
                CreateSingleField("HOT_WATER_11", HotWater11, infoHouse, typeof(double)),
                CreateSingleField("HOT_WATER_12", HotWater12, infoHouse, typeof(double)),
                CreateSingleField("HOT_WATER_13", HotWater13, infoHouse, typeof(double)),
                CreateSingleField("ELECTRICITY_1", Electricity1, infoHouse, typeof(bool)),
                CreateSingleField("ELECTRICITY_2", Electricity2, infoHouse, typeof(double)),
                CreateSingleField("GAS_1", Gas1, infoHouse, typeof(bool)),
                CreateSingleField("GAS_2", Gas2, infoHouse, typeof(double)),
                CreateSingleField("GAS_3", Gas3, infoHouse, typeof(double)),
                CreateSingleField("GAS_4", Gas4, infoHouse, typeof(double)),
                CreateSingleField("HEATING_1", Heating1, infoHouse, typeof(bool)),
                CreateSingleField("HEATING_2", Heating2, infoHouse, typeof(double)),
                CreateSingleField("HEATING_3", Heating3, infoHouse, typeof(double)),
                CreateSingleField("HEATING_4", Heating4, infoHouse, typeof(double)),
                CreateSingleField("HEATING_5", Heating5, infoHouse, typeof(double)),
            }.Where(x => x != null).ToArray();
        }

        /// <summary>
        /// Returns null when the value is null, when no house is given, or when the house has no
        /// quality entry with this Type. Otherwise it returns a new entry that carries the code and
        /// the Guid of the house's entry.
        /// </summary>
        public QualityInfo CreateSingleField(string fieldName, object value, HouseInfo infoHouse, Type type)
        {
            if (value == null) 
                return null;
            if (infoHouse == null) 
                return null;

            // SingleOrDefault throws if the house holds two entries with the same Type, so each
            // code must appear at most once in the house's list.
            var single = infoHouse.QualityInfo.Where(p => p.Type == fieldName).SingleOrDefault();
            if (single == null) 
                return null;

            var changedValue = new QualityInfo();
            changedValue.Type = fieldName;
            // Reusing the Guid is what lets the caller's merge replace the old entry with this
            // one.
            changedValue.Guid = single.Guid;

            // Text values map only on an exact match: "Не соответствует" gives false and
            // "Соответствует" gives true. Any other text leaves BooleanValue unset, but the entry
            // is still returned.
            if (type == typeof(bool) && value.ToString() == "Не соответствует")
            {
                changedValue.BooleanValue = false;
            }
            else if (type == typeof(bool) && value.ToString() == "Соответствует")
            {
                changedValue.BooleanValue = true;
            }
            else if (type == typeof(double))
            {
                // The nullable double goes into StringValue as it is; for example, HOT_WATER_3
                // with 55.5 ends up with StringValue 55.5, and then BooleanValue true from the
                // list check below.
                changedValue.StringValue = (double?)value;
            }

            if (stringAndBool.Any(p => p == fieldName))
            {
                changedValue.BooleanValue = true;
            }

            return changedValue;
        }
    }
}
