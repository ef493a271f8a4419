/*
 * Lifecycle stages of a controller; Created, member zero, is the default.
 */
namespace Slots.Common.Controllers
{
    public enum ControllerState
    {
        Created,

        Initialized,
        InitializeFailed,

        Starting,

        Running,

        Stopped,

        Disposed,
    }
}
