/*
 * Sets up the regular-spin animations for this slot across several reel engines. The start action
 * comes from the action provider, and the line animation is the factory's multi-engine spin total.
 * The stop wait runs one wait per engine in parallel, so it finishes only when every engine's
 * reels have stopped.
 */
using TelmeRia.Core;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Actions.Composite;

namespace TelmeRia.Slot.Slot.Slot317.Animations
{
    internal class Slot317RegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent
    {
        private readonly ISlotActionProvider _actionProvider;
        private readonly WinLineActionFactory _winLineActionFactory;

        public Slot317RegularSpinAnimationComponent(
            ISlotActionProvider actionProvider,
            WinLineActionFactory winLineActionFactory)
        {
            _actionProvider = actionProvider;
            _winLineActionFactory = winLineActionFactory;
        }

        /// <summary>
        /// Each read of this property builds a new parallel action, with one WaitForSlotStop per
        /// index of _reelEngines.
        /// </summary>
        protected override AbstractIntervalAction WaitSlotAction =>
            MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i => new WaitForSlotStop(_reelEngines[i]));

        protected override AbstractIntervalAction CreateStartSpinAnimation()
        {
            return _actionProvider.GetAction();
        }

        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // The response and sound model are not read, so the line animation is the same kind
            // for every spin.
            return _winLineActionFactory.Create(WinLineActionType.SpinTotalMultiEngine);
        }
    }
}
