/*
 * Creates TTF text nodes, either alone or added to a container, by passing the injected
 * asset-cache content manager and the given parameters to the node factory. It also inherits the
 * URL caching checks of the base facade.
 */
using System;
using Slots.Common.Cache;
using Monosyne.Scene.V3;
using Slots.Common.Content;

namespace Slots.Common.Assets.Text
{
    public class DynamicAssetsTextFacade : DynamicAssetsAssetFacade, IDisposable, IDynamicAssetsTextFacade
    {
        private readonly TtfTextNodeFactory _nodeFactory;
        private readonly AssetCacheContentManager _cacheContentManager;

        public DynamicAssetsTextFacade(IAssetDataProvider dataProvider, TtfTextNodeFactory nodeFactory, AssetCacheContentManager cacheContentManager, CacheManager cacheManager)
            : base(dataProvider, cacheManager)
        {
            _nodeFactory = nodeFactory;
            _cacheContentManager = cacheContentManager;
        }

        public TtfTextNode2 CreateText(TtfTextParameters parameters)
        {
            return _nodeFactory.Create(_cacheContentManager, parameters);
        }

        public TtfTextNode2 CreateTextInContainer(ContainerNode container, TtfTextParameters parameters)
        {
            return _nodeFactory.CreateInContainer(container, _cacheContentManager, parameters);
        }

        /// <summary>
        /// Disposes the injected AssetCacheContentManager itself, so every other holder of that
        /// same instance is affected, and nodes created here afterwards would use a disposed
        /// manager.
        /// </summary>
        public void Dispose()
        {
            _cacheContentManager.Dispose();
        }
    }
}
