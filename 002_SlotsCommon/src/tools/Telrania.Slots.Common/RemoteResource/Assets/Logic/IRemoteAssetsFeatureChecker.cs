/*
 * Answers, for each bundle id string, whether remote assets are enabled or lazy, and raises
 * Enabled with a string argument. It lists either all asset types of a group or only the enabled
 * ones. It also maps an asset type to its reskin and a reskin back to its base type, and it is
 * IDisposable.
 */
using System;
using System.Collections.Generic;
using Slots.Common.RemoteResource.Assets.Model;

namespace Slots.Common.RemoteResource.Assets.Logic
{
    /// <summary>
    /// Data-driven implementation of remote-assets compatibility
    /// </summary>
    public interface IRemoteAssetsFeatureChecker : IDisposable
    {
        event Action<string> Enabled;
        bool IsEnabled(string bundleId);
        bool IsLazy(string bundleId);
        IEnumerable<RemoteAssetsType> GetAllAssetsFromGroup(string assetGroup);
        IEnumerable<RemoteAssetsType> GetEnabledAssetsFromGroup(string assetGroup);
        RemoteAssetsType GetReskin(RemoteAssetsType assetsType);
        RemoteAssetsType GetBaseForReskin(RemoteAssetsType assetsType);
    }
}
