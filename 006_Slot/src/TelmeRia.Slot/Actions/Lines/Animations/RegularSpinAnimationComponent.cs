/*
 * Sets the animations of a regular spin on the game state machine: start, stop on the response, an
 * immediate stop, and the win lines as the spin ends. Initialize runs the base first, then caches
 * the wild, bonus and scatter icon indexes and registers lazy factories. The line animation is
 * chosen when the transition builds it: auto spin lines while auto spins run, otherwise the
 * regular lines with the cached icon indexes.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Slot.Actions.Stop;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Actions.Lines.Animations
{
    /// <summary>
    /// The animations of a regular spin: the start of the spin, the stop of the reels on the response and the win lines
    /// (the auto spin ones while auto spins run), set on the transitions of the game state machine.
    /// </summary>
    public class RegularSpinAnimationComponent : AnimationComponentBase
    {
        /// <summary>
        /// Set in Initialize; null before it, empty when the slot params have no such icons.
        /// </summary>
        protected List<int> _wildsIconsIndexes;
        protected List<int> _bonusIconsIndexes;
        protected List<int> _scatterIconsIndexes;

        public override void Initialize()
        {
            base.Initialize();

            var slotParams = MachineEnvironment.SlotParams;
            // A null icon list becomes an empty one, so the line actions never get null.
            _wildsIconsIndexes = slotParams.WildIcons?.Select(icon => icon.IconIndex).ToList() ?? new List<int>();
            _bonusIconsIndexes = slotParams.BonusIcons?.Select(icon => icon.IconIndex).ToList() ?? new List<int>();
            _scatterIconsIndexes = slotParams.ScatterIcons?.Select(icon => icon.IconIndex).ToList() ?? new List<int>();

            GameStateMachine.IdleToMakeRequest.SetLazyAnimation(CreateStartSpinAnimation);
            GameStateMachine.MakeRequestToStopRegularSpin.SetLazyAnimation(CreateSlotStopAction);
            // A fresh wait is built each time, as the property creates a new action per read.
            GameStateMachine.ImmediatelyStopToStop.SetLazyAnimation(() => WaitSlotAction);
            // The regular sound model is read when the lines are built.
            GameStateMachine.RegularSpinToIdle.SetLazyAnimation(response => GetLineAnimation(response, GetRegularSoundModel()));
        }

        /// <summary>The win lines of the response: the auto spin ones while auto spins run.</summary>
        protected AbstractIntervalAction GetLineAnimation(SpinResponse response, IReelSoundModel soundModel)
        {
            // Read at build time, so the state at the end of the spin picks the kind of lines.
            return _slotState.IsAutospins
                ? CreateAutoSpinsLineAnimation(response, soundModel)
                : CreateLineAnimation(response, soundModel);
        }

        protected virtual AbstractIntervalAction WaitSlotAction => new WaitForSlotStop(MachineEnvironment.ReelEngine);

        protected virtual AbstractIntervalAction CreateStartSpinAnimation()
        {
            return new StartSpinAction(MachineEnvironment.ReelEngine, MachineEnvironment.AnticipatorActivator?.FirstOrDefault(),
                MachineEnvironment.GameConfig.AnticipationConfig, GetRegularSoundModel().GetStartSpinSound(), GetRegularSpinConfig());
        }

        protected virtual AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            return new SequentialAnticipatedSlotStopAction(MachineEnvironment.ReelEngine, response.ViewReels, GetRegularSpinConfig(),
                MachineEnvironment.GameConfig.AnticipationConfig, GetRegularSoundModel(), MachineEnvironment.AnticipatorActivator?.FirstOrDefault());
        }

        protected virtual AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // Only the regular lines get the wild, bonus and scatter indexes.
            return new RegularSpinLineAction(MachineEnvironment.ReelEngine, response.ViewReels, response.WinLines,
                MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject, GetRegularSpinConfig(), "repeated",
                _wildsIconsIndexes, _bonusIconsIndexes, _scatterIconsIndexes, soundModelFactory.GetWinSound());
        }

        protected virtual AbstractIntervalAction CreateAutoSpinsLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // The auto spin lines get neither the reels nor the icon indexes.
            return new AutoSpinLineAction(MachineEnvironment.ReelEngine, response.WinLines, MachineEnvironment.LineModel,
                MachineEnvironment.LineRenderObject, MachineEnvironment.GameConfig.FreeSpinConfig, soundModelFactory.GetWinSound());
        }
    }
}
