/*
 * Immutable event naming the RemoteAssetsType whose package group is ready.
 */
using Slots.Common.RemoteResource.Assets.Model;

namespace Slots.Common.Events.RemoteAssets
{
	public class PackageGroupReady
	{
		public RemoteAssetsType AssetsType { get; }

		public PackageGroupReady(RemoteAssetsType assetsType)
		{
			AssetsType = assetsType;
		}
	}
}
