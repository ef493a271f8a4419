/*
 * Pairs a serialized request body with the URI to post it to. Both values remain settable after
 * construction.
 */
namespace Slots.Common.Network
{
    public class NetRequest
    {
        public NetRequest(byte[] binaryData, string uri)
        {
            BinaryData = binaryData;
            Uri = uri;
        }

        public string Uri { get; set; }

        public byte[] BinaryData { get; set; }
    }
}
