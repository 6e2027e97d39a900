/*
 * Maps one generic dictionary node into a typed main municipal service record. The parameterless
 * constructor serves JSON deserialization. The node constructor reads the node's untyped field
 * slots as strings and resolves the service, resource and unit references against the lists passed
 * in, using Matches. A null list only leaves its own property empty or null.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using NsiResult = GisGkhHttp.Model.Nsi.Result;

namespace GisGkhHttp.Model.Nsi
{
    /// <summary>
    /// A main municipal service of the organization's dictionary. The dictionary node keeps the
    /// code in FieldValue1, the name in FieldValue2, the service kind in FieldValue3, the
    /// resources in FieldValue4, the unit (OKEI) in FieldValue5 and the sort order in FieldValue6;
    /// references are resolved against the lists given to the constructor by code, guid or name.
    /// </summary>
    public class MunicipalServiceData
    {
        [JsonProperty("guid")] public string Guid { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("createDate")] public string CreateDate { get; set; }
        [JsonProperty("status")] [JsonConverter(typeof(StringEnumConverter))] public NsiStatus Status { get; set; }
        [JsonProperty("mainMunicipalServiceName")] public string MainMunicipalServiceName { get; set; }
        [JsonProperty("municipalService")] public NsiResult.MunicipalService MunicipalService { get; set; }
        [JsonProperty("municipalResources")] public NsiResult.MunicipalResource[] MunicipalResource { get; set; }
        [JsonProperty("okei")] public Okei Okei { get; set; }
        [JsonProperty("sortOrder")] public string SortOrder { get; set; }
        [JsonProperty("serviceProvidedOnHouseNeeds")] public bool? ServiceProvidedOnHouseNeeds { get; set; }
        [JsonProperty("independentMunicipalServiceProduction")] public bool? IndependentMunicipalServiceProduction { get; set; }

        public MunicipalServiceData()
        {
        }

        public MunicipalServiceData(NsiDefaultType node, NsiDefaultType[] okeiList, NsiResult.MunicipalService[] services, NsiResult.MunicipalResource[] resources)
        {
            Guid = node.Guid;
            Code = Convert.ToString(node.FieldValue1) ?? node.Code;
            CreateDate = node.CreateDate;
            Status = node.Status;
            MainMunicipalServiceName = Convert.ToString(node.FieldValue2);
            string service = Convert.ToString(node.FieldValue3);
            // The first service whose code, guid or name equals the node's reference is used; with
            // no match, or a null list, MunicipalService stays null.
            MunicipalService = services?.FirstOrDefault(s => Matches(service, s.Code, s.Guid, s.Name));
            // Example: "1, 2;;3" splits on commas and semicolons into "1", " 2" and "3" once the
            // empty piece is dropped, and trimming then gives "1", "2", "3".
            var resourceRefs = (Convert.ToString(node.FieldValue4) ?? string.Empty).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(r => r.Trim()).ToArray();
            // Resources keep the order of the resources list and appear once however often they
            // are referenced; a null list gives an empty array.
            MunicipalResource = resources?.Where(r => resourceRefs.Any(x => Matches(x, r.Code, r.Guid, r.MunicipalResourceName))).ToArray() ?? new NsiResult.MunicipalResource[0];
            string okei = Convert.ToString(node.FieldValue5);
            var okeiNode = okeiList?.FirstOrDefault(o => Matches(okei, o.Code, o.Guid, Convert.ToString(o.FieldValue2)));
            Okei = okeiNode == null ? null : new Okei { Guid = okeiNode.Guid, Code = okeiNode.Code, Name = Convert.ToString(okeiNode.FieldValue2) };
            SortOrder = Convert.ToString(node.FieldValue6);
            // Convert.ToString yields an empty string for a missing slot, and that empty value is
            // stored as null instead.
            if (string.IsNullOrEmpty(SortOrder)) SortOrder = null;
        }

        /// <summary>
        /// Compares against each candidate with case-insensitive ordinal equality, so "ABC" matches
        /// "abc"; a null or empty reference never matches anything, not even a null or empty
        /// candidate.
        /// </summary>
        private static bool Matches(string reference, params string[] values)
        {
            return !string.IsNullOrEmpty(reference) && values.Any(v => string.Equals(v, reference, StringComparison.OrdinalIgnoreCase));
        }
    }
}
