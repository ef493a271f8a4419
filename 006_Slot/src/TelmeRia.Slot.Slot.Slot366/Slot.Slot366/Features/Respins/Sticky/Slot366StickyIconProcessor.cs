/*
 * Pins the cash icons from the latest server view reels as sticky scatter controls during respins,
 * and hides the reel entities beneath them. ProcessStickyIconsAsync finds every cash icon. For
 * each position that has no sticky icon yet, it sticks a Slot366ScatterUiControl, configures it
 * from the scatter data provider, sets it idle and hides the covered entities. Cleanup makes the
 * entities visible again at every stuck position before removing the icons. Showing and hiding
 * both go through GetEngineId, which maps a reel and row to an engine through the current respin
 * mode's switcher entry.
 */
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot366.Configs;
using TelmeRia.Slot.Slot.Slot366.Features.Scatters;
using TelmeRia.Slot.Slot.Slot366.Model.Spin;
using TelmeRia.Slot.Slot.Slot366.Model.StartGame;
using Monosyne;
using Slots.Common.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.Sticky
{
    public class Slot366StickyIconProcessor : ISlot366StickyIconProcessor
    {
        private readonly IResponseProvider<Slot366MaasSpinModel> _spinResponseProvider;
        private readonly IResponseProvider<Slot366MaasStartGameModel> _startGameResponseProvider;
        private readonly Slot366IconsConfig _iconsConfig;
        private readonly IStickyIconController _stickyIconController;
        private readonly ISlot366ScatterDataProvider _dataProvider;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly Slot366SwitcherConfig _switcherConfig;
        private readonly ISlot366RespinsInfoProvider _respinsInfoProvider;

        public Slot366StickyIconProcessor(IResponseProvider<Slot366MaasSpinModel> spinResponseProvider,
            IResponseProvider<Slot366MaasStartGameModel> startGameResponseProvider, Slot366IconsConfig iconsConfig,
            IStickyIconController stickyIconController, ISlot366ScatterDataProvider dataProvider,
            IMultiReelEngine multiReelEngine, Slot366SwitcherConfig switcherConfig,
            ISlot366RespinsInfoProvider respinsInfoProvider)
        {
            _spinResponseProvider = spinResponseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _iconsConfig = iconsConfig;
            _stickyIconController = stickyIconController;
            _dataProvider = dataProvider;
            _multiReelEngine = multiReelEngine;
            _switcherConfig = switcherConfig;
            _respinsInfoProvider = respinsInfoProvider;
        }

        /// <summary>
        /// The icons are processed concurrently, and the returned task completes when all of them
        /// have. isStartOrRecovery only reaches the scatter data provider.
        /// </summary>
        public Task ProcessStickyIconsAsync(bool isStartOrRecovery, CancellationToken token)
        {
            var icons = GetViewReelsModel().Find(_iconsConfig.CashIcons);
            var list = new List<Task>();
            foreach (var icon in icons)
            {
                list.Add(ProcessIconInfoAsync(icon, isStartOrRecovery,token));
            }
            return Task.WhenAll(list);
        }
        private async Task ProcessIconInfoAsync(IconIndex icon, bool isStartOrRecovery, CancellationToken token)
        {
            var iconPosition = new Point(icon.Reel, icon.Line);
            // Positions that already hold a sticky icon are skipped, so repeated calls only add
            // cash icons that are new.
            if (!_stickyIconController.IsExists(iconPosition))
            {
                var scatter = await _stickyIconController.StickAsync<Slot366ScatterUiControl>(icon.ToString(), iconPosition, token);
                var scatterUiData = _dataProvider.GetData(icon, isStartOrRecovery);
                scatter.Configure(scatterUiData);
                scatter.Idle();
                // The reel entities under the new sticky control are hidden only after it has been
                // configured and set idle.
                ToggleIconsVisibility(icon,false);
            }
        }

        public void Cleanup()
        {
            // Visibility is restored for each stuck position before RemoveIcons runs, while
            // ExistingPositions is still read from the controller.
            _stickyIconController.ExistingPositions.ForEach(pos =>
            {
                ToggleIconsVisibility(new IconIndex(pos.X, pos.Y),true);
            });
            _stickyIconController.RemoveIcons();
        }
                
        private void ToggleIconsVisibility(IconIndex iconIndex, bool visible)
        {
            // Any exception from the engine or entity lookup is caught and ignored, which leaves
            // visibility as it was.
            try
            {
                var engineId = GetEngineId(iconIndex);
                var engine = _multiReelEngine.ReelEngines[engineId];
                // The reel is wrapped by the engine's reel count to give a local reel. With 5
                // reels per engine, reel 7 becomes reel 2. Entities 0 and 1 of that reel are both
                // toggled.
                engine.SetVisible(engine.GetForceStopedEntity(iconIndex.Reel % engine.ReelConfig.ReelCount, 0), visible);
                engine.SetVisible(engine.GetForceStopedEntity(iconIndex.Reel % engine.ReelConfig.ReelCount, 1), visible);
            }
            catch (Exception)
            {
            }
        }
        private int GetEngineId(IconIndex iconIndex)
        {
            var reSpinsInfo = _respinsInfoProvider.GetCurrentMode();
            // First throws if no switcher entry matches the current EngineMode. The result is an
            // index into that entry's EngineIndexes, not a raw engine index.
            var engines = _switcherConfig.SlotSwitchers.First(x => x.GameMode == reSpinsInfo.EngineMode).EngineIndexes;
            // A reel past the reel count of the engine at index Line is in the second block, so
            // the index moves by engine 0's LineCount. For example, with LineCount 3 and 5 reels,
            // row 1 reel 6 gives 4, and row 1 reel 2 gives 1.
            var reelIndexOffsset =
                iconIndex.Reel >= _multiReelEngine.ReelEngines[iconIndex.Line].ReelConfig.ReelCount
                    ? _multiReelEngine.ReelEngines[0].ReelConfig.LineCount
                    : 0;
            var index = iconIndex.Line + reelIndexOffsset;
            return engines[index];
        }
        private List<List<int>> GetViewReelsModel()
        {
            
            // Before any spin response exists, the start-game view reels are used, transposed to
            // the layout of the spin response's ViewReels.
            if (_spinResponseProvider.Current == null)
            {
                return _startGameResponseProvider.Current.ViewReels.Transpose();
            }
            return _spinResponseProvider.Current.ViewReels;
        }
    }
}
