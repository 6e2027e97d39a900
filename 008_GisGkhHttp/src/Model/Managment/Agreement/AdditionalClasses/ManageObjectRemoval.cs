using FenveVik.Helpers;

namespace GisGkhHttp.Model.Managment.Agreement.AdditionalClasses
{
    /// <summary>
    /// The aliases are the wire values. ManagedObjectRemoval carries ComplianceType as a plain
    /// string, so the caller must supply the alias.
    /// </summary>
    public enum ComplianceType
    {
        /// <summary>
        /// Термин "Перевод на другой договор" в ГИС ЖКХ
        /// </summary>
        [Alias("TO_OTHER_HOUSING_SERVICE_CONTRACT")]
        TRANSFER_OBJECT_ANOTHER_CONTRACT = 0,

        /// <summary>
        /// Термин "Иное" в ГИС ЖКХ
        /// </summary>
        [Alias("OTHER")]
        OTHER = 1,

        /// <summary>
        /// Термин "Передача другой организации" в ГИС ЖКХ
        /// </summary>
        [Alias("TO_ANOTHER_ORGANIZATION")]
        TRANSFER_ANOTHER_ORGANIZATION = 2
    }
    public class ManagedObjectRemoval
    {
        public ManagedObjectRemoval()
        {
           
        }

        public string AgreementContractVersionGuid { get; set; }
        
        /// <summary>
        /// Expects one of the ComplianceType alias strings.
        /// </summary>
        public string ComplianceType { get; set; }

        public string ManagedObjectGuid { get; set; }
        
        public string RemovalDocumentGuid { get; set; }

    }
}
