/*
 * Builds the interval action that stops the reels after a spin. For each reel it starts
 * anticipation and, if that reel has anticipation, waits first. It then stops the reel on the
 * current response's symbols. Next it either pauses a fixed delay or waits for the reel to settle,
 * depending on whether the next reel has anticipation. After every reel has stopped, it appends a
 * start-spin sound action whose kind depends on autospin mode.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.Anticipation;
using TelmeRia.Shared.Slot.Anticipation.Config;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot288.Config.Reel;
using Monosyne.Actions.Interval;
using Slots.Common.StagesBase;
using TelmeRia.Core.Actions;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.RespinsSlot;
using TelmeRia.Slot.Actions.Sounds;

namespace TelmeRia.Slot.Slot.Slot288
{
    public class Slot288SlotStopActionProvider : ISlotActionProvider
    {
        private readonly IReelEngine _reelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly IAnticipationConfig _anticipationConfig;
        private readonly IStageHolder _stageHolder;
        /// <summary>
        /// Delay used for anticipated reels except on a respins start, where the anticipation
        /// config's Duration is used instead.
        /// </summary>
        private readonly int _fsAnticipationDuration;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IAnticipationProvider _anticipationProvider;
        private readonly ISlot288ReelConfig _reelConfig;
        private readonly ISlotStateProvider _stateProvider;
        private ICondition _isRsStart;


        public Slot288SlotStopActionProvider(
            IReelEngine reelEngine,
            IReelSoundModel soundModel,
            IAnticipationConfig anticipationConfig,
            IResponseProvider<SpinResponse> responseProvider,
            IAnticipationProvider anticipationProvider,
            ISlot288ReelConfig reelConfig, 
            ISlotStateProvider stateProvider,
            IStageHolder stageHolder, 
            int fsAnticipationDuration)
        {
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _anticipationConfig = anticipationConfig;
            _stageHolder = stageHolder;
            _fsAnticipationDuration = fsAnticipationDuration;
            _responseProvider = responseProvider;
            _anticipationProvider = anticipationProvider;
            _reelConfig = reelConfig;
            _stateProvider = stateProvider;

            // Wrapped with the response provider so it can be checked without passing responses;
            // it is evaluated each time the per-reel lambda runs.
            _isRsStart = new IsReSpinsStart<SpinResponse>().WrapWithProvider(_responseProvider);
        }

        public AbstractIntervalAction GetAction()
        {
            return new SlotStopActionBuilder(_reelEngine, _soundModel, BuildType.ReelStop)
                .AddReelStopSound()
                .AddReelStopAction((rb, index) =>
                {
                    // Example with five reels and index 2: if reel 3 has anticipation, there is no
                    // fixed delay and the action waits for reel 2 to stop; otherwise ReelStopDelay
                    // is added. For index 4, index + 1 equals ReelCount, so neither step applies.
                    rb.AddStartAnticipation(_anticipationProvider, _stageHolder.CurrentStage.StageCancellationToken).AddDelayIf(_isRsStart.IsSatisfied() ? _anticipationConfig.Duration : _fsAnticipationDuration, () => _anticipationProvider.HasAnticipation(index))
                        .AddReelStop(_responseProvider.Current.ViewReels[index])
                        .AddDelayIf(_reelConfig.ReelStopDelay, () => index + 1 < _reelEngine.ReelConfig.ReelCount && !_anticipationProvider.HasAnticipation(index + 1))
                        .AddWaitReelStopIf(() => index + 1 < _reelEngine.ReelConfig.ReelCount && _anticipationProvider.HasAnticipation(index + 1))
                        .AddStopAllAnticipations();
                }, BuildType.ReelStop)
                .AddWaitSlotStop()
                .AddCustom(GetSoundAction())
                .Build();
        }

        /// <summary>
        /// Chosen when GetAction builds the action. In autospins the start-spin sound is played;
        /// otherwise a FadeStopSoundAction is made for that same sound.
        /// </summary>
        private BaseSoundAction GetSoundAction()
        {
            if(_stateProvider.IsAutospins)
            {
                return new PlaySoundAction(_soundModel.GetStartSpinSound());
            }
            else
            {
                return new FadeStopSoundAction(_soundModel.GetStartSpinSound());
            }
        }
    }
}
