/*
 * Runs the exit from the respin feature back to the regular game. It disables social jackpot
 * anticipation, puts the footer in a busy state and updates the counter. It then plays the end
 * flow to completion, and afterwards overlaps the end popup with a delayed switch to the regular
 * engine. That switch sends the end event, removes sticky icons, fills the regular reels with
 * random regular icons, hides the win box and resets the pots. Finally it either enters free spin
 * mode or credits the accumulated win to the session, then idles the footer and waits briefly.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.ReSpins.Controllers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot367.Configs;
using TelmeRia.Slot.Slot.Slot367.Features;
using TelmeRia.Slot.Slot.Slot367.Features.Respins;
using TelmeRia.Slot.Slot.Slot367.Features.Respins.Winbox;
using TelmeRia.Slot.Slot.Slot367.Model;
using Monosyne;
using Slots.Common;

using Utils = Monosyne.Ext.Utils.RandomUtils;
namespace TelmeRia.Slot.Slot.Slot367.Workers.Respins
{
    internal class Slot367EndOfReSpinsWorker : IWorker
    {
        /// <summary>
        /// Wait before the switch back to the regular engine starts, so the end popup is already
        /// showing when the switch begins.
        /// </summary>
        private const int SlotSwitchDelay = 1050;
        /// <summary>
        /// Short pause after the footer returns to idle, before the worker completes.
        /// </summary>
        private const int EndRespinDelay = 150;
        
        private readonly IEventAggregator _eventAggregator;
        private readonly ISpinStopFooter _footer;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly IFakeReelsController _fakeReels;
        private readonly IReSpinsEndPopupController _reSpinsEndController;
        private readonly Slot367ParamsConfig _paramsConfig;
        private readonly Slot367ReSpinCounterController _reSpinCounterController;
        private readonly IResponseProvider<Slot367MaasSpinModel> _responseProvider;
        private readonly IFramePulse _framePulse;
        private readonly Slot367SwitcherConfig _switcherConfig;
        private readonly ISlot367StickyIconProcessor _stickyIconProcessor;
        private readonly Slot273IconsSwitcher _iconsSwitcher;
        private readonly Slot367IconsConfig _iconsConfig;
        private readonly Slot367PotController _potController;
        private readonly Slot367RespinEndFlowController _reSpinsFlowEndController;
        private readonly Slot367RespinWinBoxController _winBoxController;
        private readonly IGameSession _gameSession;
        private readonly ISocialJackpotItemAnticipationController _socialJackpotController;

        public Slot367EndOfReSpinsWorker(
            IEventAggregator eventAggregator,
            ISpinStopFooter footer,
            IMultiModeSlotSwitcher slotSwitcher,
            IFakeReelsController fakeReels,
            IReSpinsEndPopupController reSpinsEndController,
            Slot367ParamsConfig paramsConfig,
            Slot367ReSpinCounterController reSpinCounterController,
            IResponseProvider<Slot367MaasSpinModel> responseProvider,
            IFramePulse framePulse,
            Slot367SwitcherConfig switcherConfig,
            ISlot367StickyIconProcessor stickyIconProcessor,
            Slot273IconsSwitcher iconsSwitcher,
            Slot367IconsConfig iconsConfig,
            Slot367PotController potController,
            IResponseProvider<Slot367MaasStartGameModel> startGameResponseProvider,
            Slot367RespinEndFlowController reSpinsFlowEndController,
            Slot367RespinWinBoxController winBoxController,
            IGameSession gameSession,
            Slot367LionsController lionsController,
            ISocialJackpotItemAnticipationController socialJackpotController)
        {
            _eventAggregator = eventAggregator;
            _footer = footer;
            _slotSwitcher = slotSwitcher;
            _fakeReels = fakeReels;
            _reSpinsEndController = reSpinsEndController;
            _paramsConfig = paramsConfig;
            _reSpinCounterController = reSpinCounterController;
            _responseProvider = responseProvider;
            _framePulse = framePulse;
            _switcherConfig = switcherConfig;
            _stickyIconProcessor = stickyIconProcessor;
            _iconsSwitcher = iconsSwitcher;
            _iconsConfig = iconsConfig;
            _potController = potController;
            _reSpinsFlowEndController = reSpinsFlowEndController;
            _winBoxController = winBoxController;
            _gameSession = gameSession;
            _socialJackpotController = socialJackpotController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _socialJackpotController.Disable();
            _footer.ToBusyStop();
            // The counter takes the final ReSpinCount before the end flow plays, so the flow runs
            // with the last value on display.
            _reSpinCounterController.SetCounter(_responseProvider.Current.ReSpinCount);
            // The end flow must finish before the popup or the slot switch begins.
            await _reSpinsFlowEndController.PlayFlowAsync(token);
            await Task.WhenAll(
                SwitchSlotWithDelayAsync(token),
                _reSpinsEndController.ShowPopupAsync(token));
            // Fake reels are refreshed only after the switch has finished, so they follow the
            // regular engine.
            _fakeReels.UpdateFakeReels();
            // The && binds tighter than the ||, so this reads: current free spins above zero, or
            // total free spins above zero with a previous response present. For example, Current
            // 0, Total 5 and Previous null gives false, so the accumulated win is credited.
            if (_responseProvider.Current.CurrentFreeSpinCount > 0 ||
                _responseProvider.Current.TotalFreeSpinCount > 0 && _responseProvider.Previous != null)
            {
                // In the free spin branch no coins are added to the session here.
                _footer.SetFreeSpinMode(true);
            }
            else
            {
                // AccumulatedWin from the current response is added to session coins only when not
                // returning to free spins.
                _gameSession.AddToCoinsFromSlot(_responseProvider.Current.AccumulatedWin);
                _footer.ToIdleSpin();
            }
            _footer.ToIdleSpin();
            await GameTimer.Wait(EndRespinDelay, _framePulse, token);
        }

        private async Task SwitchSlotWithDelayAsync(CancellationToken token)
        {
            // Steps after the wait run in order. The end event and respin-mode off come before the
            // switch, sticky icons are removed before the engine changes, and the regular engine's
            // icons are set only once SwitchAsync has completed.
            await GameTimer.Wait(SlotSwitchDelay, _framePulse, token);
            _eventAggregator.SendMessage<End>();
            _footer.SetReSpinMode(false);
            _stickyIconProcessor.RemoveIcons();
            await _slotSwitcher.SwitchAsync(_switcherConfig.RegularEngineIndex, token);
            _iconsSwitcher.SetCurrentIconsForEngine(_switcherConfig.RegularEngineIndex, GetRandomIcons());
            _winBoxController.Hide();
            _potController.ResetStates();
        }

        /// <summary>
        /// Builds a grid of ReelCount lists, each holding LineCount icon ids. Each id is picked on
        /// its own from RegularIcons, so repeats are possible. For example, ReelCount 5 and
        /// LineCount 3 give 5 lists of 3 ids. A zero ReelCount gives an empty outer list.
        /// </summary>
        private List<List<int>> GetRandomIcons()
        {
            var result = new List<List<int>>();
            for (var i = 0; i < _paramsConfig.ReelCount; i++)
            {
                var reelIcons = new List<int>();
                for (var j = 0; j < _paramsConfig.LineCount; j++)
                {
                    reelIcons.Add(Utils.RandomElement(_iconsConfig.RegularIcons));
                }
                result.Add(reelIcons);
            }

            return result;
        }
    }
}
