/*
 * The request sends string feature ids and int segment ids; the response returns arrays of the
 * same two kinds. FeatureInfo pairs an int feature id with a developer-mode flag.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.FeaturesChecker
{
    public class FeatureInfo
    {
        public int FeatureId { get; set; }
        public bool DeveloperMode { get; set; }
    }

    public class FeaturesCheckerRequest
    {
        public IEnumerable<string> featureIds;
        public IEnumerable<int> segmentIds;
    }

    public class FeaturesCheckerResponse
    {
        public string[] FeatureIds { get; set; }
        public int[] SegmentIds { get; set; }
    }
}
