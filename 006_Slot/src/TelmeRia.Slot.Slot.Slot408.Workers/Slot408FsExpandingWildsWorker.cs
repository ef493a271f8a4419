/*
 * Plays the free-spin wild step: a nudge first when the spin response carries a mystery icon, then
 * the wild expansion and a fixed pause. The nudge uses the worker's token, while the expansion and
 * pause use the current stage's token, so cancelling the worker token alone still lets the wilds
 * expand.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot408.Model;
using TelmeRia.Slot.Slot.Slot408.NudgeIcons;
using Monosyne;
using Slots.Common.StagesBase;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot408.Workers
{
    public class Slot408FsExpandingWildsWorker : IWorker
    {
        /// <summary>
        /// Pause passed to GameTimer.Wait after the wilds expand.
        /// </summary>
        private const int ExpandWildsDelay = 1000;

        private readonly Slot408NudgeController _nudgeController;
        private readonly IResponseProvider<Slot408MaasSpinModel> _responseProvider;
        private readonly IFramePulse _framePulse;
        private readonly IStageHolder _slotStage;
        
        public Slot408FsExpandingWildsWorker(Slot408NudgeController nudgeController, IResponseProvider<Slot408MaasSpinModel> responseProvider, IFramePulse framePulse, IStageHolder slotStage)
        {
            _nudgeController = nudgeController;
            _responseProvider = responseProvider;
            _framePulse = framePulse;
            _slotStage = slotStage;
        }
        
        public async Task DoWorkAsync(CancellationToken token)
        {
            // An OperationCanceledException from the nudge is swallowed so the expansion below
            // still runs; other exceptions propagate.
            try
            {
                if (_responseProvider.Current.MysteryIcon is not null)
                {
                    await _nudgeController.NudgeFreeSpinsAsync(token);
                }
            }
            catch (System.OperationCanceledException)
            {
            }
            
            await _nudgeController.ExpandWildsAsync(_slotStage.CurrentStage.StageCancellationToken);
            await GameTimer.Wait(ExpandWildsDelay, _framePulse, _slotStage.CurrentStage.StageCancellationToken).WithCancellation(_slotStage.CurrentStage.StageCancellationToken);
        }
    }
}
