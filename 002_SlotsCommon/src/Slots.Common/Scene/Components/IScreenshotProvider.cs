/*
 * Asynchronously captures a screenshot as a Stream; the token is optional.
 */
namespace Slots.Common.Scene.Components
{
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;

    public interface IScreenshotProvider
    {
        Task<Stream> GetScreenshotStreamAsync(CancellationToken token = default);
    }
}
