/*
 * Tries to get an asset by url, with cancellation, and returns whether it succeeded.
 */
namespace Slots.Common.Assets
{
    using System.Threading;
    using System.Threading.Tasks;
    
    public interface IAssetDataProvider
    {
        Task<bool> TryGetAssetAsync(string url, CancellationToken token);
    }
}
