/*
 * Enters free spins. It reads the current and total free-spin counts from the latest spin
 * response, or from the start-game response when no spin response exists yet. It then announces
 * the start, switches the view to the free-spins engine and sets up the footer. Next it fills the
 * free-spins reels with random regular icons. Finally it waits and lowers the shown current count
 * by one.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot390.Config;
using TelmeRia.Slot.Slot.Slot390.Model;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Core.ReelNetAPI;
using Monosyne;
using Monosyne.Ext.Utils;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot390.Workers
{
    public class Slot390BeginFreeSpinsWorker : IWorker
    {
        /// <summary>
        /// Passed to GameTimer.Wait, which runs on the frame pulse, as the pause between the two
        /// counter updates.
        /// </summary>
        private const int IndicatorUpdateDelay = 1000;
        /// <summary>
        /// Engine index of free spins, matching entry 1 in the slot params and mappings.
        /// </summary>
        private const int FsModeIndex = 1;

        private readonly ISpinStopFooter _footer;
        private readonly IFramePulse _framePulse;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly Slot273IconsSwitcher _iconsSwitcher;
        private readonly Slot390MainConfig _config;
        private readonly IResponseProvider<Slot390MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<Slot390StartGameModel> _startGameResponseProvider;
        private readonly Slots.Common.IEventAggregator _eventAggregator;

        public Slot390BeginFreeSpinsWorker(ISpinStopFooter footer, IFramePulse framePulse,
            IMultiModeSlotSwitcher slotSwitcher, Slot273IconsSwitcher iconsSwitcher, Slot390MainConfig config, 
            IResponseProvider<Slot390MaasSpinModel> responseProvider, IResponseProvider<Slot390StartGameModel> startGameResponseProvider, Slots.Common.IEventAggregator eventAggregator)
        {
            _footer = footer;
            _framePulse = framePulse;
            _slotSwitcher = slotSwitcher;
            _iconsSwitcher = iconsSwitcher;
            _config = config;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _eventAggregator = eventAggregator;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            int currentFsCount = 0;
            int totalFsCount = 0;
            
            // When no spin response is current, the start-game response must carry free-spin data,
            // because its FreeSpins values are read without a null check.
            if (_responseProvider.Current != null)
            {
                currentFsCount = _responseProvider.Current.CurrentFreeSpinCount;	
                totalFsCount = _responseProvider.Current.TotalFreeSpinCount;
            }
            else
            {
                currentFsCount = _startGameResponseProvider.Current.FreeSpins.CurrentFreeSpinAmount;
                totalFsCount = _startGameResponseProvider.Current.FreeSpins.TotalFreeSpinAmount;
            }
            
            
            // The first argument is 0, followed by the total, the current count and the mode
            // index.
            _eventAggregator.SendMessage(new Started(0, totalFsCount, currentFsCount, FsModeIndex));

            // The footer and icon changes come only after the switch has finished.
            await _slotSwitcher.SwitchAsync(FsModeIndex, token);
            _footer.SetFreeSpinMode(true);
            _footer.SetFreeSpinsCounter(currentFsCount, totalFsCount, FsModeIndex);
            // The reels are filled with ReelCount columns of LineCount random regular icons.
            _iconsSwitcher.SetCurrentIconsForEngine(FsModeIndex, GetFreeSpinIconReels(FsModeIndex));
            
            // If the token is cancelled during the wait, the counter is not lowered.
            await TaskHelpers.WithCancellation(GameTimer.Wait(IndicatorUpdateDelay, _framePulse, token), token);

            // For example, with current 10 and total 10 the footer shows 10 of 10, then 9 of 10
            // after the delay.
            _footer.SetFreeSpinsCounter(currentFsCount - 1, totalFsCount, FsModeIndex);
        }
        
        /// <summary>
        /// Makes one list per reel, each holding LineCount random regular icons. A reel or line
        /// count of zero gives empty lists.
        /// </summary>
        private List<List<int>> GetFreeSpinIconReels(int fsMode)
        {
            var reelCount = _config.ParamsConfig.ReelCount;
            var lineCount = _config.ParamsConfig.LineCount;
            
            var iconsOnReels = new List<List<int>>();
            for (var i = 0 ; i < reelCount; i++)
            {
                var iconsOnReel = new List<int>();
                for (var j = 0; j < lineCount; j++)
                {
                    var icon = _config.IconsConfig.RegularIcons.RandomElement();
                    iconsOnReel.Add(icon);
                }
                iconsOnReels.Add(iconsOnReel);
            }

            return iconsOnReels;
        }
    }
}
