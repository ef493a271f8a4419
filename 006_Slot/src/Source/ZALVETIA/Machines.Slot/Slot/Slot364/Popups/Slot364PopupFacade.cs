/*
 * Opens the Slot364 start and end free-spins popups through the machine popup manager, each as its
 * own controller taking and returning Unit. Both calls pass the current stage's cancellation token
 * (read when the method runs), the Machine blocking command type, a true flag and the Progression
 * source. They return the manager's task so callers can await the popup.
 */
using TelmeRia.Slot.Slot.Slot275.FreeSpins;
using Monosyne;
using Slots.Common.BlockingAction;
using Slots.Common.StagesBase;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot364.Popups
{
    public class Slot364PopupFacade : ISlot275PopupFacade
    {
        private readonly IMachineOpenPopupManager _openPopupManager;
        private readonly IStageHolder _stage;
        private CancellationToken Token => _stage.CurrentStage.StageCancellationToken;
        public Slot364PopupFacade(IMachineOpenPopupManager openPopupManager, IStageHolder stage)
        {
            _openPopupManager = openPopupManager;
            _stage = stage;
        }
        public Task ShowStartPopupAsync()
        {
            return _openPopupManager.OpenPopupAsync<Slot364StartFreeSpinsPopupController, Unit, Unit>(
                    Unit.Nothing,
                    Token,
                    BlockingActionCommandType.Machine, true,
                    BlockingActionSource.Progression
                );
        }
        public Task ShowEndPopupAsync()
        {
            return _openPopupManager.OpenPopupAsync<Slot364EndFreeSpinsPopupController, Unit, Unit>(
                    Unit.Nothing,
                    Token,
                    BlockingActionCommandType.Machine, true,
                    BlockingActionSource.Progression
                );
        }
    }
}
