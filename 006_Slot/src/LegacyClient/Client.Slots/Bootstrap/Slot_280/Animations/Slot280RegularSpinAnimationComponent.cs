/*
 * Drives Slot280's regular spin animation across every reel engine in parallel. It starts all
 * engines with base-game music, waits for them all to stop, and then plays per-engine win-line
 * animations with an extra win sound. It keeps the last line animation it built and listens for
 * game-mode changes, so it can end that animation when the mode switches. Initialize must run
 * before any line animation is built, because the win sound is looked up there.
 */
using TelmeRia.Core.Lines;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelsSceneObjects;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Stop;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Lines;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot280.Animations.Actions;
using TelmeRia.Slot.Slot.Slot280.Events;
using TelmeRia.Slot.Slot.Slot280.Music;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot280.Animations
{
    internal class Slot280RegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent,
        IListener<Slot280Events.GameModeChanged>
    {
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot280GameMusicController _gameMusicProvider;
        /// <summary>
        /// Set in Initialize and passed to every per-line action as its extra win sound.
        /// </summary>
        private SoundPlayerNode _winSound;
        /// <summary>
        /// The most recent line animation returned to the base class. Mode-change handling uses it
        /// to stop that animation early.
        /// </summary>
        private AbstractIntervalAction _lineAnimation;

        public Slot280RegularSpinAnimationComponent(ISlotSceneProvider sceneProvider,
            IEventAggregator eventAggregator, Slot280GameMusicController gameMusicProvider)
        {
            _sceneProvider = sceneProvider;
            _eventAggregator = eventAggregator;
            _gameMusicProvider = gameMusicProvider;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Finds the node with id "all_icon_win" in the sound scene and takes its sound.
            _winSound = _sceneProvider.SoundScene.FindById<AbstractNode>("all_icon_win").GetSound();
        }

        public override void Subscribe()
        {
            base.Subscribe();
            // The base subscription runs first. In Unsubscribe the listener is removed before the
            // base unsubscribe runs, so the two are undone in reverse order.
            _eventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            _eventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        public void Handle(Slot280Events.GameModeChanged message)
        {
            // If no line animation was built, or it was already cleared, this does nothing.
            // Otherwise the running animation is ended and the reference is dropped, so a later
            // mode change will not end it again.
            _lineAnimation?.End();
            _lineAnimation = null;
        }

        protected override AbstractIntervalAction WaitSlotAction
        {
            get
            {
                // Completes only when every engine has stopped, because one WaitForSlotStop per
                // engine runs in parallel.
                return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines,
                    i => new WaitForSlotStop(_reelEngines[i]));
            }
        }

        protected override AbstractIntervalAction CreateStartSpinAnimation()
        {
            // Every engine gets the same base-game music, its own line renderer and anticipation
            // config, and a spin config chosen from the current slot state and that engine's game
            // config.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines,
                i => new StartSpinAction(_reelEngines[i], null, _gameConfigs[i].AnticipationConfig,
                    _linesRenderObjects[i], _gameMusicProvider.GetBaseGameMusic(),
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i])));
        }

        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response,
            IReelSoundModel soundModelFactory)
        {
            // The assignment stores the parallel action before returning it. The sound model's win
            // sound becomes each engine's blink sound, and the scene's "all_icon_win" sound
            // becomes its extra per-line sound.
            return _lineAnimation = MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines,
                i => new Slot280RegularSpinLineAction(_reelEngines[i], _responseHolder.SubViewReels[i],
                    _responseHolder.SubWinLines[i], _slotParams.MultiLineModels[i], _linesRenderObjects[i],
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]), "repeated",
                    _multiWildsIndexes[i], _multiBonusIndexes[i], _multiScattersIndexes[i],
                    soundModelFactory.GetWinSound(), _winSound));
        }
    }
}
