/*
 * Front for dynamically loaded TTF text. It answers whether a font is usable by checking the local
 * cache under the hash of the font URL, and only asks the data provider to download the font when
 * it is not cached. It builds text nodes through the node factory using its
 * AssetCacheContentManager. Disposing the facade disposes that content manager but none of the
 * other dependencies.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Slots.Common.Content;
using Slots.Common.Cache;

namespace Slots.Common.Text
{
    public class DynamicAssetsTextFacade : IDisposable
    {
        private readonly ITextFontDataProvider _dataProvider;
        private readonly TtfTextNodeFactory _nodeFactory;
        private readonly AssetCacheContentManager _cacheContentManager;
        private readonly CacheManager _cacheManager;

        public DynamicAssetsTextFacade(ITextFontDataProvider dataProvider, 
                                       TtfTextNodeFactory nodeFactory,
                                       AssetCacheContentManager cacheContentManager,
                                       CacheManager cacheManager)
        {
            _dataProvider = dataProvider;
            _nodeFactory = nodeFactory;
            _cacheContentManager = cacheContentManager;
            _cacheManager = cacheManager;
        }

        public Task<bool> IsFontAvailableAsync(string fontUrl, CancellationToken token)
        {
            // A cancelled token yields false without touching the cache or the network.
            if (token.IsCancellationRequested)
                return Task.FromResult(false);

            // A cached font completes at once with true; otherwise the provider's download result
            // is returned.
            return IsFontCached(fontUrl) ? Task.FromResult(true) : _dataProvider.TryDownloadFontAsync(fontUrl, token);
        }

        public TtfTextNode2 CreateText(TtfTextParameters parameters)
        {
            return _nodeFactory.Create(_cacheContentManager, parameters);
        }

        public TtfTextNode2 CreateTextInContainer(ContainerNode container, TtfTextParameters parameters)
        {
            return _nodeFactory.CreateInContainer(container, _cacheContentManager, parameters);
        }

        private bool IsFontCached(string fontUrl)
        {
            // Cache entries are keyed by the hash of the font URL, the same lookup
            // TextFontDataProvider uses.
            return _cacheManager.IsValidFileExists(_cacheManager.CreateHash(fontUrl));
        }

        public void Dispose()
        {
            // Only the content manager is released here.
            _cacheContentManager.Dispose();
        }
    }
}
