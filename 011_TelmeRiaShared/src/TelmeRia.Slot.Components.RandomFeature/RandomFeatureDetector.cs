/*
 * Finds feature triggers on the visible reels of a spin response by checking each cell's icon
 * against the configured mappings. Cells are scanned reel by reel, with rows in ascending order
 * within each reel, and each matching cell yields one trigger info that carries the feature, the
 * reel index and the row index.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Components.RandomFeature
{
    internal class RandomFeatureDetector<TFeatureItem> : IRandomFeatureDetector<TFeatureItem> where TFeatureItem : IRandomFeatureItem
    {
        private readonly IReadOnlyList<RandomFeatureIconMapping<TFeatureItem>> _featureIconMappings;

        public RandomFeatureDetector( IReadOnlyList<RandomFeatureIconMapping<TFeatureItem>> mappings )
        {
            _featureIconMappings = mappings;
        }

        public IList<RandomFeatureTriggerInfo<TFeatureItem>> DetectFeatures( SpinResponse response )
        {
            var result = new List<RandomFeatureTriggerInfo<TFeatureItem>>();
            var reels = response.ViewReels;
            for ( int reel = 0; reel < reels.Count; ++reel )
            {
                for ( int line = 0; line < reels[ reel ].Count; ++line )
                {
                    // The first mapping whose trigger transitions contain the icon wins, so
                    // mapping order decides between features that share an icon; cells whose icon
                    // matches no mapping are skipped. For example, a view holding two trigger
                    // icons yields two infos in scan order.
                    var selectedMapping = _featureIconMappings.FirstOrDefault( i => i.IconTriggerTransitions.ContainsKey( reels[ reel ][ line ] ) );
                    if ( selectedMapping != null )
                    {
                        result.Add( new RandomFeatureTriggerInfo<TFeatureItem>( selectedMapping.Feature, reel, line ) );
                    }
                }
            }

            return result;
        }
    }
}
