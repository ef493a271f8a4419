/*
 * Drives the regular-spin animations for a multi-engine game with scaling line wins. The spin
 * start is wrapped in a task action that, when run, builds a fast-spin or normal start action for
 * all engines in parallel and logs how long it took. The line animation built for a response is
 * kept in _scaleAction so that a ReelIconsChanged event can end it. The listener for that event is
 * added in Subscribe and removed in Unsubscribe.
 */
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Actions;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.FastSpin.Actions;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.Actions.Lines.Animations;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Scale;
using TelmeRia.Slot.Slot.Slot125;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot404.Animation
{
    /// <inheritdoc />
    internal class Slot404RegularSpinAnimationComponent : MultiEngineScaleRegularSpinAnimationComponent,
        IListener<Slot125Events.ReelIconsChanged>
    {
        /// <summary>
        /// Holds the last line animation from CreateLineAnimation. Handle ends it and resets it to
        /// null, so a later event with no new animation does nothing.
        /// </summary>
        private AbstractIntervalAction _scaleAction;

        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly FastSpinDataProvider _fastSpinDataProvider;
        private readonly IFramePulse _framePulse;

        /// <inheritdoc />
        public Slot404RegularSpinAnimationComponent(
            IResponseProvider<SpinResponse> responseProvider,
            FastSpinDataProvider fastSpinDataProvider,
            IFramePulse framePulse)
        {
            _responseProvider = responseProvider;
            _fastSpinDataProvider = fastSpinDataProvider;
            _framePulse = framePulse;
        }

        /// <inheritdoc />
        public override void Subscribe()
        {
            base.Subscribe();
            // The listener is added after the base setup, and in Unsubscribe it is removed before
            // the base teardown.
            MachineEnvironment.EventAggregator.AddListener(this);
        }

        /// <inheritdoc />
        public override void Unsubscribe()
        {
            MachineEnvironment.EventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        /// <inheritdoc />
        public void Handle(Slot125Events.ReelIconsChanged message)
        {
            if (_scaleAction is null)
            {
                return;
            }

            // End is called on the running line animation when the reel icons change. The field is
            // then cleared so the same action is not ended twice.
            _scaleAction.End();
            _scaleAction = null;
        }

        /// <inheritdoc />
        protected override AbstractIntervalAction CreateStartSpinAnimation()
        {
            // StartAsync is called inside the lambda, so the fast-spin check happens when the
            // action invokes it rather than when this method runs.
            return new LazyTaskAction(async cancellationToken => { await StartAsync(cancellationToken); },
                CancellationToken.None);
        }

        /// <inheritdoc />
        protected override Vector2D GetOriginShift(AbstractNode holder, int engineIndex)
        {
            if (engineIndex != 0)
            {
                return Vector2D.Zero;
            }

            // Only engine 0 is offset, by the full height of its holder's bounding rect. For
            // example, a holder 300 high gives (0, 300).
            return new Vector2D(0, holder.BoundingRect.Height);
        }

        /// <inheritdoc />
        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response,
            IReelSoundModel soundModelFactory)
        {
            // The parallel action is stored before being returned so Handle can end it. Each
            // engine's scale action reads the current response's view reels and win lines.
            return _scaleAction = MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines,
                (index => new RegularSpinScaleAction(_reelEngines[index], _responseProvider.Current.ViewReels,
                    _responseProvider.Current.WinLines,
                    MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[index]), "repeated",
                    _multiWildsIndexes[index], _multiBonusIndexes[index], _multiScattersIndexes[index],
                    soundModelFactory.GetWinSound(), _objectsToScale[index])));
        }

        async Task StartAsync(CancellationToken token)
        {
            var stopWatch = Stopwatch.StartNew();
            // The stopwatch spans this whole await, so the logged milliseconds cover the complete
            // start animation.
            await _framePulse.StartActionAsync(StartSpinAnimation(), CancellationToken.None);
            var elapsedMs = stopWatch.ElapsedMilliseconds;
            Monosyne.Dev.Log.Info($"Start action time: {elapsedMs} ms");
        }

        AbstractIntervalAction StartSpinAnimation()
        {
            // With the fast-spin feature off, the normal start action is used. Otherwise the
            // fast-spin start is used, which also receives each engine's lines render object.
            if (!_fastSpinDataProvider.IsFastSpinFeatureEnabled)
            {
                return CreateBaseStartSpinAnimation();
            }

            return CreateStartFastSpinAnimation();
        }

        AbstractIntervalAction CreateBaseStartSpinAnimation()
        {
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, (i => new StartSpinAction(
                _reelEngines[i], null, null,
                GetRegularSoundModel().GetStartSpinSound(),
                MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]))));
        }

        AbstractIntervalAction CreateStartFastSpinAnimation()
        {
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, (i => new StartFastSpinAction(
                _fastSpinDataProvider, _reelEngines[i], _linesRenderObjects[i],
                GetRegularSoundModel().GetStartSpinSound(),
                MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]))));
        }
    }
}
