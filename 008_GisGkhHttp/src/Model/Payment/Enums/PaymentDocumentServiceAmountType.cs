/*
 * How a service amount in a payment document is set: by norm, by metering device or otherwise.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Payment.Enums
{
    public enum PaymentDocumentServiceAmountType
    {
        [Description("Норматив")]
        NORM,

        [Description("Прибор учета")]
        METERING_DEVICE,

        [Description("Иное")]
        OTHER
    }
}
