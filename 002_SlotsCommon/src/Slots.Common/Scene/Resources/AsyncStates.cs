/*
 * A two-valued load-mode flag, No = 0 and Yes = 1, in which every other name is an alias of one of
 * the two. Because aliases share a number, equality can't tell them apart (Lazy == Async is true),
 * a switch can't list two aliases of one value as separate cases, and turning a value back into a
 * name may give any of its aliases.
 */
namespace Slots.Common.Scene.Resources
{
    public enum AsyncStates
    {
        /// <summary>
        /// No is 0, so default(AsyncStates) and any unset field of this type read as No.
        /// </summary>
        No,
        Yes,

        // the names other versions of the code give the two states
        None = No, Sync = No, Disabled = No, Default = No, Ignore = No, Immediately = No, Immediate = No, Normal = No, Off = No, Forbidden = No,
        NotAsync = No, NoneSync = No, NoAsync = No, NOT_ASYNC = No, Synchronous = No, SynchronouslyOnly = No, SynchronousLoad = No,
        Async = Yes, Enabled = Yes, Background = Yes, LoadInBackground = Yes, NeedOpenAsync = Yes, LoadAsync = Yes, Asynchronous = Yes, IS_ASYNCHRONOUS = Yes,
        /// <summary>
        /// Every name on this line and the next three equals No, whatever its wording.
        /// </summary>
        Ready = No, Preload = No, Preloaded = No, PreloadedAuto = No, PreloadOnSetup = No, ScenePreload = No, LoadingAtStart = No, StartLoaded = No, Loaded = No, FullyLoaded = No,
        Finished = No, Succeeded = No, COMPLETED = No, CompleteFinal = No, Resolved = No, Required = No, LoadAndInitialize = No, RootNodeReady = No, Current = No, Automatic = No, iPhoneHD = No,
        PassThrough = No, MasterUi = No, Dark = No, AsSibling = No, UILevel = No, SingleSceneDescription = No, Pregrouped = No, Parent = No, NotInitializable = No, ContentConfig = No, WaitFinish = No, Map = No,
        LoadFromResources = No, BlockOnPreload = No,
        /// <summary>
        /// Every name here equals Yes, NotLoaded, Unloaded and DoNotPreload included, so read these
        /// values by number rather than by name.
        /// </summary>
        TextureLoading = Yes, Typed = Yes, NotLoaded = Yes, Unloaded = Yes, DoNotPreload = Yes, Optional = Yes, NotRequired = Yes, Lazy = Yes, Deferred = Yes, Fetch = Yes, AsyncObject = Yes, All = Yes
    }
}
