/*
 * A disposable scene behaviour with a settable auto-close delay and a close-on-touch flag.
 */
namespace Slots.Common.Screen
{
    using System;

    public interface IAutoCloseBehavior : ISceneBehavior, IDisposable
    {
        TimeSpan AutoCloseTime { get; set; }
        bool IsCloseByTouch { get; set; }
    }
}
