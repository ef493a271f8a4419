using System;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot199.AnimationProviders
{
    /// <summary>The update of slot 199's market panel: the animation of its update state, with the value set alongside.</summary>
    public interface IMarketPanelAnimationProvider
    {
        AbstractIntervalAction GetUpdateAction(IActionStateProvider stateProvider, string updateState, Action setAction = null);
    }
}
