/*
 * Raises ValueUpdate with a long value to its subscribers.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Value
{
    using System;

    public interface ISocialJackpotValueObserver
    {
        event Action<long> ValueUpdate;
    }
}
