using System.Linq;
using System.Reflection;
using System.Text;

namespace GisGkhHttp.Helpers
{
    public static class Extensions
    {
        /// <summary>
        /// Copies every public property that can be read and written from source onto target.
        /// A null source leaves target as it is.
        /// </summary>
        public static void CopyProperties<T>(this T source, T target)
        {
            if (source == null || target == null) return;
            foreach (PropertyInfo property in source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                property.SetValue(target, property.GetValue(source));
            }
        }

        public static string ToHex(this byte[] bytes, bool upperCase = false)
        {
            var sb = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes) sb.Append(b.ToString(upperCase ? "X2" : "x2"));
            return sb.ToString();
        }
    }
}
