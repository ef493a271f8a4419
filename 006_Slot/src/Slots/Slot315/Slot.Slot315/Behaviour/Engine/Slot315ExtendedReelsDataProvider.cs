/*
 * Maps a global reel number to the engine that owns it and to the reel's index inside that engine.
 */
using TelmeRia.Core;
using TelmeRia.Shared.Slot.MultiEngine;

// ReSharper disable once CheckNamespace
namespace TelmeRia.Slot.Slot.Slot315.ExtendedReel
{
    internal class Slot315ExtendedReelsDataProvider
    {
        private const int ExtendedReelId = 2;

        private readonly IMultiReelEngine _reelEngines;

        public Slot315ExtendedReelsDataProvider(IMultiReelEngine reelEngines)
        {
            _reelEngines = reelEngines;
        }

        /// <summary>
        /// Reels 0 and 1 use engine 0, reel 2 uses engine 1, and every higher reel uses engine 2.
        /// </summary>
        public ReelEngine GetEngineByReel(int reel)
        {
            return reel switch
            {
                0 or 1 => _reelEngines.ReelEngines[0],
                ExtendedReelId => _reelEngines.ReelEngines[1],
                _ => _reelEngines.ReelEngines[2],
            };
        }

        /// <summary>
        /// For example, reel 2 gives 0 and reel 5 gives 5 - 2 - 1 = 2, so reel 3 is the first reel
        /// of engine 2.
        /// </summary>
        public int GetLocalReel(int reel)
        {
            return reel switch
            {
                0 or 1 => reel,
                ExtendedReelId => 0,
                _ => reel - ExtendedReelId - 1,
            };
        }
    }
}
