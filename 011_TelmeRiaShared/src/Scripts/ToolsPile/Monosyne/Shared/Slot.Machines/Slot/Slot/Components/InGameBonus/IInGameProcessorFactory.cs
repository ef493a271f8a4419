using Slots.Common.Machines;

namespace TelmeRia.Slot.Components.InGameBonus
{
    /// <summary>
    /// The main goal of this interface is to create some substitute icons special effect components. like ExpandableBattery, etc.
    /// </summary>
    public interface IInGameProcessorFactory<in TProcessItem, TProcessItemResult> where TProcessItem : class
    {
        IInGameBonusProcessor<TProcessItem, TProcessItemResult> Create(MinigameStartParams startParams);
    }
}
