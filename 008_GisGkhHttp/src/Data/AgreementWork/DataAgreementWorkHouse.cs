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
        /// Rows arrive grouped by the agreement number: the key is the number itself, or an object
        /// with a Number member (read through dynamic, so another key throws at runtime).
        /// </summary>
        public DataAgreementWorkHouseContext(ProfileDataHelper dataHelper, IGrouping<object, DBSetExtension.DBRow> rows)
        {
            DataHelper = dataHelper;
            Number = rows.Key is string number ? number
                : rows.Key == null || rows.Key is System.DBNull ? null
                : (string)((dynamic)rows.Key).Number;
            DataHouses = rows.Select(p => new DataAgreementWorkHouse(dataHelper, p)).ToList();
        }
        /// <summary>
        /// The request that detaches an attached house: the element's guid, and its root entity,
        /// which is the work agreement the element belongs to.
        /// </summary>
        public global::GisGkhHttp.Model.HouseManagment.AwHouseDeleteRequest MapAwElementWithDeleteRequest(global::GisGkhHttp.Model.AgreementWork.Houses.AwHousesElement house)
        {
            return new global::GisGkhHttp.Model.HouseManagment.AwHouseDeleteRequest
            {
                AgreementGuid = house.RootEntityGuid,
                HouseGuid = house.Guid
            };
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
