/*
 * Reads the current or previous spin's view reels, or the start-game view reels, to find scatter
 * cells and maps grid cells to reel engine indices of the multi reel engine. It converts position
 * strings to points, removes scatter engines from stop orderings, sets icons on chosen engines
 * through frame-pulse actions, and sets drawable index 1 on scatter engines and -1 on all others.
 * Only the first configured scatter id is used when matching or placing single icons, while
 * GetEnginesToStopInFreeSpins searches for all of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Slot.Slot355;
using TelmeRia.Slot.Slot.Slot355.Configs;
using TelmeRia.Slot.Slot.Slot379.Configs;
using TelmeRia.Slot.Slot.Slot379.Model;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Slots.Common.Helpers;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Shapes
{
    public class Slot379StickyIconsProvider
    {
        /// <summary>
        /// Character offsets into a position string: the reel digit is at index 2 and the line
        /// digit at index 4, so only single-digit values are read.
        /// </summary>
        private const int ReelCoordinatePosition = 2;
        private const int LineCoordinatePosition = 4;

        private readonly IResponseProvider<Slot379MaasSpinModel> _spinResponseProvider;
        private readonly IResponseProvider<Slot379MaasStartGameModel> _startGameResponseProvider;
        private readonly Slot379IconsConfig _iconsConfig;
        private readonly Slot355ReelEngineHelper _reelEngineHelper;
        private readonly ISlot355ParamsConfig _paramsConfig;
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly IFramePulse _framePulse;

        public Slot379StickyIconsProvider(
            IResponseProvider<Slot379MaasSpinModel> spinResponseProvider,
            IResponseProvider<Slot379MaasStartGameModel> startGameResponseProvider,
            Slot379IconsConfig iconsConfig,
            Slot355ReelEngineHelper reelEngineHelper,
            ISlot355ParamsConfig paramsConfig,
            IMultiReelEngine multiReelEngine,
            IFramePulse framePulse)
        {
            _spinResponseProvider = spinResponseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _iconsConfig = iconsConfig;
            _reelEngineHelper = reelEngineHelper;
            _paramsConfig = paramsConfig;
            _multiReelEngine = multiReelEngine;
            _framePulse = framePulse;
        }

        public List<List<int>> GetViewReelsModel()
        {
            // Before any spin response exists, the start-game reels are used, transposed to the
            // orientation of the spin view reels.
            if (_spinResponseProvider.Current == null)
            {
                return _startGameResponseProvider.Current.ViewReels.Transpose();
            }

            return _spinResponseProvider.Current.ViewReels;
        }
        
        private List<List<int>> GetStopFreeSpinsViewReelsModel()
        {
            // Uses the previous spin's reels, falling back to transposed start-game reels when
            // there is no previous spin.
            if (_spinResponseProvider.Previous == null)
            {
                return _startGameResponseProvider.Current.ViewReels.Transpose();
            }

            return _spinResponseProvider.Previous.ViewReels;
        }

        public IconIndex GetStickyIcon(int reelIndex, int lineIndex)
        {
            return new IconIndex(reelIndex, lineIndex, _iconsConfig.ScatterIcons[0], true);
        }
        
        public List<int> GetEnginesToStopInFreeSpins()
        {
            var scatterIds = _iconsConfig.ScatterIcons;
            // Each scatter found in the view reels is turned into its engine index by the reel
            // engine helper.
            return GetViewReelsModel().Find(scatterIds)
                .Select(icon => _reelEngineHelper.GetPosition(icon.Reel, icon.Line)).ToList();
        }
        
        public List<Point> ConvertToPointCoordinates(List<string> positions)
        {
            // int.Parse throws on a non-digit character at either offset, and a string shorter
            // than five characters throws when indexed.
            return positions
                .Select(position => new Point(int.Parse(position[ReelCoordinatePosition].ToString()),
                    int.Parse(position[LineCoordinatePosition].ToString()))).ToList();
        }

        public List<List<int>> RemoveEnginesWithScatOnFreeSpins(List<List<int>> ordering)
        {
            var viewReels = GetStopFreeSpinsViewReelsModel();
            // The ordering lists are copied so the caller's lists are left unchanged.
            var result = ordering.Select(reelList => new List<int>(reelList)).ToList();
            
            for (var lineIndex = 0; lineIndex < _paramsConfig.LineCount; lineIndex++)
            {
                var indexesToRemove = new List<int>();

                for (var reelIndex = 0; reelIndex < _paramsConfig.ReelCount; reelIndex++)
                {
                    if (viewReels[lineIndex][reelIndex] == _iconsConfig.ScatterIcons[0])
                    {
                        indexesToRemove.Add(lineIndex + reelIndex * _paramsConfig.LineCount);
                    }
                }
                result[lineIndex].RemoveAll(engine => indexesToRemove.Contains(engine));
            }

            return result;
        }

        public Task SetScatIconsAsync(List<Point> positionsToDisable, int iconId, CancellationToken token)
        {
            var actions = new List<Task<bool>>();
            positionsToDisable
                .ForEach(point =>
                {
                    // This index is row-major by reel count: with ReelCount 5, point (2, 1) gives
                    // 1 * 5 + 2 = 7.
                    var engineIndex = point.Y * _paramsConfig.ReelCount + point.X;
                    var reelEngine = _multiReelEngine.ReelEngines[engineIndex];

                    // Each engine gets two icon slots, (0, 0) and (0, 1), set through frame-pulse
                    // actions, and the returned task waits for all of them under the token.
                    actions.Add(_framePulse.StartActionAsync(new FuncIntervalAction(() => reelEngine.SetIconId(0, 0, iconId)), token));
                    actions.Add(_framePulse.StartActionAsync(new FuncIntervalAction(() => reelEngine.SetIconId(0, 1, iconId)), token));
                });

            return Task.WhenAll(actions).WithCancellation(token);
        }
        
        public void SetReSpinsIcons()
        {
            var scatterEngines = GetEnginesToStopInFreeSpins();

            for (var engineIndex = 0; engineIndex < _multiReelEngine.ReelEngines.Count; engineIndex++)
            {
                if (scatterEngines.Contains(engineIndex))
                {
                    // Engines holding a scatter get drawable index 1 and all others -1, the same
                    // value ResetReelIcons applies to every engine.
                    SetAllIconsForEngine(_multiReelEngine.ReelEngines[engineIndex], 1);
                }
                else
                {
                    SetAllIconsForEngine(_multiReelEngine.ReelEngines[engineIndex], -1);
                }
            }
        }
        
        public void ResetReelIcons()
        {
            foreach (var reelEngine in _multiReelEngine.ReelEngines)
            {
                SetAllIconsForEngine(reelEngine, -1);
            }
        }
        
        private void SetAllIconsForEngine(IReelEngine engine, int id)
        {
            // The loop runs over ReelConfig.ReelCount entries of the entity cache and sets the
            // DrawableIndex component on every entity in each.
            var engineCount = engine.ReelConfig.ReelCount;
            var drawIndex = engine.EntitiesEngine.GetComponentIndex(ReelsEngine.Components.ComponentNames.DrawableIndex);
            
            for (var i = 0; i < engineCount; i++)
            {
                engine.EntityCache[i].ForEach(entity => entity.Set(drawIndex, id));
            }
        }

        public Point GetExtraFreeSpinsReel()
        {
            var position = _spinResponseProvider.Current.ExtraSpinsOnPosition?.Position;

            // With no extra-spins position in the response, the result is built from the two
            // offset constants, giving (2, 4).
            if (position == null)
            {
                return new Point(ReelCoordinatePosition, LineCoordinatePosition);
            }
            
            // char.GetNumericValue returns -1 for a non-digit character, and the cast keeps it as
            // -1.
            return new Point((int)char.GetNumericValue(position[ReelCoordinatePosition]), (int)char.GetNumericValue(position[LineCoordinatePosition]));
        }
    }
}
