/*
 * Plain data holder with settable properties and no logic. Its lower-case property names are the
 * keys a name-matching JSON serializer reads and writes.
 */
namespace Slots.Common.Network.ApiResponses
{
    public class ErrorMessage
    {
        public string code { get; set; }
        public object headers { get; set; }
        public int correlationId { get; set; }
        public string faultDetail { get; set; }
        public string faultString { get; set; }
        public int clientId { get; set; }
        public double timestamp { get; set; }
        public string faultCode { get; set; }
        public string messageId { get; set; }
    }
}
