namespace GisGkhHttp.Helpers.Data
{
    /// <summary>
    /// A file fetched from the file store: the name the server gave and where it was saved.
    /// </summary>
    public class FileData
    {
        public string FileName { get; set; }
        public string LocalPath { get; set; }
    }
}
