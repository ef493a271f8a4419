/*
 * Plays a provider's update state together with an optional callback, so a displayed value can
 * change in step with its animation. The single method returns the two as one parallel action.
 */
using System;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot199.AnimationProviders
{
    internal class Slot199MarketPanelAnimationProvider : IMarketPanelAnimationProvider
    {
        public AbstractIntervalAction GetUpdateAction(IActionStateProvider stateProvider, string updateState, Action setAction = null)
        {
            var action = stateProvider.GetActionByState(updateState);
            // When no callback is given, an empty action takes its place, so the parallel always
            // receives two members.
            var setActionInterval = setAction != null ? new FuncIntervalAction(setAction, true) : (AbstractIntervalAction)new EmptyIntervalAction(0f);
            
            return new ParallelInterval(new[] {action, setActionInterval});
        }
    }
}
