namespace GkhImport.ImportCore
{
    /// <summary>
    /// A downloaded file: its name (from the response or the URL), its size and, when asked for,
    /// its bytes.
    /// </summary>
    public class ContentInfo
    {
        public string Name { get; set; }

        public long Length { get; set; }

        public byte[] Data { get; set; }
    }
}
