/*
 * Builds the reel-stop animation for a regular spin from the current spin response. Each reel
 * plays its stop sound, waits a delay of 100, stops on its column of the response's ViewReels and
 * waits for that stop. The action then waits for the whole slot to stop.
 */
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Common.Infra;
using TelmeRia.Slot.Slot.Slot332.Model;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Slot.Slot332.ActionProvider
{
    public class Slot332RegularStopActionProvider : ISlotActionProvider
    {
        private readonly IReelEngine _reelEngine;
        private readonly IReelSoundModel _soundModel;
        private readonly ISlotStateProvider _stateProvider;
        private readonly IResponseProvider<Slot332MaasSpinModel> _responseProvider;

        public Slot332RegularStopActionProvider(IReelEngine reelEngine, IReelSoundModel soundModel, 
            ISlotStateProvider stateProvider, IResponseProvider<Slot332MaasSpinModel> responseProvider)
        {
            _reelEngine = reelEngine;
            _soundModel = soundModel;
            _stateProvider = stateProvider;
            _responseProvider = responseProvider;
        }

        public AbstractIntervalAction GetAction()
        {
            return CreateDefaultStopAction();
        }
        
        private AbstractIntervalAction CreateDefaultStopAction()
        {
            // During autospins the fading slot-stop sound is left out. Otherwise it is appended
            // after the common steps.
            return _stateProvider.IsAutospins
                ? GetDefaultSlotStopAction().Build()
                : GetDefaultSlotStopAction().AddFadeSlotStopSound().Build();

            // A local function, so each branch builds a fresh builder. Current is read inside the
            // per-reel lambda, not when the builder is created, so a reel index must exist in
            // ViewReels when that lambda runs.
            SlotStopActionBuilder GetDefaultSlotStopAction() => new SlotStopActionBuilder(_reelEngine, _soundModel)
                .AddReelStopSound()
                .AddReelStopAction((rb, id) => rb.AddDelay(100)
                    .AddReelStop(_responseProvider.Current.ViewReels[id])
                    .AddWaitReelStop())
                .AddWaitSlotStop();
        }
    }
}
