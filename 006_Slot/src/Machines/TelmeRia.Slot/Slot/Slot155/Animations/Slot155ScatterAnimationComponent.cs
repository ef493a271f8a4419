/*
 * Scatter animations for a Slot155 multi-engine N-ways slot. The scatter line animation is wrapped
 * between enabling and disabling the anim reel engine and gets the scatter icon indexes from the
 * slot params. Reel stops give landing animators the stop response first, then build one
 * sequential anticipated stop per engine, combined through MultiEngineUtils.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.NWays;
using TelmeRia.Slot.Slot.Slot155.Animations.Actions;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot155.Animations
{
    internal class Slot155ScatterAnimationComponent : MultiEngineNWaysScatterAnimationComponent
    {
        private readonly AnimMultiReelEngineComponent _animMultiReelEngineComponent;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private SoundPlayerNode _anticipationSound;
        
        public Slot155ScatterAnimationComponent(AnimMultiReelEngineComponent animMultiReelEngineComponent,
                                          IList<ILandingAnimator> landingAnimators)
        {
            _animMultiReelEngineComponent = animMultiReelEngineComponent;
            _landingAnimators = landingAnimators;
        }
        
        public override void Initialize()
        {
            base.Initialize();
            // Loaded after base initialization; every per-engine stop action gets this sound.
            _anticipationSound = MachineEnvironment.SoundsScene.FindById<AbstractNode>("anticipationStart").ExtractSound();
        }
        
        /// <summary>
        /// The regular sound model supplies both the win sound and the start-spin sound. Scatter
        /// icons are reduced to their icon indexes, for example icons with indexes 10 and 11 become
        /// [10, 11].
        /// </summary>
        protected override AbstractIntervalAction BuildScatterLineAnimation(TelmeRia.Core.ReelNetAPI.SpinResponse response)
            => new SeriesAction(
                _animMultiReelEngineComponent.EnableAnimEngine,
                new Slot155ScatterLineAction(
                    MachineEnvironment.ReelEngine,
                    response.ViewReels,
                    response.WinLines,
                    MachineEnvironment.LineModel,
                    MachineEnvironment.LineRenderObject,
                    GetRegularSpinConfig(),
                    "repeated",
                    GetRegularSoundModel().GetWinSound(),
                    GetRegularSoundModel().GetStartSpinSound(),
                    MachineEnvironment.SlotParams.ScatterIcons.Select(icon => icon.IconIndex).ToList()
                ),
                _animMultiReelEngineComponent.DisableAnimEngine
            );

        /// <summary>
        /// Landing animators receive the Stop state before the stop actions are built, as in the
        /// regular-spin component.
        /// </summary>
        protected override AbstractIntervalAction CreateSlotStopAction(TelmeRia.Core.ReelNetAPI.SpinResponse response)
        {
            BaseLandingAnimator.ProcessResponse(GameStateMachine.Stop, _landingAnimators);
            
            // Maps an engine index to a stop action using that engine's sub-view reels, spin
            // config, anticipation config and anticipator, plus the shared landing animators and
            // sound.
            var action = new System.Func<int, AbstractIntervalAction>(i =>
                new SequentialAnticipatedSlotStopActionWithLandingAnimation(
                    i,
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(),
                    MachineEnvironment.AnticipatorActivator[i],
                    _landingAnimators,
                    true,
                    _anticipationSound
                )
            );

            return MultiEngineUtils.CreateActicipationAllEnginesParallelAction(_reelEngines, _gameConfigs, action);
        }
    }
}
