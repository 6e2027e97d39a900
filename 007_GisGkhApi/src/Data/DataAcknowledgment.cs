/*
 * Holds one acknowledgment line: a service name and the amount tied to it.
 */
namespace GisGkhApi.Data
{
    public class DataAcknowledgment
    {
        public long Id { get; set; }
        public string ServiceName { get; set; }
        public decimal Amount { get; set; }
    }
}
