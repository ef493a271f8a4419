/*
 * Like the templated factory, but takes only an asset key and content id, leaving the template id
 * out of the call.
 */
using Monosyne.Scene.V3;
using System.Threading;
using System.Threading.Tasks;

namespace Slots.Common.DynamicAssets.Templates
{
	public interface IDynamicAssetsTemplatedContentFactoryFacade
	{
		Task<TUiControl> CreateAsync<TUiControl>(string assetKey, string contentId, CancellationToken token)
			where TUiControl : AbstractNode;
	}
}
