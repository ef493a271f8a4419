/*
 * Wraps the start-game, spin, free-spin and re-spin requests to the Maas API, adding bet data
 * where it is needed. Each method catches RequestAbortedException and awaits the
 * something-went-wrong popup under the current stage's cancellation token. It then throws
 * OperationCanceledException, so callers see an aborted request as a cancellation once the popup
 * is done. Any other exception passes through unchanged.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Slot.Slot.Slot336.Api;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.FreeSpin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.StartGame;
using Monosyne;
using Slots.Common.BlockingAction;
using Slots.Common.Exceptions;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot336.Services
{
    public class Slot336Service : ISlot336Service
    {
        private readonly ISlot336MaasApi _maasApi;
        private readonly IMaasBetService _betService;
        private readonly IMachineOpenPopupManager _openPopupManager;
        private readonly IStageHolder _stageHolder;

        public Slot336Service(
            ISlot336MaasApi maasApi, 
            IMaasBetService betServce,
            IMachineOpenPopupManager openPopupManager,
            IStageHolder stageHolder
        )
        {
            _maasApi = maasApi;
            _betService = betServce;
            _openPopupManager = openPopupManager;
            _stageHolder = stageHolder;
        }

        /// <summary>
        /// The start-game response is fetched first, then the bet list is fetched (passing true)
        /// and attached before returning. A failure in either call means nothing is returned.
        /// </summary>
        public async Task<Slot336MaasStartGameResponse> StartGameAsync()
        {
            try
            {
                // ConfigureAwait(true) resumes on the captured context, so the following bet call
                // and the caller run on the same context.
                var startGame = await _maasApi.GetStartGameAsync().ConfigureAwait(true);
                var bets = await _betService.GetBetsWithCacheAsync(true);
                startGame.Bets = bets;
                return startGame;
            }
            catch (RequestAbortedException)
            {
                await _openPopupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(
                    Unit.Nothing,
                    _stageHolder.CurrentStage.StageCancellationToken,
                    BlockingActionCommandType.BonusStoppingFinished,
                    true,
                    BlockingActionSource.StartGame
                );
        
                // Thrown only after the popup task completes; if awaiting the popup itself fails,
                // that exception propagates instead.
                throw new OperationCanceledException();
            }
        }

        /// <summary>
        /// The bet amount is first exchanged for a bet token, and only the token, request guid and
        /// time reach the spin request.
        /// </summary>
        public async Task<Slot336MaasSpinResponse> SpinAsync(long spinBet, string requestGuid, string requestTime)
        {
            try
            {
                // If this call throws RequestAbortedException, the spin request is never sent and
                // the same popup path runs.
                var token = await _betService.GetBetTokenAsync(spinBet);
                return await _maasApi.SpinAsync(token, requestGuid, requestTime);
            }
            catch (RequestAbortedException)
            {
                await _openPopupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(
                    Unit.Nothing,
                    _stageHolder.CurrentStage.StageCancellationToken,
                    BlockingActionCommandType.BonusStoppingFinished,
                    true,
                    BlockingActionSource.StartGame
                );

                throw new OperationCanceledException();
            }
        }

        /// <summary>
        /// No bet or token is sent here; only the request guid and time are forwarded.
        /// </summary>
        public async Task<Slot336MaasFreeSpinResponse> FreeSpinAsync(string requestGuid, string requestTime)
        {
            try
            {
                return await _maasApi.FreeSpinAsync(requestGuid, requestTime);
            }
            catch (RequestAbortedException)
            {
                await _openPopupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(
                    Unit.Nothing,
                    _stageHolder.CurrentStage.StageCancellationToken,
                    BlockingActionCommandType.BonusStoppingFinished,
                    true,
                    BlockingActionSource.StartGame
                );

                throw new OperationCanceledException();
            }
        }

        /// <summary>
        /// Has the same shape as FreeSpinAsync but returns the re-spin response type.
        /// </summary>
        public async Task<Slot336MaasReSpinResponse> ReSpinAsync(string requestGuid, string requestTime)
        {
            try
            {
                return await _maasApi.ReSpinAsync(requestGuid, requestTime);
            }
            catch (RequestAbortedException)
            {
                await _openPopupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(
                    Unit.Nothing,
                    _stageHolder.CurrentStage.StageCancellationToken,
                    BlockingActionCommandType.BonusStoppingFinished,
                    true,
                    BlockingActionSource.StartGame
                );

                throw new OperationCanceledException();
            }
        }
    }
}
