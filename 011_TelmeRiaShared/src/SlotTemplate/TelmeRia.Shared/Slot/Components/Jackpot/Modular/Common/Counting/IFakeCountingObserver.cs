/*
 * Reports whether fake counting is on and raises events when it is enabled or disabled.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Counting
{
    using System;

    public interface IFakeCountingObserver
    {
        bool IsEnabled { get; }

        event Action Enabled;

        event Action Disabled;
    }
}
