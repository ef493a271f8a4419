/*
 * Regular reel-stop action provider for Slot404 with shorter stop and anticipation delays than the
 * Slot370 base. Outside fast spin it returns the base stop action. During fast spin it builds its
 * own: every reel stops on the current response's view reels, the action waits for the slot to
 * stop, and then it may fade out the start-spin sound. The sound fade depends on the autospin
 * state, wheel-game state and fast-spin state.
 */
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot370.ActionProviders;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot404.FastSpin
{
    public class Slot404RegularStopActionProvider : Slot370RegularStopActionProvider
    {
        private readonly ICondition _isFastSpin;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IReelEngine _reelEngine;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly ICondition _isWheel;
        /// <summary>
        /// These override the base values: 100 for the stop delay and 1000 for the anticipation
        /// delay.
        /// </summary>
        protected override int DelayStop { get; set; } = 100;
        protected override int DelayAnticipation { get; set; } = 1000;

        public Slot404RegularStopActionProvider(IResponseProvider<SpinResponse> responseProvider,
            IReelEngine reelEngine,
            IReelSoundModel soundModel, ISlotStateProvider slotStateProvider,
            IAnticipationProvider anticipationProvider, IStageHolder stageHolder, IConditionProvider conditionProvider, IList<ILandingAnimator> landingAnimators)
            : base(responseProvider, reelEngine, soundModel, slotStateProvider, anticipationProvider, stageHolder, conditionProvider, landingAnimators)
        {
            _responseProvider = responseProvider;
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _slotStateProvider = slotStateProvider;
            _isFastSpin = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
            _isWheel = conditionProvider.GetCondition<ICondition>("IS_WHEEL_GAME");
        }
        
        protected override AbstractIntervalAction CreateSlotStopAction()
        {
            // The fast-spin condition is checked when the action is created. A change afterwards
            // does not switch an action that has already been built.
            if (!_isFastSpin.IsSatisfied())
            {
                return base.CreateSlotStopAction();
            }
            return FastSpinsSlotStopActionBuilder().Build();
        }
        
        private SlotStopActionBuilder FastSpinsSlotStopActionBuilder()
        {
            // The builder uses the OnDemand build type. Each reel's stop is added at FullReel
            // granularity, using the reel index to pick that reel's symbols from
            // _responseProvider.Current.ViewReels.
            return new SlotStopActionBuilder(_reelEngine, _soundModel, BuildType.OnDemand)
                .AddReelStopAction((rb, reelIndex) =>
                {
                    rb.AddReelStop(_responseProvider.Current.ViewReels[reelIndex]);
                }, BuildType.FullReel)
                .AddWaitSlotStop()
                .AddCustomIf(new FadeStopSoundAction(_soundModel.GetStartSpinSound()), AddFadeStopSoundCondition);
        }

        private bool AddFadeStopSoundCondition()
        {
            // Operator precedence groups this as (!IsAutospins && !wheel) || !fastSpin. For
            // example, autospins on with fast spin on gives false, so there is no fade. Manual
            // spins outside a wheel game give true.
            return !_slotStateProvider.IsAutospins && !_isWheel.IsSatisfied() || !_isFastSpin.IsSatisfied();
        }
    }
}
