/*
 * Asks the server to start the game on the current slot and converts the reply into the game's own
 * StartGameResponse type. The embedded SpinResponse is pushed into the shared response holder
 * before the converted result is returned, so later spin logic starts from that state. If the
 * request is aborted, a blocking "something went wrong" popup is awaited and the caller then
 * receives a cancellation instead.
 */
using System;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using Monosyne;
using Slots.Common.API.Model.Machine;
using Slots.Common.BlockingAction;
using Slots.Common.Exceptions;
using Slots.Common.StagesBase;

namespace TelmeRia.Shared.Slot.SpinRequestor.Start
{
    /// <summary>
    /// Performs the start-game request for a slot. It holds no state apart from its injected
    /// collaborators.
    /// </summary>
    public class SlotStartGameRequestor : ISlotStartGameRequestor
    {
        private readonly IStageHolder _stageHolder;
        private readonly IMachineOpenPopupManager _openPopupManager;
        private readonly ISpinFacadeProvider _spinFacadeProvider;
        private readonly ICurrentSlotIdStorage _machineIdProvider;
        private readonly ResponseConverter _responseConverter;
        private readonly TelmeRia.Core.BaseGame.GameStateMachine.ResponseHolder<SpinResponse> _responseHolder;

        public SlotStartGameRequestor(IStageHolder stageHolder,
            IMachineOpenPopupManager openPopupManager,
            ISpinFacadeProvider spinFacadeProvider,
            ICurrentSlotIdStorage machineIdProvider,
            ResponseConverter responseConverter,
            TelmeRia.Core.BaseGame.GameStateMachine.ResponseHolder<SpinResponse> responseHolder)
        {
            _stageHolder = stageHolder;
            _openPopupManager = openPopupManager;
            _spinFacadeProvider = spinFacadeProvider;
            _machineIdProvider = machineIdProvider;
            _responseConverter = responseConverter;
            _responseHolder = responseHolder;
        }

        public async Task<TelmeRia.Core.ReelNetAPI.StartGameResponse> DoStart()
        {
            try
            {
                var response = await _spinFacadeProvider.SpinFacade.StartGameAsync(_machineIdProvider.CurrentSlotId);
                // Converts the API-model StartGameResponse into the ReelNetAPI StartGameResponse;
                // the two types share a name but come from different namespaces.
                var result =
                    _responseConverter.Convert<Slots.Common.API.Model.Machine.StartGameResponse,
                        TelmeRia.Core.ReelNetAPI.StartGameResponse>(response);
                // The holder is fed before returning, so by the time DoStart completes, the start
                // state is already available to whatever reads the holder.
                _responseHolder.PushResponse(result.SpinResponse);
                return result;
            }
            catch (RequestAbortedException)
            {
                // The popup is awaited under the current stage's token, so the cancellation below
                // is thrown only after the popup finishes or the stage cancels it.
                await _openPopupManager.OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(Unit.Nothing,
                    _stageHolder.CurrentStage.StageCancellationToken,
                    BlockingActionCommandType.MultiEngine, true, BlockingActionSource.Slot);
                // Replaces the abort with OperationCanceledException, so callers handle it like a
                // normal cancellation. Any other exception propagates unchanged.
                throw new OperationCanceledException();
            }
        }
    }
}
