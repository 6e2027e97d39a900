using FenveVik.AppSettings;
using FenveVik.Logging;

namespace GisGkhHttp
{
    public static class ResponseExtensions
    {
        /// <summary>
        /// True for an empty server response, which is also written to the application log as an
        /// error.
        /// </summary>
        public static bool LogErrorIfEmpty(this string response)
        {
            if (!string.IsNullOrWhiteSpace(response)) return false;
            AppContextHelper.Context?.LogSystem?.Log("Сервер ГИС ЖКХ вернул пустой ответ", LogLevel.Error);
            return true;
        }
    }
}
