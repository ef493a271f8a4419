/*
 * Leaves free spins in a fixed order. It announces the end sequence, turns off footer free-spin
 * mode and switches back to the base-game engine. It then refills the base reels with random
 * regular icons. Last, it adds the accumulated free-spin win from the current spin response to the
 * session coins and publishes that amount as a win.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot390.Components;
using TelmeRia.Slot.Slot.Slot390.Config;
using TelmeRia.Slot.Slot.Slot390.Model;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Footer;
using Monosyne.Ext.Utils;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot390.Workers
{
    public class Slot390EndFreeSpinsWorker : IWorker
    {
        /// <summary>
        /// Engine index of the base game, matching entry 0 in the slot params and mappings.
        /// </summary>
        private const int BaseGameModeIndex = 0;
        private readonly IResponseProvider<Slot390MaasSpinModel> _responseProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly IGameSession _gameSession;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly Slot390MainConfig _config;
        private readonly Slot273IconsSwitcher _iconsSwitcher;
        private readonly ISpinStopFooter _footer;
        
        public Slot390EndFreeSpinsWorker(IGameSession gameSession, IEventAggregator eventAggregator,
            IResponseProvider<Slot390MaasSpinModel> responseProvider, IMultiModeSlotSwitcher slotSwitcher,
            Slot390MainConfig config, Slot273IconsSwitcher iconsSwitcher, ISpinStopFooter footer)
        {
            _gameSession = gameSession;
            _eventAggregator = eventAggregator;
            _responseProvider = responseProvider;
            _slotSwitcher = slotSwitcher;
            _config = config;
            _iconsSwitcher = iconsSwitcher;
            _footer = footer;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
           // Sent before any view change, so listeners hear of the end while free-spins mode is
           // still on screen.
           _eventAggregator.SendMessage(new Slot390Events.FreeSpinsEndSequenceStarted());

            _footer.SetFreeSpinMode(false);

            await _slotSwitcher.SwitchAsync(BaseGameModeIndex, token);
            // Base reels are set after the switch completes, with ReelCount columns of LineCount
            // random regular icons.
            _iconsSwitcher.SetCurrentIconsForEngine(BaseGameModeIndex, GetBaseGameIconReels());
            
            // Requires a current spin response; the accumulated win is read from it with no null
            // check.
            var accumulatedWin = _responseProvider.Current.FreeSpinAccumulatedWin;
            // The coins are added before the win message is sent.
            _gameSession.AddToCoinsFromSlot(accumulatedWin);
            
            // The same accumulated value is passed as both arguments of the win event.
            _eventAggregator.SendMessage(new SlotEvents.Win(accumulatedWin, accumulatedWin));
        }
        
        /// <summary>
        /// Builds a fresh random grid on each call, one list per configured reel.
        /// </summary>
        private List<List<int>> GetBaseGameIconReels()
        {
            var reelsIcons = new List<List<int>>();
            for (var i = 0 ; i < _config.ParamsConfig.ReelCount; i++)
            {
                var iconsOnReel = new List<int>();
                for (var j = 0; j < _config.ParamsConfig.LineCount; j++)
                {
                    var icon = _config.IconsConfig.RegularIcons.RandomElement();
                    iconsOnReel.Add(icon);
                }
                reelsIcons.Add(iconsOnReel);
            }
            
            return reelsIcons;
        }
    }
}
