/*
 * Supplies the reel-stop action for regular spins. When the "IsFastSpinEnabled" condition holds,
 * it uses a faster stop sequence; otherwise it defers to the inherited Slot377 sequence. The fast
 * sequence stops each reel on the symbols of the current spin response without waiting between
 * reels. It then waits for the whole slot to stop, and fades the start-spin sound only when the
 * fade check passes. The fields here copy constructor arguments that the base class also receives,
 * so the fast path can use them.
 */
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot377.ActionProviders;
using TelmeRia.Slot.Slot.Slot377.Configs;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;
using TelmeRia.Slot.Slot.Slot377.Features.Precog;

namespace TelmeRia.Slot.Slot.Slot411.ActionProviders
{
    public class Slot411RegularStopActionProvider : Slot377RegularStopActionProvider
    {
        private readonly IReelEngine _reelEngine;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IReelSoundModel _soundModel;
        private readonly ICondition _isFastSpin;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot411RegularStopActionProvider(
            IResponseProvider<SpinResponse> responseProvider,
            IReelEngine reelEngine,
            IReelSoundModel soundModel,
            ISlotStateProvider slotStateProvider, 
            IAnticipationProvider anticipationProvider,
            IAnticipationConfig anticipationConfig, 
            IStageHolder stageHolder,
            Slot377IconsConfig iconsConfig, 
            Slot377PrecogController precogController,
            IConditionProvider conditionProvider)
            : base(
                responseProvider,
                reelEngine,
                soundModel,
                slotStateProvider, anticipationProvider, anticipationConfig, stageHolder, iconsConfig, precogController)
        {
            // Looked up once by name; the same condition object is queried on every stop build and
            // again inside the fade check.
            _isFastSpin = conditionProvider.GetCondition<ICondition>("IsFastSpinEnabled");
            _responseProvider = responseProvider;
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _slotStateProvider = slotStateProvider;
        }

        protected override AbstractIntervalAction CreateSlotStopAction()
        {
            // Decided each time a stop action is created, so a change to fast spin between spins
            // takes effect on the next stop.
            if (!_isFastSpin.IsSatisfied())
            {
                return base.CreateSlotStopAction();
            }
            return FastSpinsSlotStopActionBuilder()
                .Build();
        }
        
        private SlotStopActionBuilder FastSpinsSlotStopActionBuilder()
        {
            return new SlotStopActionBuilder(_reelEngine, _soundModel, BuildType.FastSpin)
                .AddReelStopAction((rb, reelIndex) =>
                {
                    // reelIndex indexes the current response's ViewReels, so the response must
                    // hold an entry for every reel the builder stops.
                    rb.AddReelStop(_responseProvider.Current.ViewReels[reelIndex]);
                }, BuildType.StopWithoutWait)
                .AddWaitSlotStop()
                .AddCustomIf(new FadeStopSoundAction(_soundModel.GetStartSpinSound()),
                    CanFadeSoundCondition);
        }

        /// <summary>
        /// Passed to the builder as a method rather than a value, so it is evaluated whenever the
        /// builder checks it, not when the sequence is built.
        /// </summary>
        private bool CanFadeSoundCondition()
        {
            // True unless autospins are running while fast spin is enabled.
            return !_slotStateProvider.IsAutospins || !_isFastSpin.IsSatisfied();
        }
    }
}
