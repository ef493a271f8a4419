/*
 * Declares an async lookup that returns a URL string for a given asset type and asset name.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model;

namespace Slots.Common.Network
{
	public interface IDynamicAssetsUriResolver
	{
		Task<string> GetDynamicAssetsUrlForType(DynamicAssetsType assetsType, AssetName assetName);
	}
}
