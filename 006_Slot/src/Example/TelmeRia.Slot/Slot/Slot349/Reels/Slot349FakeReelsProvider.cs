/*
 * Supplies the symbol strips shown while reels spin before a result arrives. The kind of spin is
 * picked from the current response. Re-spins get a randomly generated strip, free spins get the
 * free-spin config strips, and all other spins get the regular config strips. The config strips
 * are copied before changes, then every tall icon is swapped for a random regular icon. After
 * that, a fixed band of positions is filled with tall icons. The re-spin strip is built row by row
 * as strip position by reel, has empty icons scattered in, and is passed to the reels preparer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame.Config;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot349.Configs;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Ext.Utils;

namespace TelmeRia.Slot.Slot.Slot349.Reels
{
    public class Slot349FakeReelsProvider: IFakeReelsProvider
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IGameConfig _gameConfig;
        private readonly Slot349Config _config;
        private readonly IConfigReelsPreparer _multiConfigReelsPreparer;
        private readonly IGraphicsSlotParams _slotParams;
        /// <summary>
        /// One generator per provider, shared by every strip build.
        /// </summary>
        private readonly Random _random = new Random();
        
        public Slot349FakeReelsProvider(IResponseProvider<SpinResponse> responseProvider, IGameConfig gameConfig, 
            Slot349Config config, IConfigReelsPreparer multiConfigReelsPreparer, IGraphicsSlotParams slotParams)
        {
            _responseProvider = responseProvider;
            _gameConfig = gameConfig;
            _config = config;
            _multiConfigReelsPreparer = multiConfigReelsPreparer;
            _slotParams = slotParams;
        }

        public List<List<int>> GetFakeReels()
        {
            // A null Current makes the comparison false, so the default strips are used. Re-spin
            // rows are returned as lists in strip position by reel order, not reel by position.
            return _responseProvider.Current?.ReSpinCount > 0 ? 
                GetFakeReelsReSpins().Select(l => l.ToList()).ToList() : GetDefaultFakeReels();
        }

        private List<List<int>> GetDefaultFakeReels()
        {
            return _responseProvider.Current?.CurrentFreeSpins > 0 ? GetFakeReelsFreeSpins() : GetFakeReelsBaseGame();
        }

        private List<List<int>> GetFakeReelsFreeSpins()
        {
            // Each inner list is copied, so the edits below do not change the config's
            // SpinedReels.
            var spinnedReels = _gameConfig.FreeSpinConfig.SpinedReels.Select(l => l.ToList()).ToList();
            RemoveOldTallIcon(spinnedReels);
            AddNewTallIcon(spinnedReels);
           
            return spinnedReels;
        }

        private void AddNewTallIcon(List<List<int>> spinnedReels)
        {
            foreach (var reel in spinnedReels)
            {
                // Positions 9, 10 and 11 of every reel become tall icons. Each reel therefore
                // needs at least 12 entries.
                for (int i = 9; i < 12; i++)
                {
                    reel[i] = _config.Icons.TallIconId;
                }
            }
        }

        /// <summary>
        /// Runs before AddNewTallIcon. After both steps, only the fixed band holds tall icons.
        /// </summary>
        private void RemoveOldTallIcon(List<List<int>> spinnedReels)
        {
            foreach (var reel in spinnedReels)
            {
                for (int i = 0; i < reel.Count; i++)
                {
                    if (reel[i] == _config.Icons.TallIconId)
                    {
                        reel[i] = _config.Icons.RegularIcons[_random.Next(0, _config.Icons.RegularIcons.Count)];
                    }
                }
            }
        }

        private List<List<int>> GetFakeReelsBaseGame()
        {
            var spinnedReels = _gameConfig.RegularSpinConfig.SpinedReels.Select(l => l.ToList()).ToList();
            RemoveOldTallIcon(spinnedReels);
            AddNewTallIcon(spinnedReels);
           
            return spinnedReels;
        }

        /// <summary>
        /// The outer index is the strip position, up to ReSpinFakeReelsStripSize. The inner index
        /// is the reel. GenerateIcons must run first because it allocates the rows that
        /// AddEmptyIcons writes into.
        /// </summary>
        private int[][] GetFakeReelsReSpins()
        {
            var fakeReels = new int[_config.ParamsConfig.ReSpinFakeReelsStripSize][];
          
            GenerateIcons(fakeReels);
            AddEmptyIcons(fakeReels);
            
            _multiConfigReelsPreparer.PrepareReels(fakeReels, _slotParams);
            
            return fakeReels;
        }

        private void AddEmptyIcons(int[][] fakeReels)
        {
            for (int reelIndex = 0; reelIndex < _config.ParamsConfig.ReelCount; reelIndex++)
            {
                // The step is 1 or 2 because the upper bound of Next is exclusive. Between half
                // and all positions of each reel become empty. Example: steps 1, 2 and 1 set rows
                // 0, 1, 3 and 4.
                for (int i = 0; i < _config.ParamsConfig.ReSpinFakeReelsStripSize;)
                {
                    fakeReels[i][reelIndex] = _config.Icons.EmptyIconId;
                    i+= _random.Next(1, 3);
                }
            }
        }
        
        private void InitArray(int[][] fakeReels)
        {
            for (int i = 0; i < fakeReels.Length; i++)
            {
                fakeReels[i] = new int[_config.ParamsConfig.ReelCount];
            }
        }
        
        private void GenerateIcons(int[][] fakeReels)
        {
            InitArray(fakeReels);

            foreach (var fakeReel in fakeReels)
            {
                for (int i = 0; i < fakeReel.Length; i++)
                {
                    // Current is not null here because this path is reached only when ReSpinCount
                    // is above zero. In the regular re-spin mode, each cell gets a random icon
                    // from NewFakeIconsReSpins. In any other mode, every cell gets the jackpot
                    // icon.
                    fakeReel[i] = _responseProvider.Current.ReSpinModeId == _config.ParamsConfig.RegularReSpinModeId ? 
                        _config.Icons.NewFakeIconsReSpins.RandomElement() : _config.Icons.JackpotReSpinIcon;
                }
            }
        }
    }
}
