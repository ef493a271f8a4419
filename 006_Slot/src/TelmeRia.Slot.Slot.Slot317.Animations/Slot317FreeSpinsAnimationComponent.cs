/*
 * Sets up the free-spin animations for this slot. The start-spin action comes from the action
 * provider, and the line and scatter animations come from the win-line factory. The response and
 * spin config passed in are never read, so every free spin gets the same kinds of action whatever
 * it won.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using Monosyne.Actions.Interval;
using Monosyne.Components;

namespace TelmeRia.Slot.Slot.Slot317.Animations
{
    internal class Slot317FreeSpinsAnimationComponent : MultiEngineFreeSpinAnimationComponent
    {
        private readonly ISlotActionProvider _actionProvider;
        private readonly WinLineActionFactory _winLineActionFactory;

        public Slot317FreeSpinsAnimationComponent(
            ISlotActionProvider actionProvider,
            WinLineActionFactory winLineActionFactory)
        {
            _actionProvider = actionProvider;
            _winLineActionFactory = winLineActionFactory;
        }

        protected override AbstractIntervalAction CreateStartSpinAnimation(ISpinConfig spinConfig)
        {
            return _actionProvider.GetAction();
        }

        protected override AbstractIntervalAction BuildFreeSpinLineAction(SpinResponse response, ISpinConfig spinConfig)
        {
            // The free-spin line step always shows the free-spins total, not per-line wins.
            return _winLineActionFactory.Create(WinLineActionType.FreeSpinsTotal);
        }

        protected override AbstractIntervalAction CreateScatterAnimation(SpinResponse response)
        {
            // The scatter animation ignores the response and uses the factory's scatter action.
            return _winLineActionFactory.Create(WinLineActionType.Scatter);
        }
    }
}
