/*
 * JSON body for annulling an object: a reference to the object plus a cancellation reason code,
 * under the names given by JsonProperty.
 */
using Newtonsoft.Json;
using System;
using System.Reflection;

namespace GisGkhHttp.Model.HouseManagment
{
    //Запрос на удаление (аннулирование) РАО в системе ЖКХ
    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class CanceRaoObject
    {
        [JsonProperty("raoObjectRef")]
        public RaoObjectRef RaoObjectRef { get; set; }

        [JsonProperty("cancellationReasonCode")]
        public string CancellationReasonCode { get; set; }
    }

    [Obfuscation(Feature = "trigger", Exclude = false)]
    public class RaoObjectRef
    {
        [JsonProperty("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// Typed as object, so any JSON value, including null, is accepted and serialized as
        /// whatever it holds.
        /// </summary>
        [JsonProperty("rootGuid")]
        public object RootGuid { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }
    }

}
