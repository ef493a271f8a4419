/*
 * Swaps the wild icons on selected reels for the icon that matches each reel's current multiplier.
 * It finds the wild icons in the current spin response and keeps only those on the configured wild
 * reels, grouped by reel. For each reel it asks the data provider for the multiplier and maps that
 * to a substitute icon id. Icons already showing that id are left untouched. The others get the
 * new id and a "transition" animation, and the returned task finishes when all the animations do.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.ReelEngineInfra;

namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.WildMultiplier
{
    public class Slot278FreeSpinsWildIconSubstituteController
    {
        private readonly ISlot278WildMultiplierDataProvider _dataProvider;
        private readonly IList<int> _wildReels;
        private readonly IDictionary<int, int> _progressToIconSubstituteMapping;
        private readonly IList<int> _wildIcons;
        private readonly IReelEngine _reelEngine;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot278FreeSpinsWildIconSubstituteController(ISlot278WildMultiplierDataProvider dataProvider,
                                                            IList<int> wildReels,
                                                            IDictionary<int, int> progressToIconSubstituteMapping,
                                                            IList<int> wildIcons,
                                                            IReelEngine reelEngine,
                                                            IResponseProvider<SpinResponse> responseProvider)
        {
            _dataProvider = dataProvider;
            _wildReels = wildReels;
            _progressToIconSubstituteMapping = progressToIconSubstituteMapping;
            _wildIcons = wildIcons;
            _reelEngine = reelEngine;
            _responseProvider = responseProvider;
        }

        public Task SubstituteIconsAsync(CancellationToken token)
        {
            var tasks = new List<Task>();

            var indexes = _responseProvider.Current.FindIcons(_wildIcons)
                                     .Where(i => _wildReels.Contains(i.Reel))
                                     .GroupBy(i => i.Reel);
            foreach (var reelGroup in indexes)
            {
                int reelId = reelGroup.Key;
                int multiplier = _dataProvider.GetMultiplier(reelId);

                // A multiplier that has no entry in the mapping throws KeyNotFoundException. The
                // data provider passes 0 as its default, so that value needs an entry too.
                int iconId = _progressToIconSubstituteMapping[multiplier];

                foreach (var iconIndex in reelGroup)
                {
                    // Skipping icons that already show the target id keeps the transition from
                    // replaying on later calls.
                    if (iconIndex.DrawableIndex != iconId)
                    {
                        // The icon id is set first, and the animation is then started on the
                        // original index.
                        _reelEngine.SetIconId(new IconIndex(iconIndex.Reel, iconIndex.Line, iconId, true));
                        tasks.Add(_reelEngine.StartAnimationAsync(iconIndex, "transition"));
                    }
                }
            }

            // When no wilds match, the list is empty and WhenAll completes immediately.
            return Task.WhenAll(tasks);
        }
    }
}
