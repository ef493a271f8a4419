/*
 * Creates templated content by looking up which template a content id uses in the dynamic config
 * for an asset key. It then passes both ids on to the templated content factory. The config is
 * read as a list of string key and value pairs, where the key is the content id and the value is
 * the template id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.DynamicAssets.Model;
using Slots.Common.DynamicAssets.Provider;
using Slots.Common.Slot.DynamicAssets;

namespace Slots.Common.DynamicAssets.Templates
{
    public class DynamicAssetsTemplatedContentFactoryFacade : IDynamicAssetsTemplatedContentFactoryFacade
    {
        private readonly IDynamicConfigProvider _dynamicConfigProvider;
        private readonly IDynamicAssetsTemplatedContentFactory _templatedContentFactory;

        public DynamicAssetsTemplatedContentFactoryFacade(IDynamicConfigProvider dynamicConfigProvider, IDynamicAssetsTemplatedContentFactory templatedContentFactory)
        {
            _dynamicConfigProvider = dynamicConfigProvider;
            _templatedContentFactory = templatedContentFactory;
        }

        public async Task<TUiControl> CreateAsync<TUiControl>(string assetKey, string contentId, CancellationToken token) where TUiControl : AbstractNode
        {
            var templates = (await _dynamicConfigProvider
                .GetDynamicAssetsConfigAsync<List<ParsedDynamicAssetConfigDto<string>>>(assetKey, SlotDynamicAssetType.ContentTemplates.String(), token));
            
            // First throws InvalidOperationException when no entry has this content id; if several
            // entries match, the earliest one wins.
            var templateId = templates
                .First(t => t.Key == contentId).Value;

            return await _templatedContentFactory.CreateAsync<TUiControl>(assetKey, contentId, templateId, token);
        }
    }
}
