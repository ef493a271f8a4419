/*
 * Runs the respin feature through the ISlot280ReSpinsController lifecycle. BeginAsync enters the
 * feature, or RecoveryAsync does so when resuming from a start-game response. PreProcessAsync and
 * ProcessAsync run each respin, RetriggerAsync refreshes the counter, and EndAsync pays out and
 * restores the previous layout. Each branch asks the "IsFreeSpinsActive" condition at the moment
 * of the call to choose between the giant-reel and regular respin layouts. The Mode property maps
 * that answer to a switcher slot mode, so sticky icons, jackpots and anticipation all address the
 * same mode. Spin data comes from the current spin response, and this class drives the footer,
 * icons, slot switcher, music and counter panel.
 */
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;
namespace TelmeRia.Slot.Slot.Slot305.ReSpins
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using TelmeRia.Core.Conditions;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Popups.ReSpins.Controllers;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
    using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
    using TelmeRia.Shared.Slot.Events;
    using TelmeRia.Slot.Actions;
    using TelmeRia.Slot.Common.Infra;
    using TelmeRia.Slot.Events;
    using TelmeRia.Slot.Footer;
    using TelmeRia.Slot.Scene;
    using TelmeRia.Slot.Slot.Slot137;
    using TelmeRia.Slot.Slot.Slot280.Footer;
    using TelmeRia.Slot.Slot.Slot280.ReSpins;
    using TelmeRia.Slot.Slot.Slot280.ReSpins.Controller;
    using TelmeRia.Slot.Slot.Slot305.Config;
    using TelmeRia.Slot.Slot.Slot305.Jackpot;
    using TelmeRia.Slot.Slot.Slot305.ReSpins.IconSetter;
    using TelmeRia.Slot.Slot.Slot305.ReSpins.IconsChanger;
    using TelmeRia.Slot.Slot.Slot305.ReSpins.StickyIcons;
    using TelmeRia.Slot.Slot.Slot305.Sounds;
    using TelmeRia.Slot.SlotCommon.Slot252;

    using Monosyne;
    using Monosyne.Actions.Interval;
    using Monosyne.Ext;

    using Slots.Common;
    using Slots.Common.Helpers;

    [Obsolete("Do not reuse this controller. Use single worker approach.")]
    internal class Slot305ReSpinsController : ISlot280ReSpinsController
    {
        #region Private Fields
        private readonly IFramePulse _framePulse;

        private readonly ISpinStopFooter _footer;

        private readonly ISlot280TotalWinAnimator _totalWinAnimator;

        private readonly IEventAggregator _eventAggregator;

        private readonly Slot305RespinConfig _respinConfig;

        private readonly ISlot252SlotSwitcherConfig _switcherConfig;

        private readonly ISlot252SlotSwitcherController _slotSwitcher;

        private readonly Slot305IconsChanger _iconsChanger;

        private readonly Slot305IconsSetter _iconsSetter;

        private readonly Slot305IconsDimmer _iconsDimmer;

        private readonly ISlot305StickyIconRendererController _stickyController;

        private readonly Slot305JackpotHandlerController _jackpotHandlerController;

        private readonly IResponseProvider<SpinResponse> _responseProvider;

        private readonly IStartGameResponseProvider _startGameResponseProvider;

        private readonly IReSpinsEndPopupController _endPopupController;

        private readonly IReSpinsStartPopupController _startPopupController;

        private readonly Slot280ReSpinsActionProvider _actionProvider;

        private readonly ISlotStateProvider _slotStateProvider;

        private readonly Slot305GameMusicController _musicController;

        private readonly Slot305MegaJackpotAnticipatorHelper _jackpotAnticipatorHelper;

        private readonly ISocialJackpotItemAnticipationController _anticipationController;

        private readonly ISlot137RespinCounterPanel _counterPanel;

        /// <summary>
        /// Asked live at every use rather than cached, so each decision reflects whether free spins
        /// are active at that moment.
        /// </summary>
        private readonly ICondition _freeSpinsActiveCondition;
        #endregion Private Fields

        #region Constructors
        public Slot305ReSpinsController(
            IFramePulse framePulse,
            ISpinStopFooter footer,
            ISlot280TotalWinAnimator totalWinAnimator,
            IEventAggregator eventAggregator,
            Slot305RespinConfig respinConfig,
            ISlot252SlotSwitcherConfig switcherConfig,
            ISlot252SlotSwitcherController slotSwitcher,
            Slot305IconsChanger iconsChanger,
            Slot305IconsSetter iconsSetter,
            Slot305IconsDimmer iconsDimmer,
            ISlot305StickyIconRendererController stickyController,
            Slot305JackpotHandlerController jackpotHandlerController,
            IResponseProvider<SpinResponse> responseProvider,
            IStartGameResponseProvider startGameResponseProvider,
            IReSpinsEndPopupController endPopupController,
            IReSpinsStartPopupController startPopupController,
            Slot280ReSpinsActionProvider actionProvider,
            ISlotStateProvider slotStateProvider,
            Slot305GameMusicController musicController,
            Slot305MegaJackpotAnticipatorHelper jackpotAnticipatorHelper,
            ISocialJackpotItemAnticipationController anticipationController,
            ISlot137RespinCounterPanel counterPanel,
            IConditionProvider conditionProvider
           )
        {
            _framePulse = framePulse;
            _footer = footer;
            _totalWinAnimator = totalWinAnimator;
            _eventAggregator = eventAggregator;
            _respinConfig = respinConfig;
            _switcherConfig = switcherConfig;
            _slotSwitcher = slotSwitcher;
            _iconsChanger = iconsChanger;
            _iconsSetter = iconsSetter;
            _iconsDimmer = iconsDimmer;
            _stickyController = stickyController;
            _jackpotHandlerController = jackpotHandlerController;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _endPopupController = endPopupController;
            _startPopupController = startPopupController;
            _actionProvider = actionProvider;
            _slotStateProvider = slotStateProvider;
            _musicController = musicController;
            _jackpotAnticipatorHelper = jackpotAnticipatorHelper;
            _anticipationController = anticipationController;
            _counterPanel = counterPanel;
            // The condition is looked up by name once; a null conditionProvider fails here with a
            // NullReferenceException.
            _freeSpinsActiveCondition = conditionProvider.GetCondition<ICondition>("IsFreeSpinsActive");
        }
        #endregion Constructors

        #region ISlot280ReSpinsController
        /// <summary>
        /// The response is read before the cancellation check, and the start event is sent without
        /// being awaited. The layout is switched only after the start popup has been awaited, so
        /// the reels change once the popup closes.
        /// </summary>
        public async Task BeginAsync(CancellationToken token)
        {
            var response = _responseProvider.Current;
            token.ThrowIfCancellationRequested();

            _eventAggregator.SendMessageAsync<RespinEvents.Start>();
            _musicController.StopAllMusicWithFade();
            await _startPopupController.ShowPopupAsync(token).WithCancellation(token);

            // In free spins the footer win is left as it is, so the accumulated free-spin win
            // stays shown; only the regular branch resets it.
            if (_freeSpinsActiveCondition.IsSatisfied())
            {
                // Sticky icons are pre-stuck for the same slot mode that Mode returns, before the
                // icon set and slot are switched.
                _stickyController.PreStickIcons(_switcherConfig.RespinGiantReelSlotMode);
                _iconsChanger.ChangeToGiantReSpins();
                _slotSwitcher.SwitchToGiantReSpins();
            }
            else
            {
                _footer.ResetWin();
                _stickyController.PreStickIcons(_switcherConfig.RespinSlotMode);
                _iconsChanger.ChangeToReSpins();
                _slotSwitcher.SwitchToReSpins();
            }

            // Anticipation is only enabled when the helper reports it is needed for the current
            // mode; otherwise its state is left untouched.
            if (_jackpotAnticipatorHelper.IsNeedAnticipation(Mode))
            {
                _anticipationController.Enable();
            }

            _footer.ToBusySpin();
            _footer.SetReSpinMode(true);
            _iconsSetter.SetReSpinsIcons();
            _musicController.PlayReSpinsMusic();

            // The counter panel starts at the response's ReSpinCount, and BeginAsync finishes only
            // when the show action has played.
            var showCounterPanelIA = _counterPanel.GetShowAction(response.ReSpinCount);
            await _framePulse.StartActionAsync(showCounterPanelIA, token);

        }

        /// <summary>
        /// Rebuilds respin state from the start-game response without a start popup. Because the
        /// method is not async, a cancelled token throws synchronously to the caller instead of
        /// returning a faulted task.
        /// </summary>
        public Task RecoveryAsync(CancellationToken token)
        {
            var response = _startGameResponseProvider.Response.SpinResponse;

            token.ThrowIfCancellationRequested();

            if (_freeSpinsActiveCondition.IsSatisfied())
            {
                // Restores the free-spin footer first; with 4 entries in FreeSpins and
                // TotalFreeSpins of 10 the counter receives 3 and 10.
                _footer.SetWin((long)response.FreeSpinsAmount);
                _footer.SetFreeSpinMode(true);
                _footer.SetFreeSpinsCounter(response.FreeSpins.Count - 1, response.TotalFreeSpins, 1);

                _stickyController.PreStickIcons(_switcherConfig.RespinGiantReelSlotMode);
                _iconsChanger.ChangeToGiantReSpins();
                _slotSwitcher.SwitchToGiantReSpins();
            }
            else
            {
                _stickyController.PreStickIcons(_switcherConfig.RespinSlotMode);
                _iconsChanger.ChangeToReSpins();
                _slotSwitcher.SwitchToReSpins();
            }

            _footer.ToBusySpin();
            _footer.SetReSpinMode(true);
            _iconsSetter.SetReSpinsIcons();

            // Here the start event is sent after the layout switch, whereas BeginAsync sends it
            // before.
            _eventAggregator.SendMessageAsync<RespinEvents.Start>();

            if (_jackpotAnticipatorHelper.IsNeedAnticipation(Mode))
            {
                _anticipationController.Enable();
            }

            // The counter is set directly to the stored ReSpinCount before the recovery action
            // plays.
            _counterPanel.ManualUpdate(response.ReSpinCount, false);

            _musicController.PlayReSpinsMusic();

            var recoveryIA = _counterPanel.GetRecoveryAction();
            return _framePulse.StartActionAsync(recoveryIA, token);
        }

        /// <summary>
        /// The counter drops by one before the spin starts, so a response ReSpinCount of 3 shows 2,
        /// and the returned task is the spin itself.
        /// </summary>
        public Task PreProcessAsync(CancellationToken token)
        {
            _counterPanel.ManualUpdate(_responseProvider.Current.ReSpinCount - 1, true);
            return _actionProvider.SpinAsync(token);
        }

        /// <summary>
        /// Waits for the reels to stop and then checks anticipation again, since the stopped reels
        /// may now need it. The respin win is then published as a double.
        /// </summary>
        public async Task ProcessAsync(CancellationToken token)
        {
            await _actionProvider.StopAsync(token).WithCancellation(token);

            if (_jackpotAnticipatorHelper.IsNeedAnticipation(Mode))
            {
                _anticipationController.Enable();
            }

            _eventAggregator.SendMessageAsync(new RespinEvents.Update((double)_responseProvider.Current.WinAmount));
        }

        public Task RetriggerAsync(CancellationToken token)
        {
            // The counter is set back to the response's ReSpinCount, and the task completes only
            // after the configured retrigger delay that follows it.
            var updateCounterIA = _counterPanel.GetManualUpdateAction(_responseProvider.Current.ReSpinCount, true);

            var ia = new SequenceInterval(
                                          updateCounterIA,
                                          new DelayAction((float)_respinConfig.RespinRetriggerDelay));

            return _framePulse.StartActionAsync(ia, token);
        }

        /// <summary>
        /// Pays out the feature and leaves respin mode. Jackpot amounts are removed before the
        /// total-win animation and then handed to the jackpot handlers, whose results replace
        /// winAmount in turn.
        /// </summary>
        public async Task EndAsync(CancellationToken token)
        {
            var response = _responseProvider.Current;

            token.ThrowIfCancellationRequested();
            // The base amount is FreeSpinsAmount during free spins and WinAmount otherwise.
            var winAmount = _freeSpinsActiveCondition.IsSatisfied() ? response.FreeSpinsAmount : response.WinAmount;

            // Subtracting icon and mega jackpot wins leaves only the plain win for the animator:
            // WinAmount 1000 with icon jackpots of 300 and a mega jackpot of 200 shows 500.
            winAmount -= _jackpotHandlerController.GetJackpotWinFromIcons(Mode);
            winAmount -= _jackpotHandlerController.GetMegaJackpotWin();

            _totalWinAnimator.UpdateTotalWin(winAmount);
            _anticipationController.Disable();

            // The sticky win animation and the counter complete action run concurrently, and both
            // must finish before the music fades.
            await Task.WhenAll(
                _stickyController.PlayWinAnimationAsync(Mode, token),
                _framePulse.StartActionAsync(_counterPanel.GetCompleteAction(), token)).WithCancellation(token);

            _musicController.StopAllMusicWithFade();

            winAmount = await _jackpotHandlerController.ProcessJackpotsWinAsync(Mode, winAmount, 1, token).WithCancellation(token);

            winAmount = await _jackpotHandlerController.ProcessMegaJackpotWinAsync(winAmount, token).WithCancellation(token);

            // The footer leaves respin mode and icons are undimmed before the end popup appears.
            _footer.ToBusySpin();
            _footer.SetReSpinMode(false);
            _iconsDimmer.UndimIcons();

            await _endPopupController.ShowPopupAsync(token).WithCancellation(token);

            // The condition is checked again after the popup to choose between returning to free
            // spins and returning to the regular slot. On the regular slot, base-game music
            // resumes only during autospins.
            if (_freeSpinsActiveCondition.IsSatisfied())
            {
                _slotSwitcher.SwitchToFreeSpins();
                _musicController.PlayFreeSpinsMusic();
            }
            else
            {
                _slotSwitcher.SwitchToRegular();
                if (_slotStateProvider.IsAutospins)
                {
                    _musicController.PlayBaseGameMusic();
                }
            }

            _footer.ToBusySpin();
            // Icons are unstuck and base icons restored only after the slot has been switched
            // back.
            _stickyController.UnStickIcons();
            _iconsSetter.SetBaseGameIcons();

            _eventAggregator.SendMessageAsync<RespinEvents.End>();
            // The win event carries the full response amount, not the jackpot-adjusted winAmount
            // computed above.
            _eventAggregator.SendMessageAsync(new SlotEvents.Win(
                _freeSpinsActiveCondition.IsSatisfied() ? (long)response.FreeSpinsAmount : response.WinAmount));
        }
        #endregion ISlot280ReSpinsController

        #region Private

        /// <summary>
        /// Evaluated on every access, so it follows the condition if free spins start or end
        /// between calls.
        /// </summary>
        private int Mode => _freeSpinsActiveCondition.IsSatisfied() ? _switcherConfig.RespinGiantReelSlotMode : _switcherConfig.RespinSlotMode;
        #endregion Private
    }
}
