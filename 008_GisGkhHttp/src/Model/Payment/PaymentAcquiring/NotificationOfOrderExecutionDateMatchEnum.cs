using System.ComponentModel;
using GisGkhHttp.Helpers;

namespace GisGkhHttp.Model.Payment.PaymentAcquiring
{
    //5.1.3.15.	Параметр «Признак того, что информация о платеже соответствует информации о платеже в системе банка (DateMatch)»
    public enum NotificationOfOrderExecutionDateMatchEnum
    {
        [Description("PAYMENT_ORDER")]  //Платежное поручение
        PAYMENT_ORDER ,
        [Description("PAYMENT")]        //Платеж
        PAYMENT
    }

    /// <summary>
    /// Notification of order execution statuses. The explicit values 0 to 4 and the StringValue
    /// codes must both stay stable.
    /// </summary>
    public enum enumNotificationOfOrderExecutionStatuses
    {
        //1. Новое.
        [Description("NEW")]
        [StringValue("NEW")]
        NEW = 0,
        //2. Частично подтверждено.
        [Description("PARTIALLY_ACKNOWLEDGED")]
        [StringValue("PARTIALLY_ACKNOWLEDGED")]
        PARTIALLY_ACKNOWLEDGED = 1,
        //3. Нет возможности подтверждения.
        [Description("NO_POSSIBILITY_TO_ACKNOWLEDGE")]
        [StringValue("NO_POSSIBILITY_TO_ACKNOWLEDGE")]
        NO_POSSIBILITY_TO_ACKNOWLEDGE = 2,
        //4. Предварительно подтверждено.
        [Description("PREACKNOWLEDGED")]
        [StringValue("PREACKNOWLEDGED")]
        PREACKNOWLEDGED = 3,
        //5. Подтверждено
        [Description("ACKNOWLEDGED")]
        [StringValue("ACKNOWLEDGED")]
        ACKNOWLEDGED = 4,
    }
}
