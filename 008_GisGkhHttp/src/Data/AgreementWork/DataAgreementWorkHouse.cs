using GisGkhHttp.Model.Houses;
using FenveVik.Export;
using System.Collections.Generic;
using System.Linq;

namespace GisGkhHttp.Data.AgreementWork
{
    /// <summary>
    /// GridAgreementWorkHouse
    /// </summary>
    class DataAgreementWorkHouse : DataBase
    {
        /// <summary>
        /// FIAS Дома заключения ДС
        /// </summary>
        public string HomeFias { get; set; }

        /// <summary>
        /// Only the house FIAS code is read; it is matched later against house guids from the
        /// service.
        /// </summary>
        public override void FillFromRow(DBSetExtension.DBRow row)
        {
            HomeFias = GetDBValue<string>("AGREEMENTWORKCO_HOMEFIAS");
        }

        public DataAgreementWorkHouse(ProfileDataHelper dataHelper, DBSetExtension.DBRow row) : base(dataHelper, row)
        {
        }
    }

    /// <summary>
    /// Контекст GridAgreementWorkHouse
    /// </summary>
    class DataAgreementWorkHouseContext
    {
        private ProfileDataHelper DataHelper { get; set; }

        /// <summary>
        /// Список работ
        /// </summary>
        private List<DataAgreementWorkHouse> DataHouses { get; set; }

        public string Number { get; set; }

        /// <summary>
        /// Rows arrive grouped by a key read through dynamic. The key must expose a Number member,
        /// or this throws at runtime rather than at compile time.
        /// </summary>
        public DataAgreementWorkHouseContext(ProfileDataHelper dataHelper, IGrouping<object, DBSetExtension.DBRow> rows)
        {
            DataHelper = dataHelper;
            Number = ((dynamic)rows.Key).Number;
            DataHouses = rows.Select(p => new DataAgreementWorkHouse(dataHelper, p)).ToList();
        }
        /// <summary>
        /// Requests houses for all FIAS codes of the group and keeps only those whose house guid
        /// equals one of those codes. Any other houses the service returns are dropped.
        /// </summary>
        public HouseInfo[] GetCreateData()
        {
            var service = DataHelper.Service;
            var forGetHouses = DataHouses?.Select(p => p.HomeFias).ToList();
            return service.GetHouseList(forGetHouses, 100).Where(p => DataHouses.Any(o => o.HomeFias == p.Address.House.HouseGuid)).ToArray();
        }
    }
}
