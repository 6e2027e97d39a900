/*
 * Reads one payment-for-work record from the database and turns it into the payment info object
 * that is sent to GIS. FillFromRow takes the payment amount and loads the linked
 * MKDCOMPLETEWORKTYPEG row by its id. It then resolves a Work reference (guid, code, name) by
 * matching the row's name, in one of two ways: against the client's cached list of actual
 * organization works, or against the list of organization works returned by the service. If no
 * work matches, it throws. GetCreateData copies Guid, PaymentAmount and the resolved Work into a
 * ManagementWorkPaymentInfo, so Work is null until FillFromRow has run.
 */
using DBSetExtension;
using System;
using System.Linq;
using GisGkhHttp.Data.NsiCustom;

using GisGkhHttp.Model.Managment.Agreement.Payment;


namespace GisGkhHttp.Data.Agreement
{
    class DataAgreementPaymentWork : DataBase, IEquatable<DataAgreementPaymentWork>
    {
        #region PublicFields 

        public string Guid { get; set; }
        public Work Work { get; set; }
        public string PaymentAmount { get; set; }

        #endregion

        #region LocalFields

        #endregion

        public override void FillFromRow(DBRow row)
        {
            PaymentAmount = GetDBValue<string>("MKDMANAGEFIRMPAYWORK_PAYMENT");
            // The work-type row is looked up by the id stored in this payment row. Both the name
            // and the value read below come from that row, not from the payment row.
            var service = ProfileDataHelper.Client.Set.GetRow("MKDCOMPLETEWORKTYPEG","MKDCOMPLETEWORKTYPEG_ID",GetDBValue<int>("MKDCOMPLETEWORKTYPEG_ID"));
            string GUID = Convert.ToString(service["MKDCOMPLETEWORKTYPEG_ISACTUAL", DBRowFieldMode.Quick]);
            string serviceName = Convert.ToString(service["MKDCOMPLETEWORKTYPEG_NAME", DBRowFieldMode.Quick]);
            // Work starts with LastUpdate 0 and Actual true. Each path through the branches below
            // either fills Guid, Code and Name or throws, so FillFromRow never finishes with a
            // half-filled Work.
            Work = new Work() { LastUpdate = 0, Actual = true };

            // This branch is taken when either value is empty. If serviceName itself is empty, the
            // search below matches works whose ServiceName equals that empty or null value.
            if (string.IsNullOrEmpty(GUID) || string.IsNullOrEmpty(serviceName))
            {
                // The work list is loaded once, on first need, and then reused by later rows
                // through Client.listWork.
                if (Client.listWork is null)
                {
                    Client.ExportOrganizationWorks(false);
                }

                // Matching is by exact name. When several works share a name, the first one in the
                // list wins.
                var find = Client.listWork.ActualWorks.Where(p => p.ServiceName == serviceName).FirstOrDefault();
                if (find == null) throw new Exception($"Не найдена работа \"{serviceName}\", возможно работа не указана справочнике в разделе \"Работы и услуги организации\"");

                Work.Guid = find.Guid;
                Work.Code = find.Code;
                Work.Name = find.ServiceName;
            }
            else
            {
                if (!string.IsNullOrEmpty(serviceName))
                {
                    DataOrganizationWork work0 = new DataOrganizationWork(this.ProfileDataHelper, service);
                    //берем список всех работ, ищем среди них, если найдена то присваиваем ее значения
                    var find = Service.GetOrganizationWorks().Where(p => p.WorkName == serviceName).FirstOrDefault();
                    if (find == null) throw new Exception($"Не найдена работа \"{serviceName}\", возможно работа не указана справочнике в разделе \"Работы и услуги организации\"");

                    Work.Guid = find.Guid;
                    Work.Code = find.Code;
                    Work.Name = find.WorkName;
                }
            }
        }

        public bool Equals(DataAgreementPaymentWork other)
        {
            return true;
        }
        #region Конструкторы
        public DataAgreementPaymentWork(ProfileDataHelper pdf, Model.Managment.Agreement.Payment.ManagementWorkPaymentInfo obj)
            :base(pdf)
        {
        }
        public DataAgreementPaymentWork(ProfileDataHelper pdf, DBSetExtension.DBRow row)
            : base(pdf, row)
        {}

        #endregion

        #region GIS
        internal ManagementWorkPaymentInfo GetCreateData()
        {
            ManagementWorkPaymentInfo data = new ManagementWorkPaymentInfo()
            {
                Guid = Guid,
                LastUpdate = 0,
                PaymentAmount = PaymentAmount,
                Work = Work
            };
            return data;
        }
        #endregion
    }
}
