/*
 * Returns the screen from free spins to the base game. It sets the regular background, puts the
 * footer into busy-spin mode, refills engine 0 with random regular icons and hides the free spins
 * indicator. When the current response's balance exceeds the session's coins, it publishes a Win
 * event. The work is synchronous and returns an already completed task.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.CustomFreeSpinsIndicator;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot377.Components;
using TelmeRia.Slot.Slot.Slot377.Configs;
using TelmeRia.Slot.Slot.Slot377.Model;
using Monosyne.Ext.Utils;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot377.Workers
{
    public class Slot377FreeSpinsEndWorker : IWorker
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IResponseProvider<Slot377MaasSpinModel> _responseProvider;
        private readonly IGameSession _gameSession;
        private readonly ICustomFreeSpinsIndicatorController _indicatorController;
        private readonly Slot273IconsSwitcher _iconsSwitcher;
        private readonly Slot377ParamsConfig _paramsConfig;
        private readonly Slot377IconsConfig _iconsConfig;
        private readonly ISpinStopFooter _footer;
        private readonly Slot377CustomBackgroundComponent _backgroundComponent;

        public Slot377FreeSpinsEndWorker(
            IEventAggregator eventAggregator,
            IResponseProvider<Slot377MaasSpinModel> responseProvider,
            IGameSession gameSession,
            ICustomFreeSpinsIndicatorController indicatorController,
            Slot273IconsSwitcher iconsSwitcher,
            Slot377ParamsConfig paramsConfig,
            Slot377IconsConfig iconsConfig,
            ISpinStopFooter footer,
            Slot377CustomBackgroundComponent backgroundComponent)
        {
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _gameSession = gameSession;
            _indicatorController = indicatorController;
            _iconsSwitcher = iconsSwitcher;
            _paramsConfig = paramsConfig;
            _iconsConfig = iconsConfig;
            _footer = footer;
            _backgroundComponent = backgroundComponent;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _backgroundComponent.ShowRegularBg();
            _footer.ToBusySpin();
            // Engine 0 receives a fresh grid of random regular icons in place of whatever icons
            // free spins left on the reels.
            _iconsSwitcher.SetCurrentIconsForEngine(0, GetBaseGameIconReels());
            _indicatorController.HideIndicator();

            // A null current response makes this comparison false, so no event is sent. For
            // example, a balance of 1500 against 1000 session coins sends it.
            if (_responseProvider.Current?.BalanceInCoins > _gameSession.CurrentCoins)
            {
                // Takes the larger of the spin win and the accumulated free-spin win. WinAmount
                // 200 and FreeSpinAccumulatedWin 900 give 900, which is passed as both values of
                // the Win message.
                long coins = Math.Max(_responseProvider.Current.WinAmount, _responseProvider.Current.FreeSpinAccumulatedWin);
                _eventAggregator.SendMessage(new SlotEvents.Win(coins, coins));
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Builds ReelCount lists of LineCount icons each, every icon drawn separately from
        /// RegularIcons, so repeats can occur. For example, 5 reels and 3 lines make 15 draws.
        /// </summary>
        private List<List<int>> GetBaseGameIconReels()
        {
            List<List<int>> reels = new List<List<int>>();
            for (var w = 0; w < _paramsConfig.ReelCount; w++)
            {
                var i = new List<int>();

                for (var j = 0; j < _paramsConfig.LineCount; j++)
                {
                    i.Add(_iconsConfig.RegularIcons.RandomElement());
                }

                reels.Add(i);
            }

            return reels;
        }
    }
}
