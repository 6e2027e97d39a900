/*
 * Tests whether two closed date ranges overlap; shared endpoints count as overlap because both
 * comparisons are inclusive.
 */
using System;

namespace GisGkhHttp.Helpers
{
    public static class AgreementRentPaymentHelper
    {
        public static bool PeriodOverlap(DateTime periodOneStart, DateTime periodOneEnd, DateTime periodSecondStart, DateTime periodSecondEnd)
        {
            return periodOneStart <= periodSecondEnd && periodSecondStart <= periodOneEnd;
        }
    }
}
