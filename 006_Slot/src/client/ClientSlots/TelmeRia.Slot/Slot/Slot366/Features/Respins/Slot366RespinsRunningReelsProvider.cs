/*
 * Works out which reels of one reel engine should still spin during respins. Each engine in the
 * current mode's switcher is treated as one row of a shared grid. A reel stays running unless a
 * cash icon already sits at its grid cell. It uses the respin mode from the info provider, the
 * engine list from the switcher config, and icon positions from the spin or start-game response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot336.Model.ReSpin;
using TelmeRia.Slot.Slot.Slot366.Configs;
using TelmeRia.Slot.Slot.Slot366.Model.Spin;
using TelmeRia.Slot.Slot.Slot366.Model.StartGame;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins
{
    public class Slot366RespinsRunningReelsProvider : ISlot366RespinsRunningReelsProvider
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly Slot366ParamsConfig _paramsConfig;
        private readonly Slot366IconsConfig _iconsConfig;
        private readonly Slot366SwitcherConfig _switcherConfig;
        private readonly IResponseProvider<Slot366MaasSpinModel> _spinResponseProvider;
        private readonly IResponseProvider<Slot366MaasStartGameModel> _startGameResponseProvider;
        private readonly ISlot366RespinsInfoProvider _respinsInfoProvider;

        public Slot366RespinsRunningReelsProvider(
            IMultiReelEngine multiReelEngine,
            Slot366ParamsConfig paramsConfig,
            IResponseProvider<Slot366MaasSpinModel> spinResponseProvider,
            IResponseProvider<Slot366MaasStartGameModel> startGameResponseProvider,
            Slot366IconsConfig iconsConfig,
            Slot366SwitcherConfig switcherConfig,
            ISlot366RespinsInfoProvider respinsInfoProvider)
        {
            _multiReelEngine = multiReelEngine;
            _paramsConfig = paramsConfig;
            _spinResponseProvider = spinResponseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _iconsConfig = iconsConfig;
            _switcherConfig = switcherConfig;
            _respinsInfoProvider = respinsInfoProvider;
        }

        /// <summary>
        /// Returns the indexes of the running reels, local to the given engine (0..ReelCount-1), in
        /// ascending order.
        /// </summary>
        public int[] GetRunningReels(int engineIndex, bool starting)
        {
            var reels = new List<int>();
            var engine = _multiReelEngine.ReelEngines[engineIndex];
            var respinsInfo = _respinsInfoProvider.GetCurrentMode();

            // LINQ First throws if no switcher has the mode's EngineMode, so every EngineMode in
            // the respin table needs a switcher entry.
            var reSpinEngines = _switcherConfig.SlotSwitchers.First(x => x.GameMode == respinsInfo.EngineMode).EngineIndexes
                .Select(e => _multiReelEngine.ReelEngines[e]).ToList();

            for (var reel = 0; reel < engine.ReelConfig.ReelCount; reel++)
            {
                // Engines listed as right-side engines get their reels shifted by ReelCount into
                // the right half of the grid. With 5 reels, local reel 2 becomes grid column 7.
                var reelIndex = _switcherConfig.RedReSpinRightEngineIndexes.Contains(engineIndex) ? reel + engine.ReelConfig.ReelCount : reel;
                // The row is the engine's position in the switcher list, modulo LineCount. With
                // LineCount 3, the fifth engine (index 4) maps to row 1. An engine missing from
                // the list gets IndexOf -1, so the row is -1.
                var position = new Point(reelIndex, reSpinEngines.IndexOf(engine) % _paramsConfig.LineCount);
                if (!IsStickied(position, starting))
                {
                    reels.Add(reel);
                }
            }
            
            return reels.ToArray();
        }

        /// <summary>
        /// The cell counts as stuck when an old cash icon is there, unless this spin just produced
        /// a new sticky icon at that cell. In that case the reel is still reported as running. At
        /// the start, nothing is excluded. The icon lists are rebuilt on every call, once per reel.
        /// </summary>
        private bool IsStickied(Point position, bool starting)
        {
            var oldIcons = GetOldStickyIcons();
            var newIcons = !starting ? GetNewStickyIcons() : new List<Point>();
            return oldIcons.Except(newIcons).Any(x => x.X == position.X && x.Y == position.Y);
        }

        private IEnumerable<Point> GetOldStickyIcons() => GetViewReelsModel().Find(_iconsConfig.CashIcons).Select(x => new Point(x.Reel, x.Line));

        public IEnumerable<Point> GetNewStickyIcons()
                   => _spinResponseProvider.Current?.NewStickyIcons?.Positions?.Select(x => new Point(x.X, x.Y)) ?? new List<Point>();

        /// <summary>
        /// The start-game reels are transposed so that both sources share the layout the spin
        /// response already uses.
        /// </summary>
        private List<List<int>> GetViewReelsModel()
        {
            return _spinResponseProvider.Current == null ? _startGameResponseProvider.Current.ViewReels.Transpose()
                : _spinResponseProvider.Current.ViewReels;
        }
    }
}
