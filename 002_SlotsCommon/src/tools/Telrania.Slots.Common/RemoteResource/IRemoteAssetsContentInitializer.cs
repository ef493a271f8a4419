/*
 * Sets up content for remote asset packages. It exposes a root file storage and builds a
 * hierarchic content manager for a package id on top of the common one. It also initializes a
 * package and reports whether a package id is binary.
 */
using System;
using Monosyne.Content;
using Monosyne.Storage;
using Slots.Common.RemoteResource.Assets.Model;

namespace Slots.Common.RemoteResource.Assets.Logic
{
    public interface IRemoteAssetsContentInitializer : IDisposable
    {
        IFileStorage RootStorage { get; }
        
        IHierarchicContentManager GetContentManager(IHierarchicContentManager commonContentManager, string packageId);

        void Initialize(RemoteAssetsPackage package);

        bool IsBinaryPackage(string packageId);
    }
}
