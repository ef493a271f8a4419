/*
 * Builds the two actions of a regular spin. The stop action halts the reels in sequence with
 * anticipation and landing animations. The win-line action receives the overlapping-icons
 * controller, so line highlights can target entities the controller holds. The landing animators
 * are handed the stop state before the stop action that drives them is created.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.ReelEngineTools;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot236.Animations
{
    internal class Slot236RegularSpinAnimationComponent : RegularSpinAnimationComponent
    {
        private readonly ReelEngineOverlappingIconsController _controller;
        private readonly IList<ILandingAnimator> _landingAnimators;

        public Slot236RegularSpinAnimationComponent(ReelEngineOverlappingIconsController controller, IList<ILandingAnimator> landingAnimators)
        {
            _controller = controller;
            _landingAnimators = landingAnimators;
        }
        
        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // Runs before the stop action is constructed, so the landing animators are prepared by
            // the time the stop sequence uses them.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
            // The sequential stop starts at reel 0.
            var reelIndex = 0;
            return new SequentialAnticipatedSlotStopActionWithLandingAnimation(reelIndex, MachineEnvironment.ReelEngine,
                response.ViewReels, GetRegularSpinConfig(), MachineEnvironment.GameConfig.AnticipationConfig,
                GetRegularSoundModel(), MachineEnvironment.AnticipatorActivator?.FirstOrDefault(), _landingAnimators);
        }

        /// <summary>
        /// Passes the "repeated" animation name, the base class's wild, bonus and scatter index
        /// lists, and the win sound from the sound model. The controller lets the line action find
        /// entities registered for individual cells.
        /// </summary>
        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            return new Slot236RegularSpinLineAction(MachineEnvironment.ReelEngine, response.ViewReels,
                response.WinLines, MachineEnvironment.LineModel, MachineEnvironment.LineRenderObject,
                GetRegularSpinConfig(), "repeated", _wildsIconsIndexes,
                _bonusIconsIndexes, _scatterIconsIndexes, soundModelFactory.GetWinSound(), _controller);
        }
    }
}
