/*
 * Picks a content factory by content id and template id and lets it create the node. The
 * constructor indexes all supplied factories into a two-level map, keyed by content id and then by
 * template id. When two factories share both ids, the first one seen is kept and later ones are
 * skipped.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace Slots.Common.DynamicAssets.Templates
{
    public class DynamicAssetsTemplatedContentFactory : IDynamicAssetsTemplatedContentFactory
    {
        private readonly IDictionary<string, IDictionary<string, IDynamicAssetsContentFactory>> _factories;

        public DynamicAssetsTemplatedContentFactory(IEnumerable<IDynamicAssetsContentFactory> factories)
        {
            _factories = new Dictionary<string, IDictionary<string, IDynamicAssetsContentFactory>>();

            foreach (var factory in factories)
            {
                if (!_factories.ContainsKey(factory.ContentId))
                    _factories.Add(factory.ContentId, new Dictionary<string, IDynamicAssetsContentFactory>());
                
                if(!_factories[factory.ContentId].ContainsKey(factory.TemplateId))
                    _factories[factory.ContentId].Add(factory.TemplateId, factory);
            }
        }
        
        public Task<TUiControl> CreateAsync<TUiControl>(string assetKey, string contentId, string templateId, CancellationToken token) where TUiControl : AbstractNode
        {
            // Direct indexing throws KeyNotFoundException when either id has no registered
            // factory.
            return _factories[contentId][templateId].CreateAsync<TUiControl>(assetKey, token);
        }
    }
}
