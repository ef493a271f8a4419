using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Processors;
using TelmeRia.Shared.Slot.Controllers.Wins;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Slot.MultiEngine.Controllers;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Common.Win;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Footer.Winline.Controllers;
using TelmeRia.Slot.Slot.Slot141.Engine;
using TelmeRia.Slot.Slot.Slot141.Icons.Timer;
using TelmeRia.Slot.Slot.Slot141.ReSpinCounter;
using TelmeRia.Slot.Slot.Slot320.Response;
using TelmeRia.Slot.Slot.Slot320.StickyFeature;
using TelmeRia.Slot.Slot.Slot321.Timer;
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

      return Task.CompletedTask;
    }
  }
}
