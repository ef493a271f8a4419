/*
 * Runs each feature hit from the collector through the controller whose Type equals the hit's
 * FeatureType. Hits are handled one after another in the order the collector yields them. The
 * async and sync entry points differ only in whether each controller call is awaited.
 */
using TelmeRia.Slot.Slot.Slot290.ReSpins.Feature.Controllers;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.Feature
{
    public class Slot290IconFeatureProcessor
    {
        private readonly ISlot290IconFeatureCollector _collector;
        private readonly IEnumerable<ISlot290FeatureController> _controllers;

        public Slot290IconFeatureProcessor(ISlot290IconFeatureCollector collector,
                                           IEnumerable<ISlot290FeatureController> controllers)
        {
            _collector = collector;
            _controllers = controllers;
        }

        public async Task ProcessFeatureAsync(CancellationToken token)
        {
            var featureDatas = _collector.GetFeaturesData();
            foreach (var feature in featureDatas)
            {
                // First throws InvalidOperationException when no controller has a matching Type,
                // and with several matches only the first one is used. Awaiting inside the loop
                // keeps the features strictly sequential.
                await _controllers.First(c => c.Type == feature.FeatureType).ProcessAsync(feature, token);
            }
        }

        public void ProcessFeature()
        {
            var featureDatas = _collector.GetFeaturesData();
            foreach (var feature in featureDatas)
            {
                _controllers.First(c => c.Type == feature.FeatureType).Process(feature);
            }
        }
    }
}
