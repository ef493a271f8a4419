/*
 * Closes free spins in order: it shows the regular background, credits the accumulated free-spin
 * win to the session and reports it as a win event. It then refills the base engine with random
 * regular icons, switches back to the base mode and pauses briefly. The icons for engine 0 are set
 * before the switch back runs.
 */
using System.Collections.Generic;

using System.Threading;
using System.Threading.Tasks;

using Monosyne;
using Monosyne.Ext.Utils;
using Slots.Common;
using Slots.Common.Helpers;

using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

using TelmeRia.Slot.MultiEngine.SlotSwitch;

using TelmeRia.Slot.Slot.Slot384.Components;
using TelmeRia.Slot.Slot.Slot384.Configs;
using TelmeRia.Slot.Slot.Slot384.Icons;
using TelmeRia.Slot.Slot.Slot384.Model;
using TelmeRia.Slot.Slot.Slot384.Providers.FreeSpins;

namespace TelmeRia.Slot.Slot.Slot384.Workers
{
    public class Slot384EndFreeSpinsWorker : IWorker
    {
        private readonly IResponseProvider<Slot384MaasSpinModel> _responseProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly IGameSession _gameSession;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly ISlot384FreeSpinModeProvider _freeSpinsModeProvider;
        private readonly Slot384MainConfig _config;
        private readonly Slot384CustomBackgroundComponent _backgroundComponent;
        private readonly Slot384IconSwitcher _iconSwitcher;

        public Slot384EndFreeSpinsWorker(
            IGameSession gameSession,
            IEventAggregator eventAggregator,
            IResponseProvider<Slot384MaasSpinModel> responseProvider,
            IMultiModeSlotSwitcher slotSwitcher,
            ISlot384FreeSpinModeProvider freeSpinsModeProvider,
            Slot384MainConfig config,
            Slot384CustomBackgroundComponent backgroundComponent,
            Slot384IconSwitcher iconSwitcher)
        {
            _gameSession = gameSession;
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _slotSwitcher = slotSwitcher;
            _freeSpinsModeProvider = freeSpinsModeProvider;
            _config = config;
            _backgroundComponent = backgroundComponent;
            _iconSwitcher = iconSwitcher;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _backgroundComponent.ShowRegularBg();
            // The win is read from the current response once, and the same value goes to the
            // session and to both event arguments.
            var win = _responseProvider.Current.FreeSpinAccumulatedWin;
            _gameSession.AddToCoinsFromSlot(win);
            _eventAggregator.SendMessage(new SlotEvents.Win(win, win));
            // Engine 0 is taken as the base-game engine here, not looked up from the switcher
            // config as the begin worker does.
            _iconSwitcher.SetCurrentIconsForEngine(0, GetBaseGameIconReels());
            await _slotSwitcher.SwitchAsync(_freeSpinsModeProvider.GetBaseMode(), token);
            // Waits 300 with no frame pulse passed, unlike the other waits in these workers.
            await GameTimer.Wait(300, null, token);
        }

        /// <summary>
        /// Builds ReelCount lists of LineCount + 1 random regular icons; with 5 reels and 3 lines
        /// that is 5 lists of 4.
        /// </summary>
        private List<List<int>> GetBaseGameIconReels()
        {
            var reels = new List<List<int>>();
            for (var reelIndex = 0; reelIndex < _config.ParamsConfig.ReelCount; ++reelIndex)
            {
                var line = new List<int>();
                for (var lineIndex = 0; lineIndex < _config.ParamsConfig.LineCount + 1; ++lineIndex)
                {
                    line.Add(_config.Icons.RegularIcons.RandomElement());
                }

                reels.Add(line);
            }

            return reels;
        }
    }
}
