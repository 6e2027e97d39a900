/*
 * Holds a file's full path and its name without extension, taken from that path by
 * GlobalApp.GetFileName.
 */
namespace SoltaBex
{
    public class FileItem
    {
        public string FileName { get; set; }

        public string FilePath { get; set; }

        public FileItem(string filePath)
        {
            FileName = GlobalApp.GetFileName(filePath);
            FilePath = filePath;
        }
    }
}
