/*
 * Gives central access to content: a component manager, a sound content manager and a common
 * hierarchic content manager. It creates or returns hierarchic content managers for a child path
 * under a parent, remote paths, popups, featured icons and contests, can unload its content
 * managers, and tells whether a path is a binary package. Initialize sets it up.
 */
namespace Slots.Common.Scene
{
    using Monosyne.Content;
    using Resources;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Scene.Components;

    public interface IResourceManager
    {
        IComponentManager ComponentManager { get; }

        IContentManager SoundsContentManager { get; }

        IHierarchicContentManager CommonContentManager { get; }

        void Initialize();

        IHierarchicContentManager CreateHierarchicContentManager(IHierarchicContentManager parent, string path);

        IHierarchicContentManager GetRemoteContentManager(string path);

        IHierarchicContentManager GetPopupContentManager();

        IHierarchicContentManager GetFeaturedIconContentManager();

        IHierarchicContentManager CreateContestsContentManager();

        void UnloadContentManagers();

        bool IsBinaryPackage(string path);
    }
}
