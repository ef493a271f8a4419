/*
 * A factory fixed to one content id and template id that asynchronously builds a scene node of the
 * requested type for an asset key.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace Slots.Common.DynamicAssets.Templates
{
    public interface IDynamicAssetsContentFactory
    {
        string ContentId { get; }
        string TemplateId { get; }
        Task<TUiControl> CreateAsync<TUiControl>(string assetKey, CancellationToken token)
            where TUiControl : AbstractNode;
    }
}
