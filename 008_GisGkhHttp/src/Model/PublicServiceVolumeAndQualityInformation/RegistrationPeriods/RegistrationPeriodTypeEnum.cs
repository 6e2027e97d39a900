/*
 * Kinds of registered interruption to a utility service: a break, a limitation or a suspension,
 * each with a Russian label.
 */
using System.ComponentModel;

namespace GisGkhHttp.Model.PublicServiceVolumeAndQualityInformation.RegistrationPeriods
{
    public enum RegistrationPeriodTypeEnum
    {
        [Description("Перерыв в предоставлении коммунальной услуги")]
        PAUSE,
        [Description("Ограничение в предоставление коммунальной услуги")]
        LIMITATION,
        [Description("Приостановление предоставления коммунальной услуги")]
        SUSPENSION,
    }
}
