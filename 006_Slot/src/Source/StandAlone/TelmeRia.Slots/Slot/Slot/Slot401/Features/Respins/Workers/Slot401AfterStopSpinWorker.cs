/*
 * Runs after each respin stops. It does nothing unless the respin model lists new sticky icons.
 * Otherwise it sticks them, awards any social jackpot and then collects cash icons, awaiting each
 * step in turn with the same token.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins.Controller;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.StickyCoins.Providers;
using TelmeRia.Slot.Slot.Slot401.Features.SocialJackpot;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot401.Features.Respins.Workers
{
  public class Slot401AfterStopSpinWorker : IWorker
  {
    private readonly Slot401StickyCoinController _stickyCoinController;
    private readonly Slot401StickyCoinDataProvider _stickyCoinDataProvider;
    private readonly Slot401SocialJackpotController _socialJackpotController;

    public Slot401AfterStopSpinWorker(
      Slot401StickyCoinController stickyCoinController,
      Slot401StickyCoinDataProvider stickyCoinDataProvider,
      Slot401SocialJackpotController socialJackpotController)
    {
      _stickyCoinController = stickyCoinController;
      _stickyCoinDataProvider = stickyCoinDataProvider;
      _socialJackpotController = socialJackpotController;
    }

    public async Task DoWorkAsync(CancellationToken token)
    {
      if (!_stickyCoinDataProvider.GetNewStickyIconsFromRespinModel().Any())
        return;

      // The jackpot award sits between sticking and collecting, so its tally increase finishes
      // before the cash icons are collected.
      await _stickyCoinController.StickNewStickyIconsAsync(token);
      await _socialJackpotController.AwardSocialJackpotAsync(token);
      await _stickyCoinController.CollectCashIconsAsync(token);
    }
  }
}
