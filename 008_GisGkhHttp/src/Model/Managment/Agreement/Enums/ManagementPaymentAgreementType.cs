/*
 * Document a management payment rests on: a management agreement or a charter.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.Managment.Agreement.Enums
{
    public enum ManagementPaymentAgreementType
    {
        [Description(description: "Договор управления")] MANAGEMENT,
        [Description(description: "Устав")] REGULATION
    }
}
