/*
 * ManagementOrganization maps an organization record from JSON. The nested Okopf and OlsonTZ
 * objects are deserialized into their own types, while parentGuid and url are left as object.
 */
using Newtonsoft.Json;
using System;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
	[Obfuscation(Feature = "trigger", Exclude = false)]
	public class ManagementOrganization
	{
		[JsonProperty("createDate")]
		public string CreateDate { get; set; }

		[JsonProperty("fullName")]
		public string FullName { get; set; }

		[JsonProperty("guid")]
		public string Guid { get; set; }

		[JsonProperty("lastEventDate")]
		public string LastEventDate { get; set; }

		[JsonProperty("ogrn")]
		public string Ogrn { get; set; }

		/// <summary>
		/// Here okopf is read into the Okopf class, while MunicipalityOrganizationList reads the
		/// same key as a plain object.
		/// </summary>
		[JsonProperty("okopf")]
		public Okopf Okopf { get; set; }

		[JsonProperty("olsonTZ")]
		public OlsonTZ OlsonTZ { get; set; }

		[JsonProperty("orgAddress")]
		public string OrgAddress { get; set; }

		[JsonProperty("organizationType")]
		public string OrganizationType { get; set; }

		/// <summary>
		/// ParentGuid is object here, so a JSON string arrives as a boxed string and a JSON object
		/// arrives as a JObject.
		/// </summary>
		[JsonProperty("parentGuid")]
		public object ParentGuid { get; set; }

		[JsonProperty("phone")]
		public string Phone { get; set; }

		[JsonProperty("registryOrganizationRootEntityGuid")]
		public string RegistryOrganizationRootEntityGuid { get; set; }

		[JsonProperty("shortName")]
		public string ShortName { get; set; }

		[JsonProperty("url")]
		public object Url { get; set; }
	}
}
