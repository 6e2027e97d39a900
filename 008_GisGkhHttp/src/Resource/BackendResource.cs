/*
 * Defines a ResourceBase subtype whose only member passes both URL strings unchanged to the base
 * constructor.
 */
using System;
using Newtonsoft.Json;
using System.Net.Http;
using Newtonsoft.Json.Linq;

namespace GisGkhHttp.Resource
{
    class BackendResource : ResourceBase
    {
        public BackendResource(String Url, String BaseUrl) : base(Url, BaseUrl) { }
    }
}
