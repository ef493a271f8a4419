/*
 * Customizes the regular spin's start, stop and line animations across every reel engine. While
 * this component is subscribed, a PrepareForFeatureSpin message makes the next start-spin use the
 * free-spin start sound. The flag is cleared as soon as that start animation is built. Start
 * actions for all engines run as one parallel action with a delay argument of 600, and stop
 * actions are chained engine by engine in series. Both line animations defer to
 * Slot167AnimationProviderComponent, with the base action as the fallback.
 */
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Core;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common;
using TelmeRia.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot167.Animation
{
    internal class Slot167RegularSpinAnimationComponent :
        MultiEngineRegularSpinAnimationComponent,
        IListener<Slot167Events.PrepareForFeatureSpin>
    {
        private readonly Slot167AnimationProviderComponent _animationProvider;
        private readonly IEventAggregator _eventAggregator;
        /// <summary>
        /// This is a one-shot flag: Handle sets it, and the next CreateStartSpinAnimation reads and
        /// resets it.
        /// </summary>
        private bool _isNextSpinFeatured;

        public Slot167RegularSpinAnimationComponent(
            Slot167AnimationProviderComponent animationProvider,
            IEventAggregator eventAggregator)
        {
            _animationProvider = animationProvider;
            _eventAggregator = eventAggregator;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // The listener is added after base subscription and removed before base
            // unsubscription, so the two steps mirror each other.
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        protected override AbstractIntervalAction CreateStartSpinAnimation()
        {
            var sound = _isNextSpinFeatured
                ? MachineEnvironment.FreeSpinSoundModel.GetStartSpinSound()
                : GetRegularSoundModel().GetStartSpinSound();
            // The flag is cleared here so only one start-spin gets the free-spin sound. The sound
            // chosen above is captured once and shared by every engine's StartSpinAction.
            _isNextSpinFeatured = false;
            return MultiEngineUtils
                .CreateAllEnginesParallelActionWithDelay(
                    _reelEngines,
                    i => new StartSpinAction(
                        _reelEngines[i],
                        MachineEnvironment.AnticipatorActivator[i],
                        _gameConfigs[i].AnticipationConfig,
                        _linesRenderObjects[i],
                        sound,
                        MultiEngineUtils.GetSpinConfig(
                            _slotState,
                            _gameConfigs[i])),
                    600);
        }

        /// <summary>
        /// Each engine's stop action gets its own view reels, spin config and anticipator, and all
        /// of them use the regular sound model.
        /// </summary>
        protected override AbstractIntervalAction CreateSlotStopAction(
            SpinResponse response) =>
            MultiEngineUtils.CreateAllEnginesSeriesAction(
                _reelEngines,
                i => new SlotStopAction(
                    _reelEngines[i],
                    _responseHolder.SubViewReels[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]),
                    _gameConfigs[i].AnticipationConfig,
                    GetRegularSoundModel(),
                    MachineEnvironment.AnticipatorActivator[i]));

        protected override AbstractIntervalAction CreateLineAnimation(
            SpinResponse response,
            IReelSoundModel soundModelFactory) =>
            _animationProvider.GetLineAnimation(
                soundModelFactory,
                base.CreateLineAnimation(response, soundModelFactory));

        protected override AbstractIntervalAction CreateAutoSpinsLineAnimation(
            SpinResponse response,
            IReelSoundModel soundModelFactory) =>
            _animationProvider.GetLineAnimation(
                soundModelFactory,
                base.CreateAutoSpinsLineAnimation(
                    response,
                    soundModelFactory));

        /// <summary>
        /// The message's contents are not read; any PrepareForFeatureSpin just marks the next spin
        /// as featured.
        /// </summary>
        public void Handle(Slot167Events.PrepareForFeatureSpin message) =>
            _isNextSpinFeatured = true;
    }
}
