/*
 * Runs the five icons re-spins on the regular slot mode. Begin sticks and dims icons and puts the
 * footer into re-spin mode. PreProcess and Process spin and stop the reels and report the running
 * win. End plays the stuck icons' win before restoring the reels and the footer. Recovery repeats
 * Begin, and a retrigger changes nothing.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot280.Footer;
using TelmeRia.Slot.Slot.Slot280.ReSpins;
using TelmeRia.Slot.Slot.Slot280.ReSpins.Controller;
using TelmeRia.Slot.Slot.Slot305.ReSpins.IconsChanger;
using TelmeRia.Slot.Slot.Slot305.ReSpins.StickyIcons;
using TelmeRia.Slot.SlotCommon.Slot252;
using Slots.Common;
using RespinEvents = TelmeRia.Slot.Events.RespinEvents;

namespace TelmeRia.Slot.Slot.Slot305.ReSpins
{
    /// <summary>
    /// Slot 305's five icons re-spins: played on the base game reels (no mode switch), the landed icons stuck and
    /// the others dimmed; at the end the stuck icons play their win, the total win is shown and the reels are freed.
    /// </summary>
    internal class Slot305FiveIconsReSpinsController : ISlot280ReSpinsController
    {
        private readonly ISpinStopFooter _footer;
        private readonly ISlot280TotalWinAnimator _totalWinAnimator;
        private readonly IEventAggregator _eventAggregator;
        private readonly ISlot252SlotSwitcherConfig _switcherConfig;
        private readonly Slot305IconsDimmer _iconsDimmer;
        private readonly ISlot305StickyIconRendererController _stickyController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot280ReSpinsActionProvider _actionProvider;

        public Slot305FiveIconsReSpinsController(
            ISpinStopFooter footer,
            ISlot280TotalWinAnimator totalWinAnimator,
            IEventAggregator eventAggregator,
            ISlot252SlotSwitcherConfig switcherConfig,
            Slot305IconsDimmer iconsDimmer,
            ISlot305StickyIconRendererController stickyController,
            IResponseProvider<SpinResponse> responseProvider,
            Slot280ReSpinsActionProvider actionProvider)
        {
            _footer = footer;
            _totalWinAnimator = totalWinAnimator;
            _eventAggregator = eventAggregator;
            _switcherConfig = switcherConfig;
            _iconsDimmer = iconsDimmer;
            _stickyController = stickyController;
            _responseProvider = responseProvider;
            _actionProvider = actionProvider;
        }

        /// <summary>
        /// The regular mode's id, passed to the sticky controller so that sticking and the win
        /// animation use the base game reels.
        /// </summary>
        private int Mode => _switcherConfig.RegularSlotMode;

        public Task BeginAsync(CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            // The events are sent with SendMessageAsync and not awaited, so BeginAsync completes
            // synchronously once the footer is set.
            _eventAggregator.SendMessageAsync<RespinEvents.Start>();
            _footer.ResetWin();
            _stickyController.PreStickIcons(Mode);
            _iconsDimmer.DimIcons();
            _footer.ToBusySpin();
            _footer.SetReSpinMode(true);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Recovery rebuilds the same start state, since Begin only sets up the icons and the
        /// footer.
        /// </summary>
        public Task RecoveryAsync(CancellationToken token) => BeginAsync(token);

        public Task PreProcessAsync(CancellationToken token) => _actionProvider.SpinAsync(token);

        public async Task ProcessAsync(CancellationToken token)
        {
            await _actionProvider.StopAsync(token);
            // Sent after the reels stop, so the update carries the current response's win,
            // converted to double.
            _eventAggregator.SendMessageAsync(new RespinEvents.Update((double)_responseProvider.Current.WinAmount));
        }

        public Task RetriggerAsync(CancellationToken token) => Task.CompletedTask;

        public async Task EndAsync(CancellationToken token)
        {
            var response = _responseProvider.Current;
            // The total win is updated before the win animation is awaited, so it is already set
            // while the stuck icons play.
            _totalWinAnimator.UpdateTotalWin(response.WinAmount);
            await _stickyController.PlayWinAnimationAsync(Mode, token);

            // Unsticking and undimming wait for the stuck icons' win animation to finish, because
            // that animation plays on those icons.
            _footer.SetReSpinMode(false);
            _iconsDimmer.UndimIcons();
            _stickyController.UnStickIcons();
            _footer.ToBusySpin();

            // End is announced before the win, and neither is awaited, so EndAsync returns as soon
            // as the win animation and cleanup finish.
            _eventAggregator.SendMessageAsync<RespinEvents.End>();
            _eventAggregator.SendMessageAsync(new SlotEvents.Win(response.WinAmount));
        }
    }
}
