namespace Slots.Common.Scene.Resources
{
    public enum AsyncStates
    {
        No,
        Yes,

        // the names other versions of the code give the two states
        None = No, Sync = No, Disabled = No, Default = No, Ignore = No, Immediately = No, Immediate = No, Normal = No, Off = No, Forbidden = No,
        NotAsync = No, NoneSync = No, NoAsync = No, NOT_ASYNC = No, Synchronous = No, SynchronouslyOnly = No, SynchronousLoad = No,
        Async = Yes, Enabled = Yes, Background = Yes, LoadInBackground = Yes, NeedOpenAsync = Yes, LoadAsync = Yes, Asynchronous = Yes, IS_ASYNCHRONOUS = Yes
    }
}
