namespace GkhImport.Extensions
{
    /// <summary>
    /// Shared switches of the template import.
    /// </summary>
    public static class Extentions
    {
        /// <summary>
        /// Whether template cells that cannot be read are reported in the log (Warning) while the
        /// template import runs.
        /// </summary>
        public static bool ShowError { get; set; }
    }
}
