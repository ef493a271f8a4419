/*
 * Contract for loading images by URL: checking download and availability state, reading raw
 * streams, caching ahead of use and placing results in scene nodes; owners must dispose it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.Images
{
    public interface ILoadImageHelperV2 : IDisposable
    {
        bool IsDownloaded(string url);

        Task<bool> IsAvailable(List<string> urls, CancellationToken token);

        Task<Stream> GetImageStream(string url);

        /// <summary>
        /// stretchToContainer is true unless the caller passes false.
        /// </summary>
        Task<bool> LoadImageAsync(ContainerNode container, string url, CancellationToken cancellationToken,
            bool stretchToContainer = true);

        Task<SpriteNode> LoadImageAsync(string url, CancellationToken cancellationToken);

        Task<bool> TryToCacheImageAsync(string downloadImageUrl);

        Task<bool> TryCacheImages(IEnumerable<string> urls, CancellationToken token);
    }
}
