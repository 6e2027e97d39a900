using Newtonsoft.Json;
using FenveVik.Helpers;

namespace GisGkhHttp.Model.Houses.Lift
{
    /// <summary>
    /// Результат GetLiftList - поиска подъемов, загрузочных устройств мусоропровода (мусоропроводов), мусороудаления, мусоросборников
    /// </summary>
    public class LiftSearchResult
    {
        public LiftInfo[] LiftList { get; set; }
    }
}
