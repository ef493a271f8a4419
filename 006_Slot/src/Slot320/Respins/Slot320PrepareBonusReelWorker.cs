/*
 * Prepares the bonus reel by setting the footer to busy stop and removing sticked icons, finishing
 * synchronously.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot141.Engine;
using TelmeRia.Slot.Slot.Slot320.Response;
using TelmeRia.Slot.Slot.Slot320.StickyFeature;
using Monosyne;
using Monosyne.Ext;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot320.Respins
{
  public class Slot320PrepareBonusReelWorker : IWorker
  {
    private readonly ISpinStopFooter _footer;
    private readonly Slot320StickyIconsController _stickyIconsController;

    public Slot320PrepareBonusReelWorker(
      ISpinStopFooter footer,
      Slot320StickyIconsController stickyIconsController)
    {
      _footer = footer;
      _stickyIconsController = stickyIconsController;
    }

    public Task DoWorkAsync(CancellationToken token)
    {
      _footer.ToBusyStop();

      _stickyIconsController.RemoveStickedIcons();

      // All work is synchronous, so an already completed task is returned and the token is not
      // consulted.
      return Task.CompletedTask;
    }
  }
}
