// Stand-in for SevenZipSharp's SevenZipCompressor (the library is not served): writes zip archives
// through SharpZipLib; only the members that 001_SoltaBex calls.
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace SevenZip
{
    public enum OutArchiveFormat { Zip }

    public enum CompressionLevel { Ultra = 9 }

    public enum CompressionMode { Create }

    public class SevenZipBase
    {
        /// <summary>No native 7-Zip library is loaded here: SharpZipLib does the work.</summary>
        public static void SetLibraryPath(string libraryPath)
        {
        }
    }

    public class SevenZipCompressor : SevenZipBase
    {
        public OutArchiveFormat ArchiveFormat { get; set; }

        public CompressionLevel CompressionLevel { get; set; }

        public CompressionMode CompressionMode { get; set; }

        public string TempFolderPath { get; set; }

        /// <summary>Creates archiveName holding the files under their own names.</summary>
        public void CompressFiles(string archiveName, params string[] fileFullNames)
        {
            using (var zip = new ZipOutputStream(File.Create(archiveName)))
            {
                zip.SetLevel((int)CompressionLevel);
                foreach (var file in fileFullNames)
                {
                    zip.PutNextEntry(new ZipEntry(Path.GetFileName(file)) { DateTime = File.GetLastWriteTime(file) });
                    using (var input = File.OpenRead(file))
                        input.CopyTo(zip);
                    zip.CloseEntry();
                }
            }
        }

        /// <summary>Creates archiveName holding the folder's files, with subfolders when recursion is set.</summary>
        public void CompressDirectory(string directory, string archiveName, bool recursion)
        {
            new FastZip { CompressionLevel = (ICSharpCode.SharpZipLib.Zip.Compression.Deflater.CompressionLevel)(int)CompressionLevel }
                .CreateZip(archiveName, directory, recursion, null);
        }
    }
}
