/*
 * Handles each respin result. It shows the current win on the footer unless the custom
 * end-of-respins condition holds, then awaits the reel state update before switching the view
 * reels.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot320.BonusReel;
using TelmeRia.Slot.Slot.Slot320.Response;

namespace TelmeRia.Slot.Slot.Slot320.Respins
{
  public class Slot320ReSpinsWorker : IWorker
  {
    private readonly ISpinStopFooter _footer;
    private readonly IResponseProvider<SpinResponse> _responseProvider;
    private readonly Slot320ReSpinsReelStateController _reSpinsReelStateController;
    private readonly Slot320MovedPositionViewReelsSwitcher _viewReelsSwitcher;
    private readonly ICondition _endOfReSpins;

    public Slot320ReSpinsWorker(
      ISpinStopFooter footer,
      IConditionProvider conditionProvider,
      IResponseProvider<SpinResponse> responseProvider,
      Slot320ReSpinsReelStateController reSpinsReelStateController,
      Slot320MovedPositionViewReelsSwitcher viewReelsSwitcher)
    {
      // The condition is looked up by name once at construction and evaluated on every run.
      _endOfReSpins = conditionProvider.GetCondition<ICondition>("CustomEndOfRsCondition");

      _footer = footer;
      _responseProvider = responseProvider;
      _reSpinsReelStateController = reSpinsReelStateController;
      _viewReelsSwitcher = viewReelsSwitcher;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
      // The largest of the three win amounts, truncated. For example, 0, 0 and 25.5 shows 25.
      var rsWinAmount = Math.Max(_responseProvider.Current.WinAmount, _responseProvider.Current.FreeSpinsAmount);
      rsWinAmount = Math.Max(rsWinAmount, _responseProvider.Current.CollapsingWinAmount);
      // When the end condition is satisfied, the win is still computed but the footer is left as
      // it was.
      if (!_endOfReSpins.IsSatisfied())
      {
        _footer.SetWin((long)Math.Truncate(rsWinAmount));
      }

      // Switch is called only after the state update finishes.
      await _reSpinsReelStateController.UpdateStateAsync(token);
      _viewReelsSwitcher.Switch();
    }
  }
}
