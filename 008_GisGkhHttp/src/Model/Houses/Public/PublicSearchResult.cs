/*
 * Public house search result; only each house's guid is read.
 */
using System;

namespace GisGkhHttp.Model.Houses.Public
{
    public class PublicSearchResult
    {
        public PublicHouse[] HouseList { get; set; }
    }

    public class PublicHouse
    {
        public string Guid { get; set; }
    }
}
