/*
 * Builds the Slot 231 bonus-round animations for every reel engine. For the bonus win, each engine
 * gets its own Slot179 bonus line action and all engines run in parallel. For the reel stop, each
 * engine gets a Slot196 stop action, and these run as an anticipated series. The landing animators
 * passed to the constructor are first handed the Stop state and then given to every stop action.
 * The anticipation sound is looked up once in Initialize and supplied through an overridable hook.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot231.ReelAnimationComponents
{
    internal class Slot231BonusAnimationComponent : MultiEngineBonusAnimationComponent
    {
        protected readonly IList<ILandingAnimator> LandingAnimators;
        /// <summary>
        /// Set in Initialize from the "anticipationStart" sound node, so it is null until
        /// Initialize has run.
        /// </summary>
        private SoundPlayerNode _anticipationSound;

        public Slot231BonusAnimationComponent(
            IList<ILandingAnimator> landingAnimators)
        {
            LandingAnimators = landingAnimators;
        }

        public override void Initialize()
        {
            base.Initialize();
            _anticipationSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>("anticipationStart")
                .ExtractSound();
        }

        /// <summary>
        /// Engine index i selects the engine, its view reels, win lines, line model, line render
        /// object and game config. The bonus icon indexes come from that engine's slot params.
        /// "repeated" is passed to the line action as it stands.
        /// </summary>
        protected override AbstractIntervalAction CreateBonusAnimation(SpinResponse r)
        {
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i =>
                new Slot179.Animations.Actions.Slot179BonusLineAction(
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    _responseHolder.SubWinLines[i],
                    _slotParams.MultiLineModels[i],
                    _linesRenderObjects[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    "repeated",
                    GetRegularSoundModel().GetWinSound(),
                    _slotParams.Params[i].BonusIcons.Select(icon => icon.IconIndex).ToList()
                )
            );
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponse r)
        {
            // The landing animators are given the Stop state before the stop actions that use them
            // are built.
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, LandingAnimators);
            // The series helper receives the game configs as well as the engines, so it can use
            // their anticipation settings while it chains the per-engine stop actions.
            return MultiEngineUtils.CreateAnticipationAllEnginesSeriesAction(_reelEngines, _gameConfigs, i =>
                new Slot196.Animations.Slot196SlotStopAction(
                    i,
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(),
                    MachineEnvironment.AnticipatorActivator[i],
                    LandingAnimators,
                    true,
                    GetAnticipatorSound())
            );
        }

        /// <summary>
        /// Subclasses can override this to supply a different sound for the stop actions. By
        /// default it returns the sound found in Initialize.
        /// </summary>
        protected virtual SoundPlayerNode GetAnticipatorSound()
        {
            return _anticipationSound;
        }
    }
}
