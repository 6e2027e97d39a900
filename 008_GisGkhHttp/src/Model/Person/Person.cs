/*
 * Json.NET shapes for person lookups: Person wraps one RegistryPerson, and PersonResult reads an
 * "items" array of them.
 */
using Newtonsoft.Json;

namespace GisGkhHttp.Model.Person
{
    public class Person
    {
        [JsonProperty("registryPerson")]
        public RegistryPerson RegistryPerson { get; set; }
    }

    public class PersonResult
    {
        [JsonProperty("items")]
        public RegistryPerson[] RegistryPersons { get; set; }
    }
}
