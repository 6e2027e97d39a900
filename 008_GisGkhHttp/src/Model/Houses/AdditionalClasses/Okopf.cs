/*
 * Okopf holds the nested okopf object of a ManagementOrganization, with code and guid as strings
 * and createDate and lastEventDate left as untyped object.
 */
using Newtonsoft.Json;
using System;
using System.Reflection;

namespace GisGkhHttp.Model.Houses.AdditionalClasses
{
	[Obfuscation(Feature = "trigger", Exclude = false)]
	public class Okopf
	{
		[JsonProperty("code")]
		public string Code { get; set; }

		[JsonProperty("createDate")]
		public object CreateDate { get; set; }

		[JsonProperty("guid")]
		public string Guid { get; set; }

		[JsonProperty("lastEventDate")]
		public object LastEventDate { get; set; }
	}
}
