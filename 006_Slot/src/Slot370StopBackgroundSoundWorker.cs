/*
 * Fades out the start-spin sound after a spin unless free spins are running or autospins are on.
 * It returns at once, leaving the sound playing, when the response lists free spins with a
 * positive total or when autospins are active. Otherwise it starts a fade-stop action on the frame
 * pulse.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions.Sounds;
using TelmeRia.Slot.Common.Infra;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;
using Slots.Common.Helpers;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot370.Workers
{
    public class Slot370StopBackgroundSoundWorker: IWorker
    {
        private readonly IReelSoundModel _soundModel;
        private readonly IFramePulse _framePulse;
        private readonly ISlotStateProvider _slotStateProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        
        public Slot370StopBackgroundSoundWorker(IReelSoundModel soundModel, IFramePulse framePulse, ISlotStateProvider slotStateProvider, IResponseProvider<SpinResponse> responseProvider)
        {
            _soundModel = soundModel;
            _framePulse = framePulse;
            _slotStateProvider = slotStateProvider;
            _responseProvider = responseProvider;
        }
        
        public Task DoWorkAsync(CancellationToken token)
        {
            // Both checks must pass: a non-empty FreeSpins list with TotalFreeSpins of 0 still
            // reaches the fade.
            if (_responseProvider.Current.FreeSpins.Count > 0 && _responseProvider.Current.TotalFreeSpins > 0)
            {
                return Task.CompletedTask;
            }
            
            if (!_slotStateProvider.IsAutospins)
            {
                // The returned task ends when the fade action finishes.
                return _framePulse.StartActionAsync(new FadeStopSoundAction(_soundModel.GetStartSpinSound()), token);
            }
            
            return Task.CompletedTask;
        }
    }
}
