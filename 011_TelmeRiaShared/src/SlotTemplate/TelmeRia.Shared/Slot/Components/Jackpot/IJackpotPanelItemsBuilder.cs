/*
 * Builds an IList of jackpot item listeners of type T for a panel.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot
{
    using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
    using System.Collections.Generic;

    public interface IJackpotPanelItemsBuilder<T>
        where T : IJackpotItemListener
    {
        IList<T> Build();
    }
}
