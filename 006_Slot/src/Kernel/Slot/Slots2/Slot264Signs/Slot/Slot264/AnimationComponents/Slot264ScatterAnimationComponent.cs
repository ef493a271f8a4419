/*
 * Builds the scatter-win and reel-stop animations for a slot that runs several reel engines side
 * by side. BuildScatterLineAnimation asks the free-spins detector once, then has MultiEngineUtils
 * combine one Slot264ScatterLineAction per engine index, each fed that engine's sub view reels,
 * win lines, line model and line renderer. CreateSlotStopAction first hands the Stop state to the
 * landing animators, then combines one anticipated stop action per engine. All of those actions
 * share the same landing animator list and the anticipation limits taken from config at
 * construction.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Shared.Slot.SlotCommon.Slot222.Config;
using TelmeRia.Shared.Slot.SlotCommon.Slot264;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot264.AnimationComponents
{
    internal class Slot264ScatterAnimationComponent : MultiEngineScatterAnimationComponent
    {
        private readonly IScatterWinConfig _scatterWinConfig;
        private readonly IActivityFreeSpinsDetector _activityFreeSpinsDetector;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IList<ILandingAnimator> _landingAnimators;
        /// <summary>
        /// Read once from the anticipation config in the constructor and passed unchanged to every
        /// engine's stop action.
        /// </summary>
        private readonly IList<int> _anticipationMaxIconForWin;

        public Slot264ScatterAnimationComponent(IList<ILandingAnimator> landingAnimators,
            IScatterWinConfig scatterWinConfig, IActivityFreeSpinsDetector activityFreeSpinsDetector,
            ISlot222AnticipationMaxIconForWinConfig anticipationMaxIconForWinConfig,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _scatterWinConfig = scatterWinConfig;
            _activityFreeSpinsDetector = activityFreeSpinsDetector;
            _responseProvider = responseProvider;
            _landingAnimators = landingAnimators;
            _anticipationMaxIconForWin = anticipationMaxIconForWinConfig.AnticipationMaxIconForWin;
        }

        protected override AbstractIntervalAction BuildScatterLineAnimation(SpinResponse response)
        {
            // Evaluated once before the per-engine factory runs, so every engine's scatter action
            // gets the same free-spins flag, derived from the current view reels plus the current
            // and previous responses.
            var isFreeSpins =
                _activityFreeSpinsDetector.IsActive(_responseProvider.Current.ViewReels, _responseProvider.Current,
                    _responseProvider.Previous);

            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines,
                i => new Slot264ScatterLineAction(_reelEngines[i], _responseHolder.SubViewReels[i],
                    _responseHolder.SubWinLines[i], _slotParams.MultiLineModels[i], _linesRenderObjects[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]), "repeated",
                    GetRegularSoundModel().GetWinSound(), GetRegularSoundModel().GetStartSpinSound(),
                    _slotParams.Params[i].ScatterIcons.Select(icon => icon.IconIndex), _scatterWinConfig,
                    isFreeSpins));
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse response)
        {
            // Landing animators get the Stop state before the stop actions are built, and the same
            // list is then passed into each action.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);

            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs,
                i => new Slot263.Animations.Slot263SequentialAnticipatedSlotStopActionWithLandingAnimation(i,
                    _reelEngines[i], _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]), _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(),
                    ((TelmeRia.Core.BaseGame.GameEnvironment) MachineEnvironment).AnticipatorActivator[i],
                    _landingAnimators, true, _anticipationMaxIconForWin));
        }
    }
}
