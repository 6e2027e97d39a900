/*
 * Holds a configuration identity and one on/off flag per data section; the flag names match the
 * TableName strings in OneS_ConfigurationMapping.
 */
namespace GkhImport.OneS
{
    public class ConfigurationInfo
    {
        /// <summary>
        /// Идентификатор конфигурации
        /// </summary>
        public string Identity;
        public SectionsSetting Sections;
    }

    public class SectionsSetting
    {
        public bool Accounts, PaymentDocuments, PaymentCharges, Payments, DevicesInfo, DevicesMetrics, AccountData, Entrance, Premise, Home, PaymentCapCharges;
    }
}
