/*
 * Downloads files through GisService and unpacks ZIP archives to disk with SharpZipLib. The public
 * DownLoadFile takes a FileProcessingData record, derives a local file name from it and passes its
 * result content guid to the private overload. That overload copies the downloaded local file into
 * the target folder. If the downloaded name has a .ZIP, .GZ or .GZIP extension, it then calls
 * Decompress1F, which picks one entry through FindEntry and writes it out under a sanitized name.
 * ExtractZipFile is a separate instance method that unpacks every file entry, and the extension
 * lists are static and built lazily on first read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICSharpZip = ICSharpCode.SharpZipLib.Zip;
using GisGkhHttp.ExportData.FileProcessing;
using GisGkhHttp.Helpers.Data;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace GisGkhHttp.ExportData
{
    public class ExportFileHelper
    {
        /// <summary>
        /// Extensions keep their leading dot; the ListExtIgnore property exposes them upper-cased.
        /// </summary>
        static string[] fileExtIgnore = { ".p7s" };

        /// <summary>
        /// Document extensions that FindEntry accepts when the requested name is itself an archive;
        /// they are compared after upper-casing, so the leading dot must stay.
        /// </summary>
        static string[] fileExtWork = { ".xls", ".xlsx", ".doc", ".docx", ".pdf", ".rtf", ".jpg", ".tif", ".jpg" };

        /// <summary>
        /// Caches filled on the first read of the matching property; null means the list is not
        /// built yet.
        /// </summary>
        static IList<string> _listExtIgnore = null;
        static IList<string> _listExtWork = null;

        /// <summary>
        /// Upper-case copy of fileExtWork, built once, so ".docx" becomes ".DOCX" and can be
        /// compared with Path.GetExtension(...).ToUpper() in FindEntry.
        /// </summary>
        public static IList<string> ListExtWork
        {
            get
            {
                if (_listExtWork == null)
                {
                    List<string> list = new List<string>(fileExtWork.Select(x => x = x.ToUpper()));
                    list.ForEach((x) => { x = x.ToUpper(); });
                    _listExtWork = list;
                }

                return _listExtWork;
            }
        }

        /// <summary>
        /// Upper-case copy of fileExtIgnore, built lazily in the same way as ListExtWork.
        /// </summary>
        public static IList<string> ListExtIgnore
        {
            get
            {
                if (_listExtIgnore == null)
                {
                    _listExtIgnore = new List<string>(fileExtIgnore.Select(x => x = x.ToUpper()));
                }
                return _listExtIgnore;
            }
        }



        /// <summary>
        /// Replaces characters not allowed in Windows file names, and both directory separators,
        /// with '_', so the result is a single path component; for example "docs/a:b.pdf" becomes
        /// "docs_a_b.pdf".
        /// </summary>
        private static string RemoveInvalidChars(string str)
        {
            return str.Replace(':', '_').Replace('?', '_').Replace('>', '_').Replace('<', '_').Replace('|', '_').Replace('*', '_').Replace(@"\", "_").Replace(@"/", "_");
        }

        /// <summary>
        /// Checks that path resolves inside folder once both are made absolute. The trailing
        /// separator is added so that a sibling such as "out2" is not counted as inside "out", and
        /// "out/../x.txt" resolves outside "out" and gives false. A null or empty folder means the
        /// current directory, and case is ignored.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            return Path.GetFullPath(path).StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Unpacks every file entry into outFolder, keeping the entry's relative folders and
        /// overwriting existing files; a password is applied only when it is non-empty. Entries are
        /// written in archive order, so if one entry throws, the files written before it stay on
        /// disk.
        /// </summary>
        public void ExtractZipFile(string archiveFilenameIn, string password, string outFolder)
        {
            ICSharpZip.ZipFile zf = null;
            try
            {
                FileStream fs = File.OpenRead(archiveFilenameIn);
                zf = new ICSharpZip.ZipFile(fs);
                if (!String.IsNullOrEmpty(password))
                {
                    zf.Password = password;     // AES encrypted entries are handled automatically
                }
                foreach (ICSharpZip.ZipEntry zipEntry in zf)
                {
                    if (!zipEntry.IsFile)
                    {
                        continue;           // Ignore directories
                    }
                    String entryFileName = zipEntry.Name;

                    // An entry such as "../a.txt" combines to a path above outFolder, and
                    // IsInsideFolder rejects it, which stops the whole extraction with
                    // InvalidDataException.
                    String fullZipToPath = Path.Combine(outFolder, entryFileName);
                    if (!IsInsideFolder(outFolder, fullZipToPath))
                    {
                        throw new InvalidDataException("Zip entry is outside of the target folder: " + entryFileName);
                    }

                    byte[] buffer = new byte[4096];     // 4K is optimum
                    Stream zipStream = zf.GetInputStream(zipEntry);
                    // Entry names may contain subfolders, so the parent directory is created
                    // before the file.
                    string directoryName = Path.GetDirectoryName(fullZipToPath);
                    if (directoryName.Length > 0)
                        Directory.CreateDirectory(directoryName);

                    // Unzip file in buffered chunks. This is just as fast as unpacking to a buffer the full size
                    // of the file, but does not waste memory.
                    // The "using" will close the stream even if an exception occurs.
                    using (FileStream streamWriter = File.Create(fullZipToPath))
                    {
                        StreamUtils.Copy(zipStream, streamWriter, buffer);
                    }
                }
            }
            finally
            {
                if (zf != null)
                {
                    zf.IsStreamOwner = true;    // Makes close also shut the underlying stream
                    zf.Close();                 // Ensure we release resources
                }
            }
        }
        /// <summary>
        /// Picks one entry for fileName2process, or returns null if none fits; the writer only
        /// receives trace lines. If the requested name's upper-case extension contains ZIP or GZ,
        /// the first entry whose extension is in ListExtWork wins. Otherwise stage 1 looks for a
        /// file entry whose full name equals the request ignoring case, and stage 2 falls back to
        /// one with the same extension and a name length differing by at most one.
        /// </summary>
        private static ICSharpZip.ZipEntry FindEntry(ICSharpZip.ZipFile zipFile, string fileName2process, System.IO.TextWriter writer = null)
        {
            ICSharpZip.ZipEntry zipEntry = null;

            // look for known file extentions
            string ext = Path.GetExtension(fileName2process).ToUpper();
            // This uses Contains rather than equality, so ".ZIP", ".GZ" and ".GZIP" all match.
            if ((ext.Contains("ZIP")) || (ext.Contains("GZ")) || (ext.Contains("GZIP")))
            {
                if (writer != null)
                {
                    writer.WriteLine("File ext:\"" + ext + "\"");
                }
                foreach (string wEx in ListExtWork)
                {
                    if (writer != null)
                    {
                        writer.WriteLine("we=" + wEx);
                    }
                }
                // Entry order decides which document is returned when several match.
                foreach (ICSharpZip.ZipEntry zEntry in zipFile)
                {
                    string curExt = Path.GetExtension(zEntry.Name).ToUpper();
                    if (writer != null)
                    {
                        writer.WriteLine("Check zip entry:\"" + zEntry.Name + "\", ext=" + curExt);
                    }
                    if (ListExtWork.Contains(curExt))
                    {
                        if (writer != null)
                        {
                            writer.WriteLine("Found file for work:\"" + zEntry.Name + "\"");
                        }
                        return zEntry;
                    }
                }
            }
            else
            {
                //stage 1 of search
                foreach (ICSharpZip.ZipEntry zipEntryCheck in zipFile)
                {
                    if (writer != null)
                    {
                        writer.Write("Check zip entry:\"" + zipEntryCheck.Name + "\"");
                    }

                    if (!zipEntryCheck.IsFile)
                    {
                        if (writer != null)
                        {
                            writer.WriteLine(" -- it is not file!!!");
                        }
                        continue;           // Ignore directories
                    }

                    //searching for exact file name
                    if (zipEntryCheck.Name.ToUpper() == fileName2process.ToUpper())
                    {
                        // Entry names include their folder path, so "dir/a.pdf" does not match a
                        // request for "a.pdf".
                        zipEntry = zipEntryCheck;
                        if (writer != null)
                        {
                            writer.WriteLine(" -- good!!!");
                        }
                        break;
                    }
                    else if (writer != null)
                    {
                        writer.WriteLine(" -- bad - go to next");
                    }
                }

                if (zipEntry == null)
                {
                    //stage 2 of search
                    //searching "best fit"
                    if (writer != null)
                    {
                        writer.WriteLine("Stage 2 of search");
                    }
                    // configure "best fit"
                    string bestFitExt = Path.GetExtension(fileName2process).ToUpper();
                    int fileNameLength = fileName2process.Length;

                    foreach (ICSharpZip.ZipEntry zipEntryCheck in zipFile)
                    {
                        if (writer != null)
                        {
                            writer.Write("Check zip entry:\"" + zipEntryCheck.Name + "\"");
                        }

                        if (!zipEntryCheck.IsFile)
                        {
                            if (writer != null)
                            {
                                writer.WriteLine(" -- it is not file!!!");
                            }
                            continue;           // Ignore directories
                        }

                        string curExt = Path.GetExtension(zipEntryCheck.Name).ToUpper();
                        int tmpFileNameLength = Math.Abs(fileNameLength - zipEntryCheck.Name.Length);

                        // Example: for the request "report.xlsx" (11 chars), entry "REPORT1.XLSX"
                        // (12 chars) has the same ".XLSX" extension and a length difference of 1,
                        // so it is taken. "report12.xlsx" differs by 2 and is skipped.
                        if ((curExt == bestFitExt) && (tmpFileNameLength < 2))
                        {
                            zipEntry = zipEntryCheck;
                            break;
                        }
                    }
                }
            }

            return zipEntry;
        }

        /// <summary>
        /// Opens zipFileName, chooses one entry with FindEntry and writes it into Path2Save. It
        /// returns the full path of the written file, or an empty string when no entry fits. The
        /// stored name is the entry name upper-cased, with separators and invalid characters
        /// replaced, so subfolders are flattened; entry "docs/a.pdf" becomes "DOCS_A.PDF", and an
        /// existing file of that name is overwritten.
        /// </summary>
        public static string Decompress1F(string zipFileName, string Path2Save, string fileName2process, System.IO.TextWriter writer = null)
        {
            string outFileName = "";

            ICSharpZip.ZipFile zipFile = null;
            try
            {
                FileStream fs = File.OpenRead(zipFileName);
                zipFile = new ICSharpZip.ZipFile(fs);

                ICSharpZip.ZipEntry zipEntry = FindEntry(zipFile, fileName2process, writer);

                if (writer != null)
                {
                    writer.WriteLine(string.Format("zipEntry: \"{0}\"", zipEntry));
                }


                if (zipEntry != null)
                {

                    if (writer != null)
                    {
                        writer.WriteLine("Founded entry: \"" + zipEntry.Name.ToUpper() + "\"  for file name:\"" + fileName2process.ToUpper() + "\"");
                    }

                    string entryFileName = RemoveInvalidChars(zipEntry.Name.ToUpper());

                    if (writer != null)
                    {
                        writer.WriteLine("Good file name: \"" + entryFileName + "\"");
                    }

                    byte[] buffer = new byte[4096];     // 4K is optimum
                    Stream zipStream = zipFile.GetInputStream(zipEntry);

                    String fullZipToPath = Path.Combine(Path2Save, entryFileName);
                    string directoryName = Path.GetDirectoryName(fullZipToPath);
                    if (directoryName.Length > 0)
                        Directory.CreateDirectory(directoryName);

                    using (FileStream streamWriter = File.Create(fullZipToPath))
                    {
                        if (writer != null)
                        {
                            writer.WriteLine("Copy zipped stream to file: \"" + fullZipToPath + "\"");
                        }

                        // This is set before the copy, but if copying throws, the exception leaves
                        // the method, so a path is returned only after a completed write.
                        outFileName = fullZipToPath;
                        StreamUtils.Copy(zipStream, streamWriter, buffer);
                    }
                }
                else
                {
                    if (writer != null)
                    {
                        writer.WriteLine("Not found entry for file " + fileName2process);
                    }
                }
            }
            finally
            {
                if (zipFile != null)
                {
                    zipFile.IsStreamOwner = true;    // Makes close also shut the underlying stream
                    zipFile.Close();                 // Ensure we release resources
                }
            }

            return outFileName;
        }

        /// <summary>
        /// Downloads the record's result content into path2Save under the name from
        /// GetNormalFileName. It returns the local path, which for an archive is the extracted
        /// entry's path or an empty string.
        /// </summary>
        public static string DownLoadFile(GisService gisService, FileProcessingData fileData, string path2Save,
            System.IO.TextWriter writer = null)
        {
            if (writer != null)
            {
                writer.WriteLine("Скачиваем файл: " + fileData.FileName + " " + fileData.ResultContentGuid + " " + fileData.Status);
            }

            return DownLoadFile(gisService, fileData.ResultContentGuid, path2Save, fileData.GetNormalFileName(), writer);
        }

        /// <summary>
        /// Asks gisService for the file by guid, then copies the downloaded local file into
        /// path2Save under fileName, replacing any existing file. The branch depends on the
        /// extension of the name the service reports, not on fileName; a null name gives a null
        /// extension and takes the uncompressed branch.
        /// </summary>
        private static string DownLoadFile(GisService gisService, string guid, string path2Save, string fileName,
            System.IO.TextWriter writer = null)
        {
            FileData fd = gisService.DownloadFile(guid);

            string fileExt = Path.GetExtension(fd.FileName)?.ToUpper();

            if (writer != null)
            {
                writer.WriteLine("Скачали файл " + fd.LocalPath + " // " + fd.FileName);
            }

            string result;

            if ((fileExt == ".ZIP") || (fileExt == ".GZ") || (fileExt == ".GZIP"))
            {
                // The archive copy is saved under fileName, and the same fileName is then the name
                // searched for inside the archive.
                result = Path.Combine(path2Save, fileName ?? "");

                if (writer != null)
                {
                    writer.WriteLine("Compressed: Будем копировать в " + result);
                }

                if (File.Exists(result))
                {
                    File.Delete(result);
                }

                File.Copy(fd.LocalPath, result);

                if (writer != null)
                {
                    writer.WriteLine("Будем распаковывать " + result + " 1f= " + fileName);
                }

                // result is replaced by the extracted file's path, so the path of the archive copy
                // is not returned.
                result = ExportFileHelper.Decompress1F(result, path2Save, fileName, writer);


                if (writer != null)
                {
                    writer.WriteLine("Ответ  Decompress1F = " + result);
                }


            }
            else
            {
                // If fileName is an absolute path, such as a temp file from GetNormalFileName,
                // Path.Combine returns it unchanged.
                result = Path.Combine(path2Save, fileName);
                if (writer != null)
                {
                    writer.WriteLine("UnCompressed: Будем копировать в " + result);
                }

                if (File.Exists(result))
                {
                    File.Delete(result);
                }

                File.Copy(fd.LocalPath, result);
            }

            return result;
        }
    }
}
