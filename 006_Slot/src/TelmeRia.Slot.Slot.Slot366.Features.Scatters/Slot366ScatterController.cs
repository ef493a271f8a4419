/*
 * Draws sticky scatter overlays above the reels and tracks which grid cells currently show one. On
 * first use it lazily builds one overlay per grid cell, places each at its cell's on-reel position
 * and parents it under the scene's sticky holder node. ShowScatter configures and plays an overlay
 * while hiding the reel icon beneath it. WinAllScatters replays every shown overlay, and
 * HideAllScatters restores the reel icons and empties the tracking list. The shown-positions list
 * is the state these three calls share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot366.Configs;
using Monosyne;
using Monosyne.Scene.V3;
using Slots.Common.Machines.Resources;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot366.Features.Scatters
{
    public class Slot366ScatterController : IDisposable
    {
        /// <summary>
        /// Scene id of the container that all overlays are added to; it is looked up on first
        /// access of _scatterHolder.
        /// </summary>
        private const string StickyHolder = "sticky_holder";

        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlotUiControlFactory _slotUiControlFactory;
        private readonly ISlot366ScatterDataProvider _iconsDataProvider;
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;
        private readonly Slot366ParamsConfig _paramsConfig;
        private readonly Lazy<ContainerNode> _scatterHolder;
        private readonly Lazy<Dictionary<int, Slot366ScatterUiControl>> _scatters;
        /// <summary>
        /// Grid keys of overlays shown since the last HideAllScatters, kept in show order;
        /// duplicates are not removed.
        /// </summary>
        private readonly List<int> _visibleScattersPositions = new List<int>();

        public Slot366ScatterController(IMultiReelEngine multiReelEngine,
            ISlotUiControlFactory slotUiControlFactory,
            ISlot366ScatterDataProvider iconsDataProvider,
            ISlotSceneProvider slotSceneProvider,
            Slot366ParamsConfig paramsConfig,
            IResponseProvider<SpinResponse> spinResponseProvider)
        {
            _multiReelEngine = multiReelEngine;
            _slotUiControlFactory = slotUiControlFactory;
            _iconsDataProvider = iconsDataProvider;
            _paramsConfig = paramsConfig;
            _spinResponseProvider = spinResponseProvider;
            _scatterHolder = new Lazy<ContainerNode>(() =>
                slotSceneProvider.SlotScene.FindById<ContainerNode>(StickyHolder));
            _scatters = new Lazy<Dictionary<int, Slot366ScatterUiControl>>(CacheScatters);
        }
        
        /// <summary>
        /// Builds LineCount × ReelCount overlays keyed 0..n-1, so 3 lines and 5 reels give keys
        /// 0–14. Each key is converted to a reel/line index and positioned using the regular
        /// engine's layout for that cell.
        /// </summary>
        private Dictionary<int, Slot366ScatterUiControl> CacheScatters()
        {
            var scatters = new Dictionary<int, Slot366ScatterUiControl>();
            var iconsCount = _paramsConfig.LineCount * _paramsConfig.ReelCount;

            for (var i = 0; i < iconsCount; i++)
            {
                var scatter = _slotUiControlFactory.CreateAndInitialize<Slot366ScatterUiControl>();
                var iconIndex = GetIconIndex(i);

                var iconPosition = _multiReelEngine.ReelEngines[_paramsConfig.RegularEngineIndex]
                    .GetIconPositionOnReels(iconIndex);
                
                scatter.TransformModel.Position = iconPosition;
                // Stored so HideAllScatters can turn the key back into a reel/line index.
                scatter.IconPosition = i;
                _scatterHolder.Value.AddChild(scatter);
                scatters.Add(i, scatter);
            }

            return scatters;
        }

        public void ShowScatter(int engineIndex, IconIndex iconIndex)
        {
            var position = iconIndex.Line * _paramsConfig.ReelCount + iconIndex.Reel;
            var scatter = _scatters.Value[position];
            var data = _iconsDataProvider.GetData(iconIndex, false);

            // Showing the same cell twice records it twice, so later win and hide passes visit it
            // twice.
            _visibleScattersPositions.Add(position);
            scatter.Configure(data);
            scatter.Win();
            // Hides the active engine's stopped icon so only the overlay is seen in that cell.
            ToggleIconsVisibility(iconIndex, false);
        }
        
        public void WinAllScatters()
        {
            // Visits only positions recorded by ShowScatter, in the order they were shown.
            foreach (var position in _visibleScattersPositions)
            {
                var scatter = _scatters.Value[position];

                scatter.Idle();
                scatter.Win();
            }
        }

        public void HideAllScatters()
        {
            foreach (var position in _visibleScattersPositions)
            {
                var scatter = _scatters.Value[position];

                // Restores the reel icon before hiding the overlay; the key round-trips through
                // GetIconIndex back to the cell that ShowScatter hid.
                ToggleIconsVisibility(GetIconIndex(scatter.IconPosition), true);
                scatter.Hide();
            }
            
            // After clearing, WinAllScatters does nothing until new scatters are shown.
            _visibleScattersPositions.Clear();
        }

        private void ToggleIconsVisibility(IconIndex iconIndex, bool visible)
        {
            // Uses whichever engine is active now, which may differ from the regular engine used
            // to place the overlays.
            var reelEngine = _multiReelEngine.ReelEngines.First(x => x.Active);
            var entity = reelEngine.GetForceStopedEntity(iconIndex.Reel, iconIndex.Line);
            
            reelEngine.SetVisible(entity, visible);
        }

        private IconIndex GetIconIndex(int position)
        {
            return position.GetIndex(_paramsConfig.ReelCount);
        }

        public void Dispose()
        {
            // Clears the cache only if it was built, so disposing before any show does not create
            // overlays; the holder lookup below still runs either way.
            if (_scatters.IsValueCreated)
            {
                _scatters.Value.Clear();
            }
            
            _scatterHolder.Value.RemoveAllChildren();
            _visibleScattersPositions.Clear();
        }
    }
}
