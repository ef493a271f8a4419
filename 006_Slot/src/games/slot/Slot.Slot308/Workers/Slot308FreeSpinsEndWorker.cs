/*
 * Plays the end of free spins in a fixed order. The alchemist is shown first. Frames then pay out
 * tier by tier, after which the frames are hidden and the regular background is restored. The
 * progress indicator is cleared if it is full, and the end popup is shown. Last, three events are
 * sent: average bet is disabled, the balance is updated with the free-spin amount, and the end of
 * free spins is announced. Every step is awaited before the next, so Ended is published only after
 * the popup closes. The bet is read once and used for every frame payout.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot308.Animations;
using TelmeRia.Slot.Slot.Slot308.Background;
using TelmeRia.Slot.Slot.Slot308.Bet;
using TelmeRia.Slot.Slot.Slot308.Config;
using TelmeRia.Slot.Slot.Slot308.Frames;
using TelmeRia.Slot.Slot.Slot308.Popups;
using TelmeRia.Slot.Slot.Slot308.Progress;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Monosyne;
using Slots.Common;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot308.Workers
{
    internal class Slot308FreeSpinsEndWorker : IWorker
    {
        /// <summary>
        /// These frame ids are matched against the dynamic icon ids. Dynamic icons with any other
        /// id are not paid by this worker.
        /// </summary>
        private const int StoneFrameId = 0;
        private const int SilverFrameId = 1;
        private const int GoldFrameId = 2;

        private readonly IResponseProvider<SpinResponse> _response;
        private readonly Slot308ProgressIndicatorController _indicator;
        private readonly Slot308AlchemistController _alchemist;
        private readonly Slot308FramesController _controller;
        private readonly IBackgroundController _background;
        private readonly Slot308PopupManager _popupManager;
        private readonly Slot308BetProvider _betProvider;
        private readonly IEventPublisher _publisher;
        private readonly Slot308Config _config;
        private readonly IFramePulse _pulse;

        public Slot308FreeSpinsEndWorker(
            Slot308PopupManager popupManager,
            IResponseProvider<SpinResponse> response,
            IEventPublisher publisher,
            Slot308FramesController controller,
            Slot308BetProvider betProvider,
            Slot308AlchemistController alchemist,
            IFramePulse pulse,
            IBackgroundController background,
            Slot308Config config,
            Slot308ProgressIndicatorController indicator)
        {
            _popupManager = popupManager;
            _betProvider = betProvider;
            _controller = controller;
            _background = background;
            _alchemist = alchemist;
            _publisher = publisher;
            _indicator = indicator;
            _response = response;
            _config = config;
            _pulse = pulse;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            await _alchemist.ShowAsync(token);

            var bet = _betProvider.GetBet();
            var dynamicIcons = _response.Current.GetDynamicIcons();
            var stoneFrames = dynamicIcons.Where(x => x.id == StoneFrameId).ToList();
            var silverFrames = dynamicIcons.Where(x => x.id == SilverFrameId).ToList();
            // Gold frames pay one at a time in ascending position order, while the stone and
            // silver tiers each pay as a single group call.
            var goldenFrames = dynamicIcons.Where(x => x.id == GoldFrameId).OrderBy(x => x.position).ToList();

            await _controller.WinFramesAsync(stoneFrames, bet, token);
            // The configured delay separates stone from silver and silver from gold, and it runs
            // once more after gold before the frames are hidden.
            await GameTimer.Wait(_config.Animations.DelayAfterFrameAnim, _pulse, token);
            await _controller.WinFramesAsync(silverFrames, bet, token);
            await GameTimer.Wait(_config.Animations.DelayAfterFrameAnim, _pulse, token);
            foreach (var frame in goldenFrames)
            {
                await _controller.WinFrameAsync(frame, bet, token);
            }

            await GameTimer.Wait(_config.Animations.DelayAfterFrameAnim, _pulse, token);
            _controller.HideFrames();
            _background.ShowRegularBackground();

            // The indicator is reset only when the progress is exactly at its maximum. For
            // example, with ProgressMax 10, a value of 10 sets the indicator to 0, while a value
            // of 7 leaves it unchanged.
            if (_response.Current.GetProgressValue(_config.Progression.ProgressId) ==
                _config.Progression.ProgressMax)
            {
                _indicator.SetValue(0);
            }

            await _popupManager.ShowEndFreeSpinsPopup(token);

            _publisher.SendMessage<Slot308AverageBetEvents.Disabled>();
            // The free-spin amount is converted to long for the balance update, and the second
            // argument is 0.
            _publisher.SendMessage(new SlotEvents.UpdateUserBalance((long)_response.Current.FreeSpinsAmount, 0d));

            _publisher.SendMessage<Ended>();
        }
    }
}
