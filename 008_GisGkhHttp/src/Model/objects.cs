/*
 * Defines the JSON shapes for a sort request and for two house-related reference records. It also
 * provides a generic helper that maps enum values to and from their Description attributes, and a
 * table of message templates keyed by exception names. Newtonsoft.Json attributes map each
 * property to a camelCase JSON key, and the two record classes leave out null members when
 * serialized. EnumUtils works only through reflection over the type's fields and keeps no state.
 * The template table is a static field filled once, when the class is first used.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace GisGkhHttp.Model
{
	[Obfuscation(Exclude = false, Feature = "trigger")]
	public class SortCriteria
	{
		/// <summary>
		/// No NullValueHandling is set here, so a null SortedBy is written as JSON null, unlike the
		/// null members of the record classes below.
		/// </summary>
		[JsonProperty("asceding")]
		public Boolean Asceding { get; set; }
		[JsonProperty("sortedBy")]
		public String SortedBy { get; set; }
	}
	[Obfuscation(Exclude = false, Feature = "trigger")]
	public class HouseType
	{
		/// <summary>
		/// The flag is nullable, so a missing "actual" key reads back as null and is left out on
		/// output instead of being written as false; dates stay plain strings and are never parsed
		/// here.
		/// </summary>
		[JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
		public Boolean? Actual { get; set; }
		[JsonProperty("classType", NullValueHandling = NullValueHandling.Ignore)]
		public String ClassType { get; set; }
		[JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
		public String Code { get; set; }
		[JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
		public String CreateDate { get; set; }
		[JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
		public String Guid { get; set; }
		[JsonProperty("houseTypeName", NullValueHandling = NullValueHandling.Ignore)]
		public String HouseTypeName { get; set; }
		[JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
		public String LastUpdateDate { get; set; }
		[JsonProperty("rootEntityGuid", NullValueHandling = NullValueHandling.Ignore)]
		public String RootEntityGuid { get; set; }

	}
	[Obfuscation(Exclude = false, Feature = "trigger")]
	public class HouseManagementType
	{
		[JsonProperty("actual", NullValueHandling = NullValueHandling.Ignore)]
		public Boolean? Actual { get; set; }
		[JsonProperty("classType", NullValueHandling = NullValueHandling.Ignore)]
		public String ClassType { get; set; }
		[JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
		public String Code { get; set; }
		[JsonProperty("createDate", NullValueHandling = NullValueHandling.Ignore)]
		public String CreateDate { get; set; }
		[JsonProperty("guid", NullValueHandling = NullValueHandling.Ignore)]
		public String Guid { get; set; }
		[JsonProperty("houseManagementTypeName", NullValueHandling = NullValueHandling.Ignore)]
		public String HouseManagementTypeName { get; set; }
		[JsonProperty("lastUpdateDate", NullValueHandling = NullValueHandling.Ignore)]
		public String LastUpdateDate { get; set; }
		[JsonProperty("rootEntityGuid", NullValueHandling = NullValueHandling.Ignore)]
		public String RootEntityGuid { get; set; }
	}
	public static class EnumUtils<T>
	{
		public static String GetDescription(T enumValue, string defDesc)
		{
			// The lookup uses the value's ToString name, so an undefined number such as a cast 42,
			// or a combined flags value, names no field, and defDesc is returned.
			FieldInfo field = enumValue.GetType().GetField(enumValue.ToString());
			if (null != field)
			{
				// When several Description attributes are present, only the first one is used.
				var attribute = field.GetCustomAttributes(typeof(DescriptionAttribute), true);
				if (attribute != null && attribute.Length >= 1)
					return ((DescriptionAttribute)attribute[0]).Description;
			}
			return defDesc;
		}
		public static String GetDescription(T enumValue)
		{
			// Callers of this overload get an empty string when no description exists.
			return EnumUtils<T>.GetDescription(enumValue, string.Empty);
		}

		/// <summary>
		///     Convert string description to enum value
		/// </summary>
		/// <param name="description">enum description</param>
		/// <returns>enum value</returns>
		public static T FromDescription(string description)
		{
			// Fields without a Description attribute, such as an enum's underlying value field,
			// fail the test below, so GetValue(null) is reached only for a matched field.
			foreach (FieldInfo field in typeof(T).GetFields())
			{
				var attribute = field.GetCustomAttributes(typeof(DescriptionAttribute), true);
				// The comparison is an exact, case-sensitive string match, and if two members
				// share a description the first field found wins.
				if (attribute != null && attribute.Length != 0 && attribute.Cast<DescriptionAttribute>().
					Any(desc => desc.Description.Equals(description)))
					return (T)field.GetValue(null);
			}
			// When nothing matches, the result is default(T), which for an enum is the zero value
			// and cannot be told apart from a real member whose value is 0.
			return default(T);
		}
	}
	internal static class FacadeExceptions
	{
		/// <summary>
		/// Keys are exception type names and values are message texts with {{...}} placeholders,
		/// including a conditional expression and a list join; the placeholders are left unfilled
		/// here.
		/// </summary>
		public static readonly System.Collections.Generic.Dictionary<string, string> device = new System.Collections.Generic.Dictionary<string, string>
		{
			{ "DeviceNotUniqueException", "Прибор учета №{{deviceNumber}} уже существует." },
			{ "HouseNotFoundException", "Отсутствует дом по адресу: {{address}}." },
			{ "ApartmentNotFoundException", "В доме, расположенном по адресу: {{houseAddress ? houseAddress : address}}, не присутствует помещение №{{apartmentNumber}}." },
			{ "DeviceMeteringAlreadyExistException", "По прибору учета №{{deviceNumber}} внесены показания, изменение основных сведений о приборе учета невозможно." },
			{ "DeviceOperationDateLaterThanCurrentException", "Дата ввода в эксплуатацию не должна быть позже текущей даты." },
			{ "DeviceTypeMunicipalResourceConformityException", "Указание комнатного прибора учета допускается только для определения объемов (количества) потребления электрической энергии." },
			{ "DeviceIsArchivedException", "Изменение прибора учета №{{deviceNumber}} невозможно, прибор учета архивирован." },
			{ "DevicePlannedCalibrationDateHasComeException", "Изменение прибора учета №{{deviceNumber}} невозможно, наступила плановая дата поверки." },
			{ "AccountNotLinkedWithApartmentException", "Создание связи со следующими лицевыми счетами невозможно: «№{{numbers.join(\"», «№\")}}».\nПрибор учета допустимо привязать только к своему активному лицевому счету, связанному с указанным помещением, комнатой или жилым домом." },
			{ "DeviceOperationDateEarlierThanInstallationDateException", "Дата ввода в эксплуатацию не должна быть раньше даты установки." },
			{ "NsiValueValidationException", "Присутствуют неактуальные справочные данные." },
			{ "HouseTypeException", "Указание коллективного (общедомового) прибора учета допускается только для многоквартирных домов." },
			{ "DeviceAccountTypesException", "Прибор учета единовременно может быть связан или с лицевыми счетами на оплату ЖКХ или с лицевыми счета на оплату прямых поставок коммунальных ресурсов." }
		};
	}

}
