/*
 * Provides regular-spin animations for a multi-engine machine. The start-spin action and the
 * win-line action each run one per-engine action on every reel engine in parallel. The win-line
 * action is kept in _scaleAction so a ReelIconsChanged event can cut it short. Subscribe and
 * Unsubscribe add and remove that listener on the machine's event aggregator.
 */
using TelmeRia.Core;
using TelmeRia.Core.AnimationActivators;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.Events.SkuGames;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Lines;
using TelmeRia.Slot.Actions.Scale;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.MultiEngine.Actions.Scale;
using TelmeRia.Slot.Slot.Slot125;
using TelmeRia.Slot.SlotCommon;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot370.Animations
{
    internal class Slot370RegularSpinAnimationComponent : MultiEngineScaleRegularSpinAnimationComponent,
        IListener<Slot125Events.ReelIconsChanged>
    {
        private AbstractIntervalAction _scaleAction;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        
        public Slot370RegularSpinAnimationComponent(IResponseProvider<SpinResponse> responseProvider)
        {
            _responseProvider = responseProvider;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            MachineEnvironment.EventAggregator.AddListener(this);
        }

        public override void Unsubscribe()
        {
            MachineEnvironment.EventAggregator.RemoveListener(this);
            base.Unsubscribe();
        }

        public void Handle(Slot125Events.ReelIconsChanged message)
        {
            // If no line animation is stored, or it was already ended, there is nothing to stop.
            if (_scaleAction == null) return;
            _scaleAction.End();
            // Clearing the field keeps a second icon change from ending the same action twice.
            _scaleAction = null;
        }

        protected override AbstractIntervalAction CreateStartSpinAnimation()
        {
            // Each engine gets its own anticipation and spin config, but all engines share the
            // regular start-spin sound.
            return MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i => new StartSpinAction(_reelEngines[i], null, _gameConfigs[i]
                .AnticipationConfig, GetRegularSoundModel().GetStartSpinSound(), MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i])){});
        }

        protected override Vector2D GetOriginShift(AbstractNode holder, int engineIndex)
        {
            // Only engine 0 is shifted, by the holder's full height on the y axis. For example, a
            // 300-high holder gives (0, 300), while every other engine uses zero.
            return engineIndex == 0 ? new Vector2D(0, holder.BoundingRect.Height) : Vector2D.Zero;
        }

        protected override AbstractIntervalAction CreateLineAnimation(SpinResponse response, IReelSoundModel soundModelFactory)
        {
            // The action is stored and returned in one expression. Reels and win lines come from
            // the provider's current response, not from the response parameter.
            return _scaleAction  = MultiEngineUtils.CreateAllEnginesParallelAction(_reelEngines, i => new RegularSpinScaleAction(_reelEngines[i], 
                _responseProvider.Current.ViewReels, _responseProvider.Current.WinLines, 
                MultiEngineUtils.GetSpinConfig(_slotState, _gameConfigs[i]), 
                "repeated", _multiWildsIndexes[i], _multiBonusIndexes[i], _multiScattersIndexes[i], 
                soundModelFactory.GetWinSound(), _objectsToScale[i]){});
        }
    }
}
