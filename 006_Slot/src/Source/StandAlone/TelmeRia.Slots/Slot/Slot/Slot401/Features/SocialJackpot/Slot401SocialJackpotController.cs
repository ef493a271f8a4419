/*
 * Awards a social jackpot won on the current spin. When the data provider reports a win, it queues
 * the popup data, plays the win on the jackpot item, awaits the jackpot popup and finally runs the
 * tally action that adds the win amount. Each step is awaited in order, so the tally grows only
 * after the popup finishes.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups.Jackpot.Controllers;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Controller;
using TelmeRia.Slot.Slot.Slot401.Features.Respins.Tally;
using Core.Utils;
using Slots.Common.Helpers;
using Monosyne;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot401.Features.SocialJackpot
{
  public class Slot401SocialJackpotController
  {
    private readonly Slot401SocialJackpotDataProvider _dataProvider;
    private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
    private readonly IJackpotPopupController _popupController;
    private readonly Slot401TallyController _tallyController;
    private readonly IFramePulse _framePulse;
    private readonly ISocialJackpotItemController _socialJackpotItemController;

    public Slot401SocialJackpotController(
      Slot401SocialJackpotDataProvider dataProvider, 
      JackpotPopupDataQueue jackpotPopupDataQueue, 
      IJackpotPopupController popupController,
      Slot401TallyController tallyController,
      IFramePulse framePulse,
      ISocialJackpotItemController socialJackpotItemController)
    {
      _dataProvider = dataProvider;
      _jackpotPopupDataQueue = jackpotPopupDataQueue;
      _popupController = popupController;
      _tallyController = tallyController;
      _framePulse = framePulse;
      _socialJackpotItemController = socialJackpotItemController;
    }

    public async Task AwardSocialJackpotAsync(CancellationToken token)
    {
      // With no win it returns before reading the win info, which indexes the first jackpot entry.
      if (!_dataProvider.IsSocialJackpotWin()) return;
      
      var jackpotDto = _dataProvider.GetSocialJackpotWinInfo();
      // The data is queued before the item animation and the popup, so it is already in the queue
      // when ShowPopupAsync runs.
      _jackpotPopupDataQueue.Put(jackpotDto);

      await _socialJackpotItemController.PlayCurrentWinAsync(jackpotDto.WinAmount, token);
      
      await _popupController.ShowPopupAsync(token);
      
      // The tally action runs on the frame pulse and adds the same amount the jackpot item played.
      await _framePulse.StartActionAsync(_tallyController.AddValueToTally(jackpotDto.WinAmount), token).WithCancellation(token);
    }
  }
}
