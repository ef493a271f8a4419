/*
 * Scans the current spin's view reels for icons that the re-spin feature config maps to a feature
 * type and yields one feature record per hit. Positions already held as sticky icons are skipped.
 * The method is an iterator, so the response, the config and the sticky holder are read while the
 * result is enumerated, not when the method is called.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot290.Config.ReSpinFeature;
using TelmeRia.Slot.Slot.Slot290.ReSpins.StickyIcons;
using Monosyne;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature
{
    public class Slot290ReSpinFeatureCollector : ISlot290IconFeatureCollector
    {
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot290ReSpinFeatureConfig _reSpinFeatureConfig;
        private readonly Slot290StickyIconsHolder _iconsHolder;

        public Slot290ReSpinFeatureCollector(IResponseProvider<SpinResponse> responseProvider,
                                             Slot290ReSpinFeatureConfig reSpinFeatureConfig,
                                             Slot290StickyIconsHolder iconsHolder)
        {
            _responseProvider = responseProvider;
            _reSpinFeatureConfig = reSpinFeatureConfig;
            _iconsHolder = iconsHolder;
        }

        public IEnumerable<Slot290IconFeatureDto> GetFeaturesData()
        {
            var reel = _responseProvider.Current.ViewReels;
            // The outer loop walks lines and the inner loop walks reels, so hits come row by row
            // from left to right. The line count is taken from the first reel.
            for (int l = 0; l < reel[0].Count; l++)
            {
                for (int r = 0; r < reel.Count; r++)
                {
                    // Skipping occupied positions means an icon that already stuck on an earlier
                    // re-spin does not fire its feature a second time.
                    if (_reSpinFeatureConfig.FeatureIconMapping.ContainsKey(reel[r][l]) &&
                        !_iconsHolder.IsExist(new Point(r, l)))
                    {
                        yield return new Slot290IconFeatureDto
                        {
                            TriggerIconId = reel[r][l],
                            IconPosition = new Point(r, l),
                            FeatureType = _reSpinFeatureConfig.FeatureIconMapping[reel[r][l]]
                        };
                    }
                }
            }
        }
    }
}
