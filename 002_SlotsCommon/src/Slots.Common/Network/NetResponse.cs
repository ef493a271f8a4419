/*
 * Carries a response body stream, which is set only by the constructor.
 */
using System.IO;

namespace Slots.Common.Network
{
    public class NetResponse
    {
        public Stream ResponseStream { get; private set; }

        public NetResponse(Stream responseStream)
        {
            ResponseStream = responseStream;
        }
    }
}
