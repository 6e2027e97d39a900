/*
 * Holds license data as plain properties; Thumbprint can be set only from inside the same
 * assembly.
 */
namespace ObmeVio.License
{
    internal class LicenseInfo
    {
        public long ID { get; set; }
        public string INN { get; set; }
        public string FirmName { get; set; }
        public string ExpirationDate { get; set; }
        public string Thumbprint { get; internal set; }
    }
}
