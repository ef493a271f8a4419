/*
 * Runs the fly-icons animation and then updates the bowls for the current spin. The bowl milestone
 * cache is refreshed first. Both awaits use the current stage's cancellation token rather than the
 * worker token. Cancellation ends the work quietly, and any other exception goes to the error
 * handler.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Slot.Slot370.ErrorHandling;
using TelmeRia.Slot.Slot.Slot390.FlyIcons;
using TelmeRia.Slot.Slot.Slot390.Model;
using TelmeRia.Slot.Slot.Slot390.Progression;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot390.Workers
{
    public class Slot390FlyIconsWorker : IWorker
    {
        private readonly Slot390FlyIconsController _flyIconsController;
        private readonly Slot390BowlsController _bowlController;
        private readonly IResponseProvider<Slot390MaasSpinModel> _responseProvider;
        private readonly Slot370ErrorHandler _errorHandler;
        private readonly IStageHolder _stageHolder;

        public Slot390FlyIconsWorker(Slot390FlyIconsController flyIconsController, Slot390BowlsController bowlController,
            IStageHolder stageHolder, IResponseProvider<Slot390MaasSpinModel> responseProvider, Slot370ErrorHandler errorHandler)
        {
            _flyIconsController = flyIconsController;
            _bowlController = bowlController;
            _stageHolder = stageHolder;
            _responseProvider = responseProvider;
            _errorHandler = errorHandler;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            try
            {
                // Refreshed before any animation, so the bowl update that follows works from fresh
                // milestone data.
                _bowlController.UpdateMilestonesCache();
                // True only when there is a current response and both its respin mode and respin
                // count are above zero. If either is zero, or there is no response, the flag is
                // false.
                var isRespinMode = _responseProvider.Current?.RespinMode > 0 && _responseProvider.Current?.ReSpinCount > 0;
                // The bowls update only after the flying icons finish.
                await _flyIconsController.FlyAsync(_stageHolder.CurrentStage.StageCancellationToken);
                await _bowlController.UpdateBowlsAsync(_stageHolder.CurrentStage.StageCancellationToken, isRespinMode);
            }
            catch (System.OperationCanceledException) {}
            catch (System.Exception e)
            {
                // This is the only place the worker's own token is used.
                await _errorHandler.Handle(e, token);
            }
        }
    }
}
