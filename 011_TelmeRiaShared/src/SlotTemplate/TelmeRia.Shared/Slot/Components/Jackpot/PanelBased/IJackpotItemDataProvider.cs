/*
 * Exposes one IJackpotItem with Initialize and Update calls, and is disposable.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.PanelBased
{
    using System;

    public interface IJackpotItemDataProvider : IDisposable
    {
        IJackpotItem JackpotItem { get; }

        void Initialize();

        void Update();
    }
}
