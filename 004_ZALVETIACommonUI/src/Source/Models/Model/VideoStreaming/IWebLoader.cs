/*
 * Loads a URL into a stream, either directly or through a queue, with optional cancellation.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.Model.VideoStreaming
{
    public interface IWebLoader
    {
        Task<Stream> Load(string url, CancellationToken cancellationToken = default);

        Task<Stream> LoadInQueue(string url, CancellationToken cancellationToken = default);
    }
}
