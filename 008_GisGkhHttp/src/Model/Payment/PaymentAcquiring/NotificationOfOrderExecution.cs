using System;
using System.Collections.Generic;
using System.Linq;
using GisGkhHttp.CustomJson;
using GisGkhHttp.Model.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GisGkhHttp.Model.Payment.PaymentAcquiring
{
    /// <summary>
    /// Уведомление о начислениях к оплате
    /// </summary>
    public class NotificationOfOrderExecution
    {
        /// <summary>
        /// Уникальный идентификатор экземпляра объекта в системе ГИС ЖКХ
        /// </summary>	
        [JsonProperty("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// Уникальный идентификатор корневого объекта этого экземпляра в системе ГИС ЖКХ
        /// </summary>	
        [JsonProperty("rootGuid")]
        public string RootGuid { get; set; }

        /// <summary>
        /// Время последнего обновления объекта в формате unix time
        /// </summary>	
        [JsonProperty("lastUpdateUnixTime")]
        public long? LastUpdateUnixTime { get; set; }

        /// <summary>
        /// Дата последнего обновления объекта
        /// </summary>	
        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        /// <summary>
        /// Дата создания объекта
        /// </summary>	
        [JsonProperty("createDate")]
        public string CreateDate { get; set; }

        /// <summary>
        /// Guid Плательщик, указывается, если его можно определить
        /// </summary>	
        [JsonProperty("payerGuid")]
        public string PayerGuid { get; set; }

        /// <summary>
        /// Плательщик, указывается, если его можно определить
        /// </summary>	
        [JsonProperty("payerName")]
        public string PayerName { get; set; }

        /// <summary>
        /// Фамилия плательщика, указывается, если его guid не был определён
        /// </summary>	
        [JsonProperty("executorLastName")]
        public string ExecutorLastName { get; set; }

        /// <summary>
        /// Имя плательщика, указывается, если его guid не был определён
        /// </summary>	
        [JsonProperty("executorFirstName")]
        public string ExecutorFirstName { get; set; }

        /// <summary>
        /// Отчество плательщика, указывается, если его guid не был определён
        /// </summary>	
        [JsonProperty("executorMiddleName")]
        public string ExecutorMiddleName { get; set; }

        /// <summary>
        /// Инн плательщика, указывается, если его guid не был определён
        /// </summary>	
        [JsonProperty("executorInn")]
        public string ExecutorInn { get; set; }

        /// <summary>
        /// КПП плательщика, указывается, если его guid не был определён
        /// </summary>	
        [JsonProperty("executorKpp")]
        public string ExecutorKpp { get; set; }

        /// <summary>
        /// Название организации плательщика, указывается, если его guid не был определён
        /// </summary>	
        [JsonProperty("executorName")]
        public string ExecutorName { get; set; }

        /// <summary>
        /// ИНН организации-получателя
        /// </summary>	
        [JsonProperty("recipientInn")]
        public string RecipientInn { get; set; }

        /// <summary>
        /// КПП организации-получателя
        /// </summary>	
        [JsonProperty("recipientKpp")]
        public string RecipientKpp { get; set; }

        /// <summary>
        /// Наименование организации-получателя
        /// </summary>	
        [JsonProperty("recipientName")]
        public string RecipientName { get; set; }

        /// <summary>
        /// Наименование банка
        /// </summary>	
        [JsonProperty("recipientBankName")]
        public string RecipientBankName { get; set; }

        /// <summary>
        /// БИК банка
        /// </summary>	
        [JsonProperty("recipientBankBik")]
        public string RecipientBankBik { get; set; }

        /// <summary>
        /// Номер корреспондентского счета банка
        /// </summary>	
        [JsonProperty("recipientBankCorrespondentAccountNumber")]
        public string RecipientBankCorrespondentAccountNumber { get; set; }

        /// <summary>
        /// Номер расчетного счета, на который поступит оплата
        /// </summary>	
        [JsonProperty("recipientOperatingAccountNumber")]
        public string RecipientOperatingAccountNumber { get; set; }

        /// <summary>
        /// Guid организации, получившей платеж
        /// </summary>	
        [JsonProperty("recipientOrganizationGuid")]
        public string RecipientOrganizationGuid { get; set; }

        /// <summary>
        /// УИН уведомления
        /// </summary>	
        [JsonProperty("notificationOfOrderUniqueId")]
        public string NotificationOfOrderUniqueId { get; set; }

        /// <summary>
        /// Guid организации, проводящей получение и обработку оплаты
        /// </summary>	
        [JsonProperty("paymentOrganizationGuid")]
        public string PaymentOrganizationGuid { get; set; }

        /// <summary>
        /// Полное наименование организации-получателя оплаты, которая проводит получение и обработку оплаты
        /// </summary>	
        [JsonProperty("organizationReceivedPaymentFullName", NullValueHandling = NullValueHandling.Include)]
        public string OrganizationReceivedPaymentFullName { get; set; }

        /// <summary>
        /// Указывается только в случае представляемого уведомления по платежным документам, загружаемым через ГИС ЖКХ в формате ПД4
        /// Идентификатор платёжного документа
        /// </summary>	
        [JsonProperty("paymentDocumentId")]
        public string PaymentDocumentId { get; set; }

        /// <summary>
        /// Указывается только в случае представляемого уведомления по платежным документам, загружаемым через ГИС ЖКХ в формате ПД4
        /// Идентификатор лицевого счёта
        /// </summary>	
        [JsonProperty("accountServicesId")]
        public string AccountServicesId { get; set; }

        /// <summary>
        /// Указывается только в случае представляемого уведомления по платежным документам, загружаемым через ГИС ЖКХ в формате ПД4
        /// Номер лицевого счета в системе ГИС ЖКХ
        /// </summary>	
        [JsonProperty("accountNumberGisHcs")]
        public string AccountNumberGisHcs { get; set; }

        /// <summary>
        /// Указывается только в случае представляемого уведомления по платежным документам, загружаемым через ГИС ЖКХ в формате ПД4
        /// Номер платёжного документа
        /// </summary>	
        [JsonProperty("paymentDocumentNumber")]
        public string PaymentDocumentNumber { get; set; }

        /// <summary>
        /// Номер лицевого счета
        /// </summary>
        [JsonProperty("accountNumber")]
        public string AccountNumber { get; set; }

        /// <summary>
        /// Guid лицевого счета
        /// </summary>
        [JsonProperty("accountGuid")]
        public string AccountGuid { get; set; }

        /// <summary>
        /// Идентификатор заказа 
        /// </summary>	
        [JsonProperty("orderGuid")]
        public string OrderGuid { get; set; }

        /// <summary>
        /// Глобальный идентификатор заказа 
        /// </summary>	
        [JsonProperty("orderGroupId")]
        public string OrderGroupId { get; set; }

        /// <summary>
        /// Номер заказа по системе поставщика
        /// </summary>	
        [JsonProperty("orderNumber")]
        public string OrderNumber { get; set; }

        /// <summary>
        /// Номер Уведомления по системе поставщика
        /// </summary>	
        [JsonProperty("notificationOfOrderNumber")]
        public string NotificationOfOrderNumber { get; set; }

        /// <summary>
        /// Дата оплаты
        /// </summary>	
        [JsonProperty("paymentDate")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime? PaymentDate { get; set; }

        /// <summary>
        /// Дата начислений к оплате в формате даты и времени
        /// </summary>	
        [JsonProperty("paymentOrderDate", NullValueHandling = NullValueHandling.Include)]
        [JsonConverter(typeof(DateConverter))]
        public DateTime? PaymentOrderDate { get; set; }

        /// <summary>
        /// Общая сумма начислений к оплате
        /// </summary>	
        [JsonProperty("sum")]
        public double? Sum { get; set; }

        /// <summary>
        /// Указывается только в случае представляемого уведомления по платежным документам, загружаемым через ГИС ЖКХ в формате ПД4
        /// Отчетный год
        /// </summary>	
        [JsonProperty("paymentPeriodYear")]
        public int? PaymentPeriodYear { get; set; }

        /// <summary>
        /// Указывается только в случае представляемого уведомления по платежным документам, загружаемым через ГИС ЖКХ в формате ПД4
        /// Отчетный месяц
        /// </summary>	
        [JsonProperty("paymentPeriodMonth")]
        public int? PaymentPeriodMonth { get; set; }

        /// <summary>
        /// Указывается только в случае представляемого уведомления по платежным документам, загружаемым через ГИС ЖКХ в формате ПД4
        /// Guid адреса жилого помещения
        /// </summary>	
        [JsonProperty("fiasHouseGuid")]
        public string FiasHouseGuid { get; set; }

        /// <summary>
        /// Указывается только в случае представляемого уведомления по платежным документам, загружаемым через ГИС ЖКХ в формате ПД4
        /// Номер квартиры
        /// </summary>	
        [JsonProperty("flatNumber")]
        public string FlatNumber { get; set; }

        /// <summary>
        /// Указывается только в случае представляемого уведомления по платежным документам, загружаемым через ГИС ЖКХ в формате ПД4
        /// Номер нежилого помещения
        /// </summary>	
        [JsonProperty("nonLivingNumber")]
        public object NonLivingNumber { get; set; }

        /// <summary>
        /// Указывается только в случае представляемого уведомления по платежным документам, загружаемым через ГИС ЖКХ в формате ПД4
        /// Номер комнаты
        /// </summary>	
        [JsonProperty("roomNumber")]
        public string RoomNumber { get; set; }

        /// <summary>
        /// Указывается только в случае представляемого уведомления по платежным документам, загружаемым через ГИС ЖКХ в формате ПД4
        /// Форматированный адрес жилого помещения
        /// </summary>	
        [JsonProperty("formattedAddress")]
        public string FormattedAddress { get; set; }

        /// <summary>
        /// Фамилия потребителя
        /// </summary>	
        [JsonProperty("customerLastName")]
        public string CustomerLastName { get; set; }

        /// <summary>
        /// Имя потребителя
        /// </summary>	
        [JsonProperty("customerFirstName")]
        public string CustomerFirstName { get; set; }

        /// <summary>
        /// Отчество потребителя
        /// </summary>	
        [JsonProperty("customerMiddleName")]
        public string CustomerMiddleName { get; set; }

        /// <summary>
        /// ИНН потребителя
        /// </summary>	
        [JsonProperty("customerInn")]
        public string CustomerInn { get; set; }

        /// <summary>
        /// Общая сумма зачислений
        /// </summary>	
        [JsonProperty("ackSum")]
        public double? AckSum { get; set; }

        /// <summary>
        /// Назначение платежа
        /// </summary>
        [JsonProperty("paymentPurpose")]
        public string PaymentPurpose { get; set; }

        /// <summary>
        /// Расшифровка платежа, указывается при необходимости
        /// </summary>
        [JsonProperty("comment")]
        public string Comment { get; set; }

        /// <summary>	
        /// Статус уведомления	
        /// </summary>
        [JsonProperty("status")]
        [JsonConverter(typeof(StringEnumConverter))]
        public enumNotificationOfOrderExecutionStatuses Status { get; set; }

        /// <summary>
        /// Фактическая дата создания уведомления
        /// </summary>
        [JsonProperty("creationDate")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime? CreationDate { get; set; }

        /// <summary>
        /// Указывает кем создано уведомление
        /// </summary>
        [JsonProperty("createdByServiceProvider")]
        public object CreatedByServiceProvider { get; set; }

        /// <summary>
        /// Доля оператора эквайринга
        /// </summary>
        [JsonProperty("acquiringFeeSum")]
        public double? AcquiringFeeSum { get; set; }

        /// <summary>
        /// Перечисленная сумма
        /// </summary>
        [JsonProperty("acquiringTransferredSum")]
        public double? AcquiringTransferredSum { get; set; }

        /// <summary>
        /// Статус заказа
        /// </summary>
        [JsonProperty("orderStatus")]
        public string OrderStatus { get; set; }

        /// <summary>
        /// Идентификатор события по которому актуализированы данные в ГИС ЖКХ
        /// </summary>
        [JsonProperty("lastEventGuid")]
        public string LastEventGuid { get; set; }

        /// <summary>
        /// Последнее событие по объекту в ГИС ЖКХ
        /// </summary>
        [JsonProperty("lastEvent")]
        public LastEvent LastEvent { get; set; }

        /// <summary>
        /// Guid организации, сформировавшей начисления по платежному документу
        /// </summary>
        [JsonProperty("registeredOrganizationGuid")]
        public string RegisteredOrganizationGuid { get; set; }
    }

    /// <summary>
    /// Сведения об отражении в ГИС ЖКХ информации по начислениям к оплате
    /// </summary>
    public class PaymentDocumentReceiptService
    {
        /// <summary>
        /// Уникальный идентификатор экземпляра объекта в системе ГИС ЖКХ
        /// </summary>
        [JsonProperty("guid")]
        public string Guid { get; set; }

        /// <summary>
        /// Уникальный идентификатор корневого объекта этого экземпляра в системе ГИС ЖКХ
        /// </summary>	
        [JsonProperty("rootGuid")]
        public string RootGuid { get; set; }

        /// <summary>
        /// Время последнего обновления объекта в формате unix time
        /// </summary>	
        [JsonProperty("lastUpdateUnixTime")]
        public long? LastUpdateUnixTime { get; set; }

        /// <summary>
        /// Дата последнего обновления объекта	
        /// </summary>	
        [JsonProperty("lastUpdateDate")]
        public string LastUpdateDate { get; set; }

        /// <summary>
        /// Дата создания объекта	
        /// </summary>	
        [JsonProperty("createDate")]
        [JsonConverter(typeof(DateConverter))]
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// Guid записи отражения в обязательства по отчислению услуг
        /// </summary>	
        [JsonProperty("paymentServiceChargeGuid")]
        public string PaymentServiceChargeGuid { get; set; }

        /// <summary>
        /// Идентификатор квитанции
        /// </summary>	
        [JsonProperty("paymentDocumentReceiptGuid")]
        public string PaymentDocumentReceiptGuid { get; set; }

        /// <summary>
        /// Guid идентификатор Уведомления об оплате
        /// </summary>	
        [JsonProperty("notificationOfOrderGuid")]
        public string NotificationOfOrderGuid { get; set; }

        /// <summary>
        /// Сумма начисления к оплате за услугу
        /// </summary>	
        [JsonProperty("sum")]
        public double? Sum { get; set; }

        /// <summary>
        /// Зачисленная сумма	
        /// </summary>	
        [JsonProperty("paidSum")]
        public double? PaidSum { get; set; }

        /// <summary>
        /// Код услуги
        /// </summary>	
        [JsonProperty("serviceCode")]
        public string ServiceCode { get; set; }

        /// <summary>
        /// Guid услуги в ГИС ЖКХ
        /// </summary>	
        [JsonProperty("serviceGuid")]
        public string ServiceGuid { get; set; }

        /// <summary>
        /// Тип услуги
        /// </summary>	
        [JsonProperty("serviceType")]
        public string ServiceType { get; set; }

        /// <summary>
        /// Отчетный год
        /// </summary>	
        [JsonProperty("periodYear")]
        public int? PeriodYear { get; set; }

        /// <summary>
        /// Отчетный месяц
        /// </summary>
        [JsonProperty("periodMonth")]
        public int? PeriodMonth { get; set; }

        /// <summary>
        /// Код с которым пришел запрос на зачисление
        /// </summary>	
        [JsonProperty("receiptServiceType")]
        public string ReceiptServiceType { get; set; }

        /// <summary>
        /// Guid платежного документа
        /// </summary>	
        [JsonProperty("paymentDocumentId")]
        public string PaymentDocumentId { get; set; }

        /// <summary>
        /// Номер платежного документа
        /// </summary>	
        [JsonProperty("paymentDocumentNumber")]
        public string PaymentDocumentNumber { get; set; }

        /// <summary>
        /// Номер лицевого счета
        /// </summary>	
        [JsonProperty("accountNumber")]
        public string AccountNumber { get; set; }

        /// <summary>
        /// Остаток к зачислению
        /// </summary>	
        [JsonProperty("remainder")]
        public double? Remainder { get; set; }

        /// <summary>
        /// Название услуги в ГИС ЖКХ
        /// </summary>	
        [JsonProperty("serviceName")]
        public string ServiceName { get; set; }
    }

    /// <summary>
    /// Сведения об отражении в ГИС ЖКХ информации по начислениям к оплате
    /// </summary>
    public class PaymentDocumentReceiptServiceShortInfo
    {
        /// <summary>
        /// Sum starts at 0, so a line built without a source serializes a zero amount rather than
        /// null.
        /// </summary>
        public PaymentDocumentReceiptServiceShortInfo()
        {
            Sum = 0;
        }

        /// <summary>
        /// Builds one acknowledgement line from a receipt service. The receipt service is
        /// dereferenced and must not be null. totalPaySum and totalRemaind are the same for every
        /// line of one notification, so each line gets its own share of a single payment.
        /// </summary>
        public PaymentDocumentReceiptServiceShortInfo(PaymentDocumentReceiptService paymentDocumentReceiptService,
            double totalPaySum, double totalRemaind)
        {
            // An amount already credited to the service takes priority over any computed split.
            // Values of 0.01 or less count as nothing, so zero or near-zero amounts fall through
            // to the next rule.
            if (paymentDocumentReceiptService.PaidSum.HasValue && paymentDocumentReceiptService.PaidSum.Value > 0.01)
            {
                Sum = paymentDocumentReceiptService.PaidSum;
            }
            else if (totalPaySum > 0.01 && totalRemaind > 0.01)
            {
                // Splits the paid amount in proportion to each service's share of the total
                // remainder. The result is rounded to kopecks and capped at that service's own
                // remainder, so a line is never credited more than it still owes. Example: 100
                // paid, remainder 30 out of a total of 120, gives 100 * 30 / 120 = 25.00, and
                // min(25.00, 30) = 25.00. Because each line is rounded separately, the lines can
                // differ from the paid total by a few kopecks.
                Sum = Math.Min(Math.Round(totalPaySum * ((paymentDocumentReceiptService.Remainder ?? 0) / totalRemaind), 2), paymentDocumentReceiptService.Remainder ?? 0);
            }
            else
            {
                // With no credited amount and nothing to split, the line gets the full charge for
                // the service, or 0 when the charge is null.
                Sum = paymentDocumentReceiptService.Sum ?? 0;
            }

            // Only the identifying fields are copied. Amounts, periods and names from the receipt
            // service are not carried into the short form.
            PaymentServiceChargeGuid = paymentDocumentReceiptService.PaymentServiceChargeGuid;
            PaymentDocumentReceiptGuid = paymentDocumentReceiptService.PaymentDocumentReceiptGuid;
            NotificationOfOrderGuid = paymentDocumentReceiptService.NotificationOfOrderGuid;
            ReceiptServiceType = paymentDocumentReceiptService.ReceiptServiceType;
        }

        /// <summary>
        /// Guid записи отражения в обязательствах по отчислению услуг
        /// </summary>	
        [JsonProperty("paymentServiceChargeGuid")]
        public string PaymentServiceChargeGuid { get; set; }

        /// <summary>
        /// Идентификатор квитанции
        /// </summary>	
        [JsonProperty("paymentDocumentReceiptGuid")]
        public string PaymentDocumentReceiptGuid { get; set; }

        /// <summary>
        /// Guid идентификатор Уведомления об оплате
        /// </summary>	
        [JsonProperty("notificationOfOrderGuid")]
        public string NotificationOfOrderGuid { get; set; }

        /// <summary>
        /// Сумма начисления к оплате за услугу
        /// </summary>	
        [JsonProperty("sum")]
        public double? Sum { get; set; }

        /// <summary>
        /// Код с которым пришел запрос на зачисление
        /// </summary>	
        [JsonProperty("receiptServiceType")]
        public string ReceiptServiceType { get; set; }
    }

    /// <summary>
    /// Acknowledgement payload for one notification: its identifier plus one short line per receipt
    /// service, with the paid amount distributed over them.
    /// </summary>
    public class ReceiptsAcknowledgeData
    {
        public ReceiptsAcknowledgeData()
        {
        }

        /// <summary>
        /// The notification's Guid becomes Number, and the notification's amount is spread over the
        /// receipt services in acknowledgePrepareResult. Both arguments are dereferenced and must
        /// not be null.
        /// </summary>
        public ReceiptsAcknowledgeData(NotificationOfOrderExecution notification, AcknowledgePrepareResult acknowledgePrepareResult)
        {
            // Number carries the Guid of the notification being acknowledged, so the
            // acknowledgement can be matched to that object.
            Number = notification.Guid;

            var services = new List<PaymentDocumentReceiptServiceShortInfo>();
            // The total outstanding remainder over all receipt services is the denominator for the
            // proportional split. A null list gives 0, and a service with a null Remainder counts
            // as 0.
            var totalRemind = acknowledgePrepareResult.PaymentDocumentReceiptServices?.Sum(receiptServices => receiptServices.Remainder ?? 0) ?? 0;
            // Takes the notification's Sum as the amount to spread over the services. The
            // expression yields 0 only when both Sum and AckSum are null.
            var totalPaySum = notification.Sum ?? notification.AckSum ?? 0;

            // When there are no receipt services, or the list is null, the result is an empty
            // array and never null.
            if (acknowledgePrepareResult.PaymentDocumentReceiptServices?.Any() == true)
            {
                services.AddRange(acknowledgePrepareResult.PaymentDocumentReceiptServices.Select(payment =>
                    new PaymentDocumentReceiptServiceShortInfo(payment, totalPaySum, totalRemind)));
            }
            // The array is created once. Lines keep the order of the receipt services they came
            // from.
            PaymentDocumentReceiptServiceShortInfos = services.ToArray();
            
        }
        /// <summary>
        /// Заполняется значением того объекта, для которого выполняется действие.
        /// Требуется для задач подтверждения, позволяет определить неверно подготовленные данные
        /// </summary>	
        [JsonProperty("number")]
        public string Number { get; set; }

        /// <summary>
        /// Краткие сведения по услугам квитанции
        /// </summary>	
        [JsonProperty("paymentDocumentReceiptServiceShortInfos")]
        public PaymentDocumentReceiptServiceShortInfo[] PaymentDocumentReceiptServiceShortInfos { get; set; }
    }
}
