/*
 * Drives the ReSpinsMode3 re-spin feature through its lifecycle. BeginAsync enters it from a live
 * spin, and RecoveryAsync rebuilds it from the start-game response. PreProcessAsync and
 * ProcessAsync wrap each re-spin, RetriggerAsync refreshes the counter, and EndAsync pays out and
 * returns to the base game. Each step reads the base and re-spin modes from a server response,
 * then coordinates the footer, reel copier, switcher, sticky icons, music, counter panel and Lock
 * It Link activator. EndAsync hides, unsticks and deactivates what entry set up.
 */
namespace TelmeRia.Slot.Slot.Slot280.Slots.AllMine.ReSpins;

using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Config.Respin;
using Core.ReelNetAPI;
using Footer;
using TelmeRia.Slot.Footer;
using LockItLink;
using Monosyne.Ext;
using ReelCopier;
using Slot280.ReSpins;
using Slot280.ReSpins.StickyIcons.Sticky;
using Slot280.ReSpins.Controller;
using Shared.Popups.ReSpins.Controllers;
using Shared.Slot.EnvironmentComponents.Decorators;
using Shared.Slot.Events;
using RespinsSlot;
using global::Slots.Common;
using global::Slots.Common.Helpers;
using SlotSwitcher;
using SlotSwitcher.SlotModes;
using SlotSwitcher.SlotModes.ModeHolders;
using TelmeRia.Slot.Events.RespinEvents;
using SelectGame;
using Monosyne;
using Common.Infra;
using Music;
using Jackpot;
using XLog;

