/*
 * Starts the mini game in two steps. First it animates the progress bar to the value in the
 * current spin response. Then it opens the mini game popup as a blocking action. Both steps share
 * one cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot307.Minigame.Popup;
using TelmeRia.Slot.Slot.Slot307.Progress;
using Monosyne;
using Slots.Common;
using Slots.Common.BlockingAction;

namespace TelmeRia.Slot.Slot.Slot307.Minigame
{
  public class Slot307StartMiniGameWorker : IWorker
  {
    private readonly IMachineOpenPopupManager _popupManager;
    private readonly ISlot307ProgressController _progressController;
    private readonly Slot307ProgressDataProvider _progressDataProvider;
    public Slot307StartMiniGameWorker(IMachineOpenPopupManager popupManager, 
      ISlot307ProgressController progressController, Slot307ProgressDataProvider progressDataProvider)
    {
      _popupManager = popupManager;
      _progressController = progressController;
      _progressDataProvider = progressDataProvider;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
      // Awaited before the popup opens, so the bar finishes its catch-up animation, or is
      // cancelled, before the mini game popup appears.
      await _progressController.SetProgressAsync(_progressDataProvider.GetData(), token);

      // Opened with the MinigamePopup blocking type; the worker completes only when the popup task
      // completes.
      await _popupManager.OpenPopupAsync<Slot307MiniGamePopupController, Unit, Unit>(Unit.Nothing, token, BlockingActionCommandType.MinigamePopup);
    }
  }
}
