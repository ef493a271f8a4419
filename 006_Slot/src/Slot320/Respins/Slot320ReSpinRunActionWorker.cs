/*
 * Runs the current slot action for a respin. The footer stays in busy stop while the action plays
 * and switches to busy spin once the action completes.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Footer;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot320.Respins
{
  public class Slot320ReSpinRunActionWorker : IWorker
  {
    private readonly ISpinStopFooter _footer;
    private readonly IFramePulse _framePulse;
    private readonly ISlotActionProvider _actionProvider;

    public Slot320ReSpinRunActionWorker(
      ISpinStopFooter footer,
      IFramePulse framePulse,
      ISlotActionProvider actionProvider)
    {
      _footer = footer;
      _framePulse = framePulse;
      _actionProvider = actionProvider;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
      _footer.ToBusyStop();

      await _framePulse.StartActionAsync(_actionProvider.GetAction(), token);

      // Reached only if the awaited action completes. An exception from the action leaves the
      // footer in busy stop.
      _footer.ToBusySpin();
    }
  }
}
