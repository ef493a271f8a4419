/*
 * Tears down a re-spin round and returns to the regular game. After putting the footer into
 * busy-stop, it clears scatter values when the current mode is the regular re-spin mode. For
 * higher modes it instead resets the progress bottle, to golden for the jackpot mode id and to
 * chilli otherwise. It then refreshes the fake reels, removes sticky icons, broadcasts End and
 * switches back to the regular engine. Finally it returns the footer to idle spin outside re-spin
 * mode, credits the current response's win to the session and requests a background change. All
 * the work is synchronous, and the method returns an already completed task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot349.Configs;
using TelmeRia.Slot.Slot.Slot349.Features.FreeSpins.Controller;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot349.ReSpins.Anticipation;
using TelmeRia.Slot.Slot.Slot349.ReSpins.Icons;
using TelmeRia.Slot.Events.RespinEvents;
using Slots.Common;
using TelmeRia.Slot.Slot.Slot349.Events;
using TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers.Controller;
using TelmeRia.Slot.Slot.Slot349.Features.BaseGame.FlyingPeppers;

// ReSharper disable CheckNamespace

namespace TelmeRia.Slot.Slot.Slot349.ReSpins.Workers
{
    public class Slot349EndReSpinsWorker : IWorker
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly ISpinStopFooter _footer;
        private readonly IGameSession _gameSession;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IFakeReelsController _fakeReelsController;
        private readonly ISlot349StickyIconProcessor _stickyIconProcessor;
        private readonly Slot349FreeSpinScatsController _scatsController;
        private readonly Slot349Config _config;
        private readonly Slot349ReSpinAnticipationController _anticipationController;
        private readonly Slot349ProgressController _progressController;

        public Slot349EndReSpinsWorker(
            IEventAggregator eventAggregator,
            IMultiModeSlotSwitcher slotSwitcher,
            ISpinStopFooter footer,
            IGameSession gameSession,
            IResponseProvider<SpinResponse> responseProvider,
            IFakeReelsController fakeReelsController,
            ISlot349StickyIconProcessor stickyIconProcessor,
            Slot349Config config,
            Slot349FreeSpinScatsController scatsController,
            Slot349ReSpinAnticipationController anticipationController,
            Slot349ProgressController progressController)
        {
            _eventAggregator = eventAggregator;
            _slotSwitcher = slotSwitcher;
            _footer = footer;
            _gameSession = gameSession;
            _responseProvider = responseProvider;
            _fakeReelsController = fakeReelsController;
            _stickyIconProcessor = stickyIconProcessor;
            _config = config;
            _scatsController = scatsController;
            _anticipationController = anticipationController;
            _progressController = progressController;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _footer.ToBusyStop();
            // The two mode checks are exclusive. The regular id only clears scatters, higher ids
            // only reset the bottle, and an id below the regular one takes neither branch.
            if (_responseProvider.Current.ReSpinModeId == _config.ParamsConfig.RegularReSpinModeId)
            {
                _scatsController.ResetScatterValues();
            }

            if (_responseProvider.Current.ReSpinModeId > _config.ParamsConfig.RegularReSpinModeId)
            {
                // Example: a mode id equal to the jackpot id resets the bottle to Golden, while
                // any other id above the regular one resets it to Chilli.
                _progressController.ResetBottle(
                    _responseProvider.Current.ReSpinModeId == _config.ParamsConfig.JackpotReSpinModeId
                        ? Slot349ProgressionColor.Golden
                        : Slot349ProgressionColor.Chilli, token);
            }

            _fakeReelsController.UpdateFakeReels();
            _stickyIconProcessor.RemoveIcons();
            // End is broadcast after the sticky icons are removed and before the engine switches
            // back.
            _eventAggregator.SendMessage<End>();
            _slotSwitcher.Switch(_config.ParamsConfig.RegularEngine);
            // The footer leaves re-spin mode only after the engine is back on the regular
            // configuration.
            _footer.SetReSpinMode(false);
            _footer.ToIdleSpin();
            // Each call adds the current response's WinAmount to the session coins.
            _gameSession.AddToCoinsFromSlot(_responseProvider.Current.WinAmount);
            _eventAggregator.SendMessage(new Slot349Events.ChangeBackgroundEvent());
            return Task.CompletedTask;
        }
    }
}
