using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GkhImport.ImportCore
{
    /// <summary>
    /// On-disk cache of the web sources: one file per cache name in Folder (Fb\CacheDb\Http beside
    /// the program by default). Names are the keys the forms build ("rosreestr_1_77.json",
    /// "reformagkh_org_" + url, ...); characters a file name cannot hold are replaced and a hash of
    /// the full name keeps different names apart.
    /// </summary>
    public static class Cache
    {
        public static string Folder { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Fb", "CacheDb", "Http");

        static string FilePath(string name)
        {
            var sb = new StringBuilder();
            foreach (char c in name.Length > 80 ? name.Substring(0, 80) : name)
                sb.Append(Array.IndexOf(Path.GetInvalidFileNameChars(), c) >= 0 || c == '\\' || c == '/' || c == ':' || c == '?' || c == '*' ? '_' : c);
            using (var md5 = MD5.Create())
            {
                var hash = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(name))).Replace("-", "").Substring(0, 16);
                return Path.Combine(Folder, sb + "." + hash);
            }
        }

        public static bool Exists(string name)
        {
            return File.Exists(FilePath(name));
        }

        /// <summary>
        /// The cached text, or null when the name is not cached.
        /// </summary>
        public static string ReadText(string name)
        {
            var content = ReadContent(name, true);
            return content == null || content.Data == null ? null : Encoding.UTF8.GetString(content.Data);
        }

        public static void WriteText(string name, string text)
        {
            WriteContent(name, new ContentInfo { Name = name, Data = Encoding.UTF8.GetBytes(text ?? ""), Length = Encoding.UTF8.GetByteCount(text ?? "") });
        }

        /// <summary>
        /// The cached file, or null when the name is not cached; without withData only its name and
        /// length are read.
        /// </summary>
        public static ContentInfo ReadContent(string name, bool withData)
        {
            string path = FilePath(name);
            if (!File.Exists(path)) return null;
            using (var reader = new BinaryReader(File.OpenRead(path), Encoding.UTF8))
            {
                var content = new ContentInfo { Name = reader.ReadString(), Length = reader.ReadInt64() };
                bool hasData = reader.ReadBoolean();
                if (withData && hasData) content.Data = reader.ReadBytes((int)content.Length);
                return content;
            }
        }

        /// <summary>
        /// Stores the file under the name; content with null Data is stored as an entry without
        /// bytes, so Exists still finds it.
        /// </summary>
        public static void WriteContent(string name, ContentInfo content)
        {
            Directory.CreateDirectory(Folder);
            using (var writer = new BinaryWriter(File.Create(FilePath(name)), Encoding.UTF8))
            {
                writer.Write(content.Name ?? "");
                writer.Write(content.Data != null ? (long)content.Data.Length : content.Length);
                writer.Write(content.Data != null);
                if (content.Data != null) writer.Write(content.Data);
            }
        }
    }
}
