/*
 * Maps a (reel, line) cell to an index into the multi-reel engine's list of reel engines, and
 * groups engine indexes by reel. GetEngine goes through GetEngineIndex, which goes through
 * GetPosition, so all three share one numbering: line * ReelCount + reel. StopAllAnimations stops
 * animations on every engine in the list. The only state is the injected engine collection and
 * config, both read-only here.
 */
namespace TelmeRia.Slot.Slot.Slot361
{
    using System.Collections.Generic;
    using System.Linq;
    using TelmeRia.Core;
    using TelmeRia.Shared.Slot.MultiEngine;
    using TelmeRia.Slot.Slot.Slot361.Configs;
    using Slots.Common.Utils;

    /// <summary>
    /// positions
    /// 0, 6, 12, 18, 24, 30, 36, 42, 48, 54, 60
    /// 1, 7, 13, 19, 25, 31, 37, 43, 49, 55, 61
    /// 2, 8, 14, 20, 26, 32, 38, 44, 50, 56, 62
    /// 3, 9, 15, 21, 27, 33, 39, 45, 51, 57, 63
    /// 4, 10, 16, 22, 28, 34, 40, 46, 52, 58, 64
    /// 5, 11, 17, 23, 29, 35, 41, 47, 53, 59, 65 
    /// </summary>
    public class Slot361ReelEngineHelper
    {
        private readonly IMultiReelEngine _multiReelEngine;
        private readonly Slot361ParamsConfig _paramsConfig;

        public Slot361ReelEngineHelper(IMultiReelEngine multiReelEngine, Slot361ParamsConfig paramsConfig)
        {
            _multiReelEngine = multiReelEngine;
            _paramsConfig = paramsConfig;
        }

        public IReelEngine GetEngine(int reel, int line)
        {
            var index = GetEngineIndex(reel, line);
            return _multiReelEngine.ReelEngines[index];
        }

        public int GetEngineIndex(int reel, int line)
        {
            var position = GetPosition(reel, line);
            if (position >= _multiReelEngine.EnginesCount)
            {
                return -1;
            }

            return position;
        }

        public int GetPosition(int reel, int line)
        {
            return line * _paramsConfig.ReelCount + reel;
        }

        /// <summary>
        /// Each reel index 0..ReelCount-1 gets the ids in 0..AnimEngine-1 whose remainder by
        /// ReelCount equals that reel, with MiddleEngine left out. For example, ReelCount 3,
        /// AnimEngine 7 and MiddleEngine 4 give reel 0 [0,3,6], reel 1 [1] and reel 2 [2,5].
        /// </summary>
        public List<List<int>> GetEngineIndexes()
        {
            var indexes = Enumerable.Range(0, _paramsConfig.ReelCount)
                .Select(reelIndex => 
                    Enumerable.Range(0, _paramsConfig.AnimEngine)
                        .Where(id => id != _paramsConfig.MiddleEngine && id % _paramsConfig.ReelCount == reelIndex)
                        .ToList())
                .ToList();
            // MiddleEngine is appended to the last reel's list, so the example's reel 2 becomes
            // [2,5,4]; Last() throws if ReelCount is 0.
            indexes.Last().Add(_paramsConfig.MiddleEngine);

            return indexes.ToList();
        }

        public void StopAllAnimations()
        {
            _multiReelEngine.ReelEngines.ForEach(engine =>
            {
                engine.StopAllAnimations();
            });
        }
    }
}
