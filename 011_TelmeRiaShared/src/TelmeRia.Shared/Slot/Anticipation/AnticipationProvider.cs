/*
 * Holds the per-reel anticipation results of the last Update, keyed by reel index, and answers
 * queries about a reel from them. Only GetAnticipationAsync calls the factory, making a new
 * anticipator each time it is asked for a reel that has a result.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Slot.Anticipation.ReelAnticipator;

namespace TelmeRia.Shared.Slot.Anticipation
{
    /// <summary>
    /// Keeps the anticipation of the current spin by reel, and makes a reel's anticipator with its factory when asked.
    /// </summary>
    public class AnticipationProvider : IAnticipationProvider
    {
        /// <summary>
        /// Returned by GetCustomReelOverride for a reel without a result.
        /// </summary>
        private const int NoCustomReel = -1;

        private readonly IReelAnticipatorFactory _reelAnticipatorFactory;
        private readonly Dictionary<int, IReelAnticipationResult> _reelResults = new Dictionary<int, IReelAnticipationResult>();

        public AnticipationProvider(IReelAnticipatorFactory reelAnticipatorFactory)
        {
            _reelAnticipatorFactory = reelAnticipatorFactory;
        }

        public void Update(AnticipationResult data)
        {
            // The results are cleared first, so null data or null results leave no reel
            // anticipated rather than keeping the last spin's results.
            _reelResults.Clear();
            if (data?.ReelResults == null)
            {
                return;
            }

            foreach (var reelResult in data.ReelResults)
            {
                // If two results share a reel index, the later one replaces the earlier.
                _reelResults[reelResult.ReelIndex] = reelResult;
            }
        }

        public virtual async Task<IReelAnticipator> GetAnticipationAsync(int reelIndex, CancellationToken token)
        {
            // Example: after an Update with results for reels 1 and 3, reel 2 gets null here,
            // HasAnticipation(2) is false and GetCustomReelOverride(2) returns -1.
            if (!_reelResults.TryGetValue(reelIndex, out var reelResult))
            {
                return null;
            }

            return await _reelAnticipatorFactory.CreateAsync(reelResult, token);
        }

        public bool HasAnticipation(int reelIndex)
        {
            return _reelResults.ContainsKey(reelIndex);
        }

        public IReelAnticipationResult GetAnticipationResult(int reelIndex)
        {
            return _reelResults.TryGetValue(reelIndex, out var reelResult) ? reelResult : null;
        }

        public int GetCustomReelOverride(int reelIndex)
        {
            return _reelResults.TryGetValue(reelIndex, out var reelResult) ? reelResult.PlayOnCustomReel : NoCustomReel;
        }
    }
}
