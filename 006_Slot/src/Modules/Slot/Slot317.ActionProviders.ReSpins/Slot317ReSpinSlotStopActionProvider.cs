/*
 * Builds the re-spin reel-stop sequence for every engine and combines the sequences into one
 * action. Each engine plays the reel stop sound, then for each reel stops it on the response's sub
 * view reel and waits for it to halt. Both of those steps are skipped for reels the hold-scatter
 * controller reports as active. It then waits for the whole slot to stop and fades the stop sound.
 */
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot317.HoldScat;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot317.ActionProviders.ReSpins
{
    internal class Slot317ReSpinSlotStopActionProvider : ISlotActionProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly Slot317HoldScatFeatureController _holdScatFeatureController;

        public Slot317ReSpinSlotStopActionProvider(IMultiReelEngine multiReelEngine, IReelSoundModel soundModel, IMultiEngineResponseHolder responseHolder, Slot317HoldScatFeatureController holdScatFeatureController)
        {
            _multiReelEngine = multiReelEngine;
            _soundModel = soundModel;
            _responseHolder = responseHolder;
            _holdScatFeatureController = holdScatFeatureController;
        }

        /// <summary>
        /// The conditions are lambdas, so WasActiveForReel is asked while the action runs, not when
        /// it is built. The controller is queried by reel index alone, so the same reel position on
        /// every engine gets the same answer.
        /// </summary>
        private AbstractIntervalAction GetSlotStopAction(int engineIndex)
        {
            return new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel, BuildType.WinLines)
                .AddReelStopSound()
                .AddReelStopAction((rb, reelIndex) => rb
                    .AddReelStopIf(_responseHolder.SubViewReels[engineIndex][reelIndex], () => !_holdScatFeatureController.WasActiveForReel(reelIndex))
                    .AddWaitReelStopIf(() => !_holdScatFeatureController.WasActiveForReel(reelIndex)), BuildType.WinLines)
                .AddWaitSlotStop()
                .AddFadeSlotStopSound()
                .Build();
        }

        public AbstractIntervalAction GetAction()
        {
            return _multiReelEngine.ReelEngines.CreateAllEnginesParallelAction(GetSlotStopAction);
        }
    }
}
