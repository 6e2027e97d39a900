using System.Configuration;
using Newtonsoft.Json;

namespace GisGkhHttp.Fias24
{
    /// <summary>
    /// Address of a FIAS house code as text levels: subject (Adm, Admcode), district (Region),
    /// settlement (City), street and house number.
    /// </summary>
    public class Fias24Address
    {
        [JsonProperty("adm")] public string Adm { get; set; }
        [JsonProperty("admcode")] public string Admcode { get; set; }
        [JsonProperty("region")] public string Region { get; set; }
        [JsonProperty("city")] public string City { get; set; }
        [JsonProperty("street")] public string Street { get; set; }
        [JsonProperty("housenum")] public string Housenum { get; set; }
    }

    /// <summary>
    /// Looks a FIAS house code up in the address service named by the appSettings key
    /// "Fias24Uri" (the code is appended to it). Without that setting nothing is looked up.
    /// </summary>
    public static class Fias24Helper
    {
        public static string ServiceUri { get; set; } = ConfigurationManager.AppSettings["Fias24Uri"];

        public static Fias24Address GetAdressByFias(GisService service, string fias)
        {
            if (string.IsNullOrEmpty(ServiceUri) || string.IsNullOrEmpty(fias)) return null;
            string answer = service.HttpHelper.DoGet(ServiceUri + fias);
            return string.IsNullOrWhiteSpace(answer) ? null : JsonConvert.DeserializeObject<Fias24Address>(answer);
        }
    }
}
