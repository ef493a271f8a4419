/*
 * Converts between (reel, line) grid cells and flat row-major positions. Those positions are used
 * directly as indexes into the multi-reel engine's per-cell engines. It also turns the animation
 * engine on or off by running the matching action on the frame pulse.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.Components.AnimMultiReelEngine;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot355.Configs;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using Core.Utils;
using Slots.Common.Helpers;
using Monosyne;
using Monosyne.Ext;
using Point = Monosyne.Point;

namespace TelmeRia.Slot.Slot.Slot355
{
    public class Slot355ReelEngineHelper
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly ISlot355ParamsConfig _paramsConfig;
        private readonly IAnimMultiReelEngine _animMultiReelEngine;
        private readonly IFramePulse _framePulse;

        public bool HasEngines => !_multiReelEngine.ReelEngines.IsNullOrEmpty();

        public Slot355ReelEngineHelper(
            IMultiReelEngine multiReelEngine,
            ISlot355ParamsConfig paramsConfig,
            IAnimMultiReelEngine animMultiReelEngine,
            IFramePulse framePulse)
        {
            _multiReelEngine = multiReelEngine;
            _paramsConfig = paramsConfig;
            _animMultiReelEngine = animMultiReelEngine;
            _framePulse = framePulse;
        }

        public Task SetAnimEngineStateAsync(bool state, CancellationToken token)
        {
            // Picks the enable or disable action of the animation engine. The returned task ends
            // when that action completes or the token cancels.
            var action = state ? _animMultiReelEngine.EnableAnimEngine : _animMultiReelEngine.DisableAnimEngine;
            return _framePulse.StartActionSafeAsync(action, token).WithCancellation(token);
        }

        public Point GetPoint( int position)
        {
            int line = position / _paramsConfig.ReelCount;
            int reel = position % _paramsConfig.ReelCount;
            return new Point(line, reel);
        }

        public int GetPosition(int reel, int line)
        {
            return line * _paramsConfig.ReelCount + reel;
        }

        public IReelEngine GetEngine(int reel, int line)
        {
            int engineIndex = GetEngineIndex(reel, line);
            return _multiReelEngine.ReelEngines[engineIndex];
        }

        /// <summary>
        /// The position is taken as the engine index with no bounds check.
        /// </summary>
        public IReelEngine GetEngine(int position)
        {
            return _multiReelEngine.ReelEngines[position];
        }

        public int GetEngineIndex(int reel, int line)
        {
            int position = GetPosition(reel, line);
            // Returns -1 only when the position is greater than EnginesCount. Any other position
            // is returned unchanged.
            if (position > _multiReelEngine.EnginesCount)
            {
                return -1;
            }

            return position;
        }

        /// <summary>
        /// Lists the positions in one reel column, top to bottom. With 5 reels, 3 lines and
        /// reelIndex 2, it yields 2, 7 and 12. The query is lazy and is re-run each time it is
        /// enumerated.
        /// </summary>
        public IEnumerable<int> GetEngineIndexes(int reelIndex)
        {
            int positions = _paramsConfig.ReelCount * _paramsConfig.LineCount;
            return Enumerable.Range(0, positions)
                .Where(id => id % _paramsConfig.ReelCount == reelIndex);
        }
    }
}
