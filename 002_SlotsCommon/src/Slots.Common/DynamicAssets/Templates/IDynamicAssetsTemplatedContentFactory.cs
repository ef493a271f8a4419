/*
 * Builds a scene node for an asset key, with the content and template ids passed on each call
 * instead of being fixed on the factory.
 */
using Monosyne.Scene.V3;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.DynamicAssets.Templates
{
	public interface IDynamicAssetsTemplatedContentFactory
	{
		Task<TUiControl> CreateAsync<TUiControl>(string assetKey, string contentId, string templateId, CancellationToken token)
			where TUiControl : AbstractNode;
	}
}
