/*
 * Builds the free-spin reel-stop sequence, with all engines stopping in parallel. For each engine
 * the builder adds the reel-stop sound, then for each reel a delay, a conditional stop onto the
 * response's symbols, a wait for that reel and a stop of all anticipations. It ends by waiting for
 * the whole slot to stop. A reel is not stopped onto new symbols when the shared hold-scat
 * controller reports it as active.
 */
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot317.HoldScat;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot317.ActionProviders.FreeSpins
{
    internal class  Slot317FreeSpinSlotStopActionProvider : ISlotActionProvider
    {
        private readonly IReelSoundModel _soundModel;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IMultiGameConfig _multiGameConfig;
        private readonly IMultiEngineResponseHolder _responseHolder;
        private readonly Slot317HoldScatFeatureController _holdScatFeatureController;

        public Slot317FreeSpinSlotStopActionProvider(IReelSoundModel soundModel, IMultiReelEngine multiReelEngine, IMultiGameConfig multiGameConfig, IMultiEngineResponseHolder responseHolder, Slot317HoldScatFeatureController holdScatFeatureController)
        {
            _soundModel = soundModel;
            _multiReelEngine = multiReelEngine;
            _multiGameConfig = multiGameConfig;
            _responseHolder = responseHolder;
            _holdScatFeatureController = holdScatFeatureController;
        }
        
        private AbstractIntervalAction GetSlotStopAction(int engineIndex)
        {
            // The engine's config is read once and captured by the per-reel lambda below.
            IGameConfig config = _multiGameConfig.GameConfigs[engineIndex];
            return new SlotStopActionBuilder(_multiReelEngine.ReelEngines[engineIndex], _soundModel, BuildType.Parallel)
                   .AddReelStopSound()
                   .AddReelStopAction((rb, reelIndex) =>
                   {
                       // The delay grows with the reel index: with a SpinStopDelay of 0.1, reel 0
                       // waits 0, reel 1 waits 0.1 and reel 2 waits 0.2. Steps within one reel are
                       // built as a sequence, while the reels are built in parallel. The hold-scat
                       // condition is passed as a delegate, so the controller is read when the
                       // builder evaluates it, not fixed here.
                       rb.AddDelay(config.FreeSpinConfig.SpinStopDelay * reelIndex)
                         .AddReelStopIf(_responseHolder.SubViewReels[engineIndex][reelIndex],
                                                                         () => !_holdScatFeatureController.WasActiveForReel(reelIndex))
                       .AddWaitReelStop()
                       .AddStopAllAnticipations();
                   }, BuildType.Sequence)
                   .AddWaitSlotStop()
                   .Build();
        }
        
        public AbstractIntervalAction GetAction()
        {
            return MultiEngineUtils.CreateAllEnginesParallelAction(_multiReelEngine.ReelEngines, i => GetSlotStopAction(i));
        }
    }
}
