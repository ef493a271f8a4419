/*
 * Mutable value type pairing a result string with a numeric result code and an incident id.
 */
namespace Slots.Common.Network.PlaytikaHttp
{
    public struct ResponseWithErrorCode    {

        public string Result { get; set; }
        public long ResultCode { get; set; }
        public string IncidentId { get; set; }
    }
}