internal class Slot280AMReSpinsController(
    IFramePulse framePulse,
    ISpinStopFooter footer,
    ISlot280TotalWinAnimator totalWinAnimator,
    Slot280ReelCopier reelCopier,
    IEventAggregator eventAggregator,
    ISlot280SlotSwitcherController switcher,
    Slot280BaseGameModeHolder baseGameModeHolder,
    Slot280FreeSpinsModeHolder freeSpinsModeHolder,
    Slot280ReSpinsModeHolder reSpinsModeHolder,
    Slot280SelectGameController selectGameController,
    IResponseProvider<SpinResponse> responseProvider,
    IStartGameResponseProvider startGameResponseProvider,
    IReSpinsEndPopupController endPopupController,
    Slot280ReSpinsActionProvider actionProvider,
    Slot280JackpotController jackpotController,
    Slot280GameMusicController musicController,
    ISlotStateProvider slotStateProvider,
    ISlot280RespinConfig respinConfig,
    IRespinCounterPanel counterPanel,
    ISlot280LockItLinkActivator lockItLinkActivator,
    ISlot280ModeStickyIconRendererController stickyController,
    IReSpinsStartPopupController startPopupController) : Slot280ReSpinsControllerBase(
    framePulse,
    footer,
    totalWinAnimator,
    reelCopier,
    eventAggregator,
    switcher,
    baseGameModeHolder,
    freeSpinsModeHolder,
    reSpinsModeHolder,
    selectGameController,
    responseProvider,
    startGameResponseProvider,
    endPopupController,
    actionProvider,
    jackpotController,
    musicController,
    slotStateProvider)
{
    private static readonly Logger Log = LogManager.Default.GetLogger("Slot280AMReSpinsController", null);

    private readonly ISlot280RespinConfig _respinConfig = respinConfig;
    private readonly IRespinCounterPanel _counterPanel = counterPanel;
    private readonly ISlot280LockItLinkActivator _lockItLinkActivator = lockItLinkActivator;
    private readonly ISlot280ModeStickyIconRendererController _stickyController = stickyController;
    private readonly IReSpinsStartPopupController _startPopupController = startPopupController;

    /// <summary>
    /// Yields a single mode, so any caller of this method sees only ReSpinsMode3.
    /// </summary>
    protected override IEnumerable<Slot280GameMode> GetRespinModes()
    {
        yield return Slot280GameMode.ReSpinsMode3;
    }

    public override async Task BeginAsync(CancellationToken token)
    {
        SpinResponse response = _responseProvider.Current;

        Slot280GameMode bgMode = _baseGameModeHolder.GetModeFromServerResponse(response);
        Slot280GameMode rsMode = _reSpinsModeHolder.GetModeFromServerResponse(response);
        // The zone index from the win feature is passed to CopyReels. Recovery uses the overload
        // without it.
        int slotIndex = response.GetGameZoneWinIndexFeature().Index;

        Log.Info($"BeginReSpinsAsync: bgMode={bgMode}, rsMode={rsMode}, slotIndex={slotIndex}");

        // Checked after logging but before any scene change, so a cancelled begin changes nothing
        // visible.
        token.ThrowIfCancellationRequested();

        _stickyController.PreStickIcons(rsMode);

        _selectGameController.SetSelectGameButtonVisible(false);

        _reelCopier.CopyReels(bgMode, rsMode, slotIndex);
        _footer.ResetWin();

        _musicController.StopAllMusicWithFade();
        // Fired without awaiting, so Start goes out while the music fades and before the switch to
        // re-spins runs.
        _eventAggregator.SendMessageAsync<Start>();
        await _switcher.ActivateReSpinsAsync(bgMode, rsMode, token);

        // The popup opens only after the switcher has finished activating re-spins.
        // WithCancellation lets the token end the wait.
        await _startPopupController.ShowPopupAsync(token).WithCancellation(token);

        _footer.ToBusySpin();
        _footer.SetReSpinMode(true);

        _counterPanel.Show(response.ReSpinCount);

        _musicController.PlayReSpinsMusic();

        // Activate comes before RecoveryAsync. A fresh start ends with the same activator call
        // that the recovery path returns.
        _lockItLinkActivator.Activate();
        await _lockItLinkActivator.RecoveryAsync();
    }

    /// <summary>
    /// Rebuilds the feature with no start popup, no music fade and no awaited switch.
    /// ActivateReSpins gets rsMode as both the from and to mode. The returned task is the
    /// activator's recovery.
    /// </summary>
    public override Task RecoveryAsync(CancellationToken token)
    {
        SpinResponse response = _startGameResponseProvider.Response.SpinResponse;

        Slot280GameMode bgMode = _baseGameModeHolder.GetModeFromServerResponse(response);
        Slot280GameMode rsMode = _reSpinsModeHolder.GetModeFromServerResponse(response);

        Log.Info($"RecoveryReSpinsAsync: rsMode={rsMode}");

        token.ThrowIfCancellationRequested();

        _footer.ToBusySpin();
        _footer.SetReSpinMode(true);

        _lockItLinkActivator.Activate();

        _switcher.ActivateReSpins(rsMode, rsMode);
        _reelCopier.CopyReels(bgMode, rsMode);

        _counterPanel.Show(response.ReSpinCount);

        _stickyController.PreStickIcons(rsMode);

        _selectGameController.SetSelectGameButtonVisible(false);

        _musicController.PlayReSpinsMusic();
        _eventAggregator.SendMessageAsync<Start>();

        return _lockItLinkActivator.RecoveryAsync();
    }

    public override Task PreProcessAsync(CancellationToken token)
    {
        // Shows one less than the current response's count before spinning. For example, a count
        // of 3 displays 2.
        _counterPanel.ManualUpdate(_responseProvider.Current.ReSpinCount - 1);

        return _actionProvider.SpinAsync(token);
    }

    public override async Task ProcessAsync(CancellationToken token)
    {
        // Waits for the reels to stop before sending an Update with the current response's win
        // amount.
        await _actionProvider.StopAsync(token).WithCancellation(token);
        _eventAggregator.SendMessageAsync(new Update(_responseProvider.Current.WinAmount));
    }

    public override Task RetriggerAsync(CancellationToken token)
    {
        // Unlike PreProcessAsync, the count is shown without subtracting one. For example, 3
        // displays 3.
        _counterPanel.ManualUpdate(_responseProvider.Current.ReSpinCount);

        return Task.CompletedTask;
    }

    public override async Task EndAsync(CancellationToken token)
    {
        SpinResponse response = _responseProvider.Current;
        Slot280GameMode bgMode = _baseGameModeHolder.GetModeFromServerResponse(response);
        Slot280GameMode rsMode = _reSpinsModeHolder.GetModeFromServerResponse(response);

        _footer.ToBusySpin();
        _footer.SetReSpinMode(false);

        _musicController.StopAllMusicWithFade();

        // A positive CollapsingWinAmount is used as it is. Otherwise the Lock It Link rewards are
        // summed and cast to long, so rewards of 50 and 150 give 200. The popup data provider
        // computes the same value.
        var winAmount = response.CollapsingWinAmount > 0
             ? response.CollapsingWinAmount
             : (long)response.GetLockItLink().Sum(x => x.reward);

        await _endPopupController.ShowPopupAsync(token).WithCancellation(token);

        _totalWinAnimator.UpdateTotalWin(winAmount);
        // The total win is shown first, and the Win event is sent only after the configured delay.
        await GameTimer.Wait(_respinConfig.RespinWinboxUpdateDelay, _framePulse, token).WithCancellation(token);

        _eventAggregator.SendMessageAsync(new SlotEvents.Win(winAmount, 0));

        _counterPanel.Hide();

        // Switches from rsMode back to bgMode before the select-game button returns and End is
        // sent.
        await _switcher.ActivateBaseGameAsync(rsMode, bgMode, token);
        _selectGameController.SetSelectGameButtonVisible(true);

        _eventAggregator.SendMessageAsync<End>();

        // Base-game music restarts here only during autospins.
        if (_slotStateProvider.IsAutospins)
        {
            _musicController.PlayBaseGameMusic();
        }

        _footer.ToBusySpin();
        // Sticky icons and Lock It Link are torn down last, after the base game is active again.
        _stickyController.UnStickIcons();
        _lockItLinkActivator.Deactivate();
    }
}
