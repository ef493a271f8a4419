/*
 * Immutable event naming the RemoteAssetsType whose package group failed.
 */
using Slots.Common.RemoteResource.Assets.Model;

namespace Slots.Common.Events.RemoteAssets
{
	public class PackageGroupFailed
	{
		public RemoteAssetsType AssetsType { get; }

		public PackageGroupFailed(RemoteAssetsType assetsType)
		{
			AssetsType = assetsType;
		}
	}
}
