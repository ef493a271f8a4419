/*
 * A worker whose run hands its stored icon list to the top-tapes replacer and finishes at once,
 * since the replacement is done synchronously before the completed task is returned.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Shared.Slot.TopTapesReplacer
{
    /// <summary>Replaces the icons of the reels' top tapes by the given icons (see <see cref="IMultiEngineTopTapesReplacer"/>).</summary>
    public class MultiEngineTopTapesReplacerWorker : IWorker
    {
        private readonly IMultiEngineTopTapesReplacer _topTapesReplacer;
        /// <summary>
        /// Kept as the caller's list itself, so changes the caller makes to it later are seen by
        /// each following run.
        /// </summary>
        private readonly List<int> _availableIcons;

        public MultiEngineTopTapesReplacerWorker(IMultiEngineTopTapesReplacer topTapesReplacer, List<int> availableIcons)
        {
            _topTapesReplacer = topTapesReplacer;
            _availableIcons = availableIcons;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            _topTapesReplacer.ReplaceTopTapes(_availableIcons);
            return Task.CompletedTask;
        }
    }
}
