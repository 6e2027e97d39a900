/*
 * Contract for reading records from a source as arrays, some limited to a start and end date range
 * and others returned in full. It is disposable, so the caller releases it after use.
 */
using System;
using GkhImport.OneS.OneS_Integration.Accounts;
using GkhImport.OneS.OneS_Integration.DeviceMeterics;
using GkhImport.OneS.OneS_Integration.DevicesInfo;
using GkhImport.OneS.OneS_Integration.PaymentCapCharges;
using GkhImport.OneS.OneS_Integration.PaymentCharges;
using GkhImport.OneS.OneS_Integration.PaymentDocuments;
using GkhImport.OneS.OneS_Integration.Payments;

namespace GkhImport.OneS.OneService
{
    public interface IOneService : IDisposable
    {
        Account[] GetAccounts();

        /// <summary>
        /// Only the two dates are passed; whether the bounds are inclusive is up to each
        /// implementation.
        /// </summary>
        DeviceMeteric[] GetDeviceMeterics(DateTime startDate, DateTime endDate);

        DeviceInfo[] GetDeviceInfo();

        PaymentCharge[] GetPaymentCharges(DateTime startDate, DateTime endDate);

        PaymentDocument[] GetPaymentDocuments(DateTime startDate, DateTime endDate);

        Payment[] GetPayments(DateTime startDate, DateTime endDate);

        PaymentCapCharge[] GetPaymentCapCharges(DateTime startDate, DateTime endDate);

        Home[] GetHomes();

        Entrance[] GetEntrances();

        AccountData[] GetAccountData();

        Premise[] GetPremises();
    }
}
