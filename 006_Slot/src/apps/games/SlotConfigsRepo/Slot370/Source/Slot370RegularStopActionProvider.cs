/*
 * Builds the reel-stop sequence for a regular spin. For each reel, the sequence starts
 * anticipation using the current stage's cancellation token, then may add an anticipation wait.
 * Next it waits the summed landing-animator delays, stops the reel on the response's view reel,
 * ends all anticipations, and pauses for DelayStop. After every reel, it waits for the whole slot
 * to stop. The stop sound fades out only outside autospins and wheel games.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.LandingAnimator;
using Monosyne.Actions.Interval;
using Monosyne.Components.ResourcesLinker;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Components;
using TelmeRia.Slot.Common.Infra;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot370.ActionProviders
{
    public class Slot370RegularStopActionProvider : ISlotActionProvider
    {
        /// <summary>
        /// This is the only reel index that can receive the extra anticipation delay.
        /// </summary>
        protected const int AnticipatedReel = 3;

        /// <summary>
        /// The stop and anticipation delays are overridable and are passed to AddDelay unchanged.
        /// </summary>
        protected virtual int DelayStop { get; set; } = 250;
        protected virtual int DelayAnticipation { get; set; } = 2500;

        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IReelEngine _reelEngine;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly IAnticipationProvider _anticipationProvider;
        private readonly IStageHolder _stageHolder;
        private readonly IList<ILandingAnimator> _landingAnimators;
        private readonly ICondition _isWheel;

        public Slot370RegularStopActionProvider(IResponseProvider<SpinResponse> responseProvider, IReelEngine reelEngine, IReelSoundModel soundModel,
            ISlotStateProvider slotStateProvider, IAnticipationProvider anticipationProvider, IStageHolder stageHolder, 
            IConditionProvider conditionProvider, IList<ILandingAnimator> landingAnimators)
        {
            _responseProvider = responseProvider;
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _slotStateProvider = slotStateProvider;
            _anticipationProvider = anticipationProvider;
            _stageHolder = stageHolder;
            _landingAnimators = landingAnimators;
            // The condition object is fetched once here, but it is evaluated each time a stop
            // action is built.
            _isWheel = conditionProvider.GetCondition<ICondition>("IS_WHEEL_GAME");
        }

        public AbstractIntervalAction GetAction()
        {
            return CreateSlotStopAction();
        }

        protected virtual AbstractIntervalAction CreateSlotStopAction()
        {
            var builder = new SlotStopActionBuilder(_reelEngine, _soundModel, BuildType.Both)
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) =>
                {
                    rb.AddStartAnticipation(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken)
                        .AddDelayIf(DelayAnticipation, () => _anticipationProvider.HasAnticipation(reelIndex) &&
                                                             reelIndex == AnticipatedReel && !_slotStateProvider.IsFreespins)
                        .AddDelay(_landingAnimators.Sum(l => l.GetDelayForReel(0, reelIndex)))
                        .AddReelStop(_responseProvider.Current.ViewReels[reelIndex])
                        .AddStopAllAnticipations()
                        .AddDelay(DelayStop);
                }).AddWaitSlotStop();

            // Autospin and wheel state are read once, when the action is built.
            if (!_slotStateProvider.IsAutospins && !_isWheel.IsSatisfied())
                builder.AddFadeSlotStopSound();

            return builder.Build();
        }
    }
}
