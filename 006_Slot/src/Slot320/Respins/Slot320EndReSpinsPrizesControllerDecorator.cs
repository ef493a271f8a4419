/*
 * Chooses which popup closes a respins round, and shows the free-spins-won popup. The decorator
 * checks its conditions in a fixed priority: jackpot won, then free spins won with another respins
 * session pending, then free spins won alone. Otherwise it defers to the wrapped end popup
 * controller. Slot320FreeSpinWonController builds start-free-spins popup data from the current and
 * previous responses and opens the popup through the machine popup manager.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Slot.Slot.Slot320.Jackpot;

namespace TelmeRia.Slot.Slot.Slot320.Respins
{
  public class Slot320EndReSpinsPrizesControllerDecorator : IReSpinsEndPopupController
  {
    private readonly Slot320JackpotShowPopupProcessor _jackpotShowPopupProcessor;
    private readonly IFreeSpinStartPopupController _freeSpinStartPopupController;
    private readonly Slot320FreeSpinWonController _freeSpinWonController;
    private readonly IReSpinsEndPopupController _decoreeController;

    private readonly ICondition _fsWonCondition;
    private readonly ICondition _jackpotWonCondition;
    private readonly ICondition _hasNextRsSession;

    public Slot320EndReSpinsPrizesControllerDecorator(
      Slot320JackpotShowPopupProcessor jackpotShowPopupProcessor,
      IFreeSpinStartPopupController freeSpinStartPopupController,
      IReSpinsEndPopupController decoreeController,
      IConditionProvider conditionProvider,
      Slot320FreeSpinWonController freeSpinWonController)
    {
      _jackpotShowPopupProcessor = jackpotShowPopupProcessor;
      _freeSpinStartPopupController = freeSpinStartPopupController;
      _decoreeController = decoreeController;
      _freeSpinWonController = freeSpinWonController;

      _fsWonCondition = conditionProvider.GetCondition<ICondition>("FreeSpinsWon");
      _jackpotWonCondition = conditionProvider.GetCondition<ICondition>("JackpotWon");
      _hasNextRsSession = conditionProvider.GetCondition<ICondition>("HasNextReSpinsSession");
    }

    /// <summary>
    /// Only one popup is shown, because the first satisfied branch returns. A jackpot win takes
    /// precedence even when free spins were also won.
    /// </summary>
    public Task ShowPopupAsync(CancellationToken token)
    {
      if (_jackpotWonCondition.IsSatisfied())
      {
        return _jackpotShowPopupProcessor.ShowPopupAsync(token);
      }

      if (_fsWonCondition.IsSatisfied() && _hasNextRsSession.IsSatisfied())
      {
        return _freeSpinWonController.ShowPopupAsync(token);
      }      
      
      // Reached only when no further respins session is pending, since the combined case has
      // already returned above.
      if (_fsWonCondition.IsSatisfied())
      {
        return _freeSpinStartPopupController.ShowPopupAsync(token);
      }

      return _decoreeController.ShowPopupAsync(token);
    }
  }

  /// <summary>
  /// The decorator uses this when free spins are won while another respins session follows.
  /// </summary>
  public class Slot320FreeSpinWonController
  {
    private readonly IMachineOpenPopupManager _machineOpenPopupManager;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly Shared.Popups.FreeSpins.Data.Calculator.IFreeSpinQuantityCalculator _freeSpinCalculator;

    public Slot320FreeSpinWonController(
      IMachineOpenPopupManager machineOpenPopupManager,
      IResponseProvider<SpinResponse> responseProvider,
      Shared.Popups.FreeSpins.Data.Calculator.IFreeSpinQuantityCalculator freeSpinCalculator)
    {
      _machineOpenPopupManager = machineOpenPopupManager;
      _responseProvider = responseProvider;
      _freeSpinCalculator = freeSpinCalculator;
    }

    /// <summary>
    /// The quantity comes from the calculator unless the first win line is a scatter, whose
    /// FreeSpinsCount then replaces it. For example, calculator 8 and a scatter line with 10 gives
    /// 10.
    /// </summary>
    public Task ShowPopupAsync(CancellationToken token)
    {
      SpinResponse current = _responseProvider.Current;
      SpinResponse previous = _responseProvider.Previous;
      int winTag = _freeSpinCalculator.GetFreeSpinsQuantity();
      Core.ReelNetAPI.Model.Line line = _responseProvider.Current.WinLines.FirstOrDefault();
      if (line != null && line.IsScatter)
      {
        winTag = line.FreeSpinsCount;
      }

      // CurrentFreeSpins defaults to 0 when there is no previous response. The DTO also carries
      // the total free spins, the quantity and the free spin mode id.
      var reSpinPopupData = new Shared.Popups.FreeSpins.Data.Start.StartFreeSpinsPopupDto(previous?.CurrentFreeSpins ?? 0, current.TotalFreeSpins, winTag, current.freeSpinModeId);

      // Opens the multiple-states free spins start popup, enqueued as a blocking action from the
      // Feature source.
      return _machineOpenPopupManager.OpenPopupAsync<
        Shared.Popups.FreeSpins.Structures.MultipleStates.Start.MultipleStatesFreeSpinsStartPopupController,
        Shared.Popups.FreeSpins.Data.Start.StartFreeSpinsPopupDto, Monosyne.Unit>(reSpinPopupData, token, Slots.Common.BlockingAction.BlockingActionCommandType.Enqueue, true, Slots.Common.BlockingAction.BlockingActionSource.Feature);
    }
  }
}
