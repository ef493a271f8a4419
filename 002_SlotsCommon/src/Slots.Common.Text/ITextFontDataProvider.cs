using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.Text
{
    /// <summary>
    /// Gets a text font from its URL into the cache; answers false when it could not be had.
    /// </summary>
    public interface ITextFontDataProvider
    {
        Task<bool> TryDownloadFontAsync(string url, CancellationToken token);
    }
}
