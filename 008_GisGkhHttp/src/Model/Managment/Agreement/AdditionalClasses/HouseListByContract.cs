namespace GisGkhHttp.Model.Managment.Agreement.AdditionalClasses
{
    public class HouseListByContract
    {
        public HouseListByContract()
        {

        }
        /// <summary>
        /// Гуид управляющей организации, необходимо передавать, когда работаем от лица оператора диспетчерской.
        /// </summary>
        public string OrgRootGuid { get; set; }

        /// <summary>
        /// Гуид договора
        /// </summary>
        public string AgreementGuid { get; set; }

        /// <summary>
        /// Гуид дома
        /// </summary>
        public string HouseGuid { get; set; }
    }
}
