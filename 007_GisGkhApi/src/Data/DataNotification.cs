/*
 * Holds one notification of order execution for a payment document and billing period, together
 * with its per-service acknowledgments, as filled and consumed by DataNotifications.
 */
using System;
using System.Collections.Generic;

namespace GisGkhApi.Data
{
    public class DataNotification
    {
        public long Id { get; set; }
        public DateTime Date { get; set; }
        public decimal Amount { get; set; }
        public int Month { get; set; }
        public Int16 Year { get; set; }
        public string PaymentDocumentNumber { get; set; }
        public string GUID { get; set; }
        public string TransportGUID { get; set; }

        public List<DataAcknowledgment> ListDataAcknowledgment { get; set; }
    }
}
