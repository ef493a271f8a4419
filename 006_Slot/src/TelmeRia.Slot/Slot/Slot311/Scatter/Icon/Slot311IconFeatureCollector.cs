/*
 * Scans the visible reels of the current spin response, or of the start-game response when the
 * spin provider's Current is null. It yields one feature entry for every cell whose icon id is a
 * key in IconTypeMappings. Each entry carries the mapped feature type, the cell's reel and line,
 * and the icon id. As a side effect, the index of each matching cell is removed from the
 * response's StickyIndexes.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature;
using TelmeRia.Slot.Slot.Slot311.Config.ScatterIcons;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot311.Scatter.Icon
{
    public class Slot311IconFeatureCollector : ISlot290IconFeatureCollector
    {
        private readonly Slot311ScatterIconsConfig _scatterIcons;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IStartGameResponseProvider _startGameResponseProvider;

        public Slot311IconFeatureCollector(
            Slot311ScatterIconsConfig scatterIcons,
            IResponseProvider<SpinResponse> responseProvider,
            IStartGameResponseProvider startGameResponseProvider)
        {
            _scatterIcons = scatterIcons;
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
        }

        /// <summary>
        /// As an iterator, the scan and the sticky-index removal run lazily, only as far as the
        /// caller enumerates the result.
        /// </summary>
        public IEnumerable<Slot290IconFeatureDto> GetFeaturesData()
        {
            var response = _responseProvider.Current ?? _startGameResponseProvider.Current;
            var viewReels = response.ViewReels;
            var reelsCount = viewReels.Count;
            for (var reel = 0; reel < reelsCount; reel++)
            {
                for (var line = 0; line < viewReels[reel].Count; line++)
                {
                    if (_scatterIcons.IconTypeMappings.ContainsKey(viewReels[reel][line]))
                    {
                        var index = line * reelsCount + reel;
                        if (response.StickyIndexes.Contains(index))
                        {
                            response.StickyIndexes.Remove(index);
                        }
                        yield return new Slot290IconFeatureDto
                        {
                            FeatureType = _scatterIcons.IconTypeMappings[viewReels[reel][line]],
                            IconPosition = new Point(reel, line),
                            TriggerIconId = viewReels[reel][line]
                        };
                    }
                }
            }
        }
    }
}
