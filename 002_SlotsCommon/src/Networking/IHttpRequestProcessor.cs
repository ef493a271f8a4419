/*
 * Posts bytes to a URI, returning a stream, and exposes a try-style busy flag.
 */
using System.IO;
using System.Threading.Tasks;

namespace Slots.Common.Network
{
    public interface IHttpRequestProcessor
    {
        Task<Stream> ExecutePost(byte[] data, string uri);
        bool TrySetBusy();
    }
}
