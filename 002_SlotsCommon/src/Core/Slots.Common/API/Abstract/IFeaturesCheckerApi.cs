/*
 * Declares one asynchronous call that takes segment ids and feature ids together and returns
 * feature statuses.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne.Content.API;
using Slots.Common.API.Model.FeaturesChecker;

namespace Slots.Common.API.Abstract
{
    public interface IFeaturesCheckerApi
    {
        Task<FeaturesCheckerResponse> GetFeatureStatusesAsync(IEnumerable<int> segmentIds, IEnumerable<string> featureIds);
    }
}
