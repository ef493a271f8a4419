/*
 * Closes the free-spin round and pays it out. It leaves footer free-spin mode, puts a base-game
 * icon grid on engine 0, resets progressions, hides the expanded wilds and restores the base
 * background, then credits the accumulated free-spin win to the session and broadcasts it. The
 * grid keeps the outer reels from the current spin response and fills the middle reels with random
 * regular icons.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot273.Icons;
using TelmeRia.Slot.Slot.Slot408.Background;
using TelmeRia.Slot.Slot.Slot408.Configs;
using TelmeRia.Slot.Slot.Slot408.Model;
using TelmeRia.Slot.Slot.Slot408.NudgeIcons;
using TelmeRia.Slot.Slot.Slot408.Progression;
using Monosyne.Ext.Utils;
using Monosyne.Profiling;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot408.Workers
{
    public class Slot408EndFreeSpinsWorker : IWorker
    {
        /// <summary>
        /// Inclusive range of zero-based reel indexes whose icons are randomised; reels outside it
        /// copy the response.
        /// </summary>
        private const int MinReel = 1;
        private const int MaxReel = 3;
        
        private readonly IResponseProvider<Slot408MaasSpinModel> _responseProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly IGameSession _gameSession;
        private readonly Slot408NudgeController _nudgeController;
        private readonly Slot408MainConfig _config;
        private readonly Slot273IconsSwitcher _iconsSwitcher;
        private readonly Slot408ProgressionController _progressionController;
        private readonly Slot408BackgroundController _backgroundController;
        private readonly ISpinStopFooter _footer;

        public Slot408EndFreeSpinsWorker(IResponseProvider<Slot408MaasSpinModel> responseProvider, IEventAggregator eventAggregator,
            IGameSession gameSession, ISpinStopFooter footer, Slot408NudgeController nudgeController, Slot408MainConfig config,
            Slot273IconsSwitcher iconsSwitcher, Slot408ProgressionController progressionController, Slot408BackgroundController backgroundController)
        {
            _responseProvider = responseProvider;
            _eventAggregator = eventAggregator;
            _gameSession = gameSession;
            _footer = footer;
            _nudgeController = nudgeController;
            _config = config;
            _iconsSwitcher = iconsSwitcher;
            _progressionController = progressionController;
            _backgroundController = backgroundController;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _footer.SetFreeSpinMode(false);
            _iconsSwitcher.SetCurrentIconsForEngine(0, GetBaseGameIconReels());
            await _progressionController.ResetProgressionsAsync(token);
            _nudgeController.HideExpandedWilds();
            _backgroundController.ChangeBackground(false);
            
            // The whole accumulated win is credited in one call after the visuals are reset, and
            // the same value is sent as both Win arguments.
            long totalWin = _responseProvider.Current.FreeSpinAccumulatedWin;
            _gameSession.AddToCoinsFromSlot(totalWin);
            _eventAggregator.SendMessage(new SlotEvents.Win(totalWin, totalWin)); 
        }
        
        /// <summary>
        /// Builds ReelCount lists of LineCount icon ids each and reads the response as
        /// ViewReels[reel][line], so the current response needs at least that many reels and lines.
        /// With five reels of three lines, reels 0 and 4 are copied and reels 1 to 3 draw a random
        /// regular icon per cell, nine random draws in all.
        /// </summary>
        private List<List<int>> GetBaseGameIconReels()
        {
            List<List<int>> viewReels = new List<List<int>>();
            for (int i = 0; i < _config.ParamsConfig.ReelCount; i++)
            {
                List<int> reelIcons = new List<int>();
                for (int j = 0; j < _config.ParamsConfig.LineCount; j++)
                {
                    if (i is < MinReel or > MaxReel)
                    {
                        reelIcons.Add(_responseProvider.Current.ViewReels[i][j]);
                        
                    }
                    else
                    {
                        reelIcons.Add(_config.Icons.RegularIcons.RandomElement());
                    }
                }
                
                viewReels.Add(reelIcons);
            }
            
            return viewReels;
        }
    }
}
