/*
 * MunicipalityOrganizationList maps one organization record from JSON with the same keys as
 * ManagementOrganization except ogrn. In this class, createDate, lastEventDate, okopf and olsonTZ
 * are untyped object, while url is a string.
 */
using Newtonsoft.Json;
using System;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
	[Obfuscation(Feature = "trigger", Exclude = false)]
	public class MunicipalityOrganizationList
	{
		[JsonProperty("createDate")]
		public object CreateDate { get; set; }

		[JsonProperty("fullName")]
		public string FullName { get; set; }

		[JsonProperty("guid")]
		public string Guid { get; set; }

		[JsonProperty("lastEventDate")]
		public object LastEventDate { get; set; }

		/// <summary>
		/// Okopf is left as object, so a JSON object under okopf arrives as a JObject rather than
		/// an Okopf instance; call ToObject&lt;Okopf&gt;() on it if typed access is needed.
		/// </summary>
		[JsonProperty("okopf")]
		public object Okopf { get; set; }

		[JsonProperty("olsonTZ")]
		public object OlsonTZ { get; set; }

		[JsonProperty("orgAddress")]
		public string OrgAddress { get; set; }

		[JsonProperty("organizationType")]
		public string OrganizationType { get; set; }

		[JsonProperty("parentGuid")]
		public object ParentGuid { get; set; }

		[JsonProperty("phone")]
		public string Phone { get; set; }

		[JsonProperty("registryOrganizationRootEntityGuid")]
		public string RegistryOrganizationRootEntityGuid { get; set; }

		[JsonProperty("shortName")]
		public string ShortName { get; set; }

		[JsonProperty("url")]
		public string Url { get; set; }
	}
}
