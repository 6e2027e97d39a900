using System;
using GisGkhHttp.CustomJson;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Payment.PaymentAcquiring
{
	/// <summary>
	/// Уведомления о зачислениях
	/// </summary>
	public class SearchAquiringNotification
	{
		/// <summary>
		/// Тип даты на ограничение списка
		/// </summary>	
		[JsonProperty("notificationOfOrderExecutionDateMatch")]
		[JsonConverter(typeof(StringEnumConverter))]
		public NotificationOfOrderExecutionDateMatchEnum NotificationOfOrderExecutionDateMatch { get; set; }

		/// <summary>
		/// Начало периода поиска
		/// </summary>
		[JsonProperty("dateMin")]
		[JsonConverter(typeof(DateConverter))]
		public DateTime? DateMin { get; set; }

		/// <summary>
		/// Конец периода поиска
		/// </summary>
		[JsonProperty("dateMax")]
		[JsonConverter(typeof(DateConverter))]
		public DateTime? DateMax { get; set; }

		/// <summary>
		/// Оплачены со стороны плательщика
		/// </summary>
		[JsonProperty("payedByGH")]
		public bool? PayedByGH { get; set; }

		/// <summary>
		/// Оплачены со стороны Контрагента
		/// </summary>
		[JsonProperty("payedByE")]
		public bool? PayedByE { get; set; }

		/// <summary>
		/// Оплачены с файла ДО.
		/// </summary>
		[JsonProperty("payedByDO")]
		public bool? PayedByDO { get; set; }

		/// <summary>
		/// Статус уведомлений о начислениях
		/// </summary>
		[JsonProperty("notificationOfOrderExecutionStatuses", ItemConverterType = typeof(StringEnumConverter))]
		public enumNotificationOfOrderExecutionStatuses[] NotificationOfOrderExecutionStatuses { get; set; }

		/// <summary>
		/// Тип поиска организации
		/// </summary>
		[JsonProperty("organizationSearchType")]
		public string OrganizationSearchType { get; set; }

		/// <summary>
		/// Создает заполненый объект поиска, содержащий параметры по умолчанию
		/// </summary>
		/// <returns>Объект поиска, заполненный значениями по умолчанию</returns>
		public static SearchAquiringNotification GetDefault()
		{
			// Default search: payment-date matching over roughly the last two months, all three
			// payment sources, and only the four statuses listed below.
			var searchAquiringNotification = new SearchAquiringNotification();

			searchAquiringNotification.NotificationOfOrderExecutionDateMatch = NotificationOfOrderExecutionDateMatchEnum.PAYMENT;
			// The window is measured back from local time. DateMin and DateMax read the clock
			// separately, so they can differ from an exact two-month span by a few ticks. Example:
			// a call at noon on 31 May gives DateMin of noon on 31 March.
			searchAquiringNotification.DateMin = DateTime.Now.AddMonths(-2);
			searchAquiringNotification.DateMax = DateTime.Now;
			// All three payment-source flags are set to true, so no source is filtered out by
			// default.
			searchAquiringNotification.PayedByGH = true;
			searchAquiringNotification.PayedByE = true;
			searchAquiringNotification.PayedByDO = true;

			// Only notifications in these four statuses are requested. Notifications in any other
			// status are not returned by the default search.
			searchAquiringNotification.NotificationOfOrderExecutionStatuses = new[]
			{
				enumNotificationOfOrderExecutionStatuses.NEW,
				enumNotificationOfOrderExecutionStatuses.PARTIALLY_ACKNOWLEDGED,
				enumNotificationOfOrderExecutionStatuses.NO_POSSIBILITY_TO_ACKNOWLEDGE,
				enumNotificationOfOrderExecutionStatuses.PREACKNOWLEDGED
			};

			// This literal is sent as is in organizationSearchType and has to match a value the
			// service accepts.
			searchAquiringNotification.OrganizationSearchType = "CURRENT";

			return searchAquiringNotification;
		}
	}
}
