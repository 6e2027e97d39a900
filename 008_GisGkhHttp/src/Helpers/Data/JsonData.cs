/*
 * Request bodies: the base class holds fixed text sent as JSON, and the subclasses override
 * TextData to build the text when it is read, either by serializing an object or dictionary with
 * Json.NET or by URL-encoding string pairs as form fields with their own content type. ToString
 * returns TextData, so each read serializes again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Newtonsoft.Json;

namespace GisGkhHttp.Helpers.Data
{
    /// <summary>
    /// Body of a request: its text and the content type it is sent with.
    /// </summary>
    public class JsonData
    {
        private readonly string textData;

        public JsonData(string textData)
        {
            this.textData = textData;
        }

        /// <summary>
        /// Leaves textData null, so a subclass built this way must override TextData.
        /// </summary>
        protected JsonData()
        {
        }

        public virtual string TextData => textData;

        public virtual string ContentType => "application/json;charset=UTF-8";

        public override string ToString()
        {
            return TextData;
        }
    }

    /// <summary>
    /// An object serialized when the request is sent.
    /// </summary>
    public class ObjectJsonData : JsonData
    {
        public ObjectJsonData(object data)
        {
            Data = data;
        }

        public object Data { get; }

        /// <summary>
        /// Serialized on each read, so later changes to Data's contents show up in the body.
        /// </summary>
        public override string TextData => JsonConvert.SerializeObject(Data);
    }

    public class DictionaryJsonData : JsonData
    {
        public Dictionary<string, object> Data { get; } = new Dictionary<string, object>();

        public override string TextData => JsonConvert.SerializeObject(Data);
    }

    /// <summary>
    /// Form fields sent as application/x-www-form-urlencoded.
    /// </summary>
    public class DictionaryEncodedData : JsonData
    {
        public DictionaryEncodedData(Dictionary<string, string> data)
        {
            Data = data;
        }

        public Dictionary<string, string> Data { get; }

        /// <summary>
        /// A null value is sent as empty, and UrlEncode turns spaces into '+', so the key "a b"
        /// with a null value gives "a+b=".
        /// </summary>
        public override string TextData => string.Join("&", Data.Select(p => WebUtility.UrlEncode(p.Key) + "=" + WebUtility.UrlEncode(p.Value ?? string.Empty)));

        public override string ContentType => "application/x-www-form-urlencoded";
    }
}
