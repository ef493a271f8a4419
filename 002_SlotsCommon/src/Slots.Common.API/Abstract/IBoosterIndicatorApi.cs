/*
 * Async contract that fetches booster indicators for an array of feature id strings.
 */
using Slots.Common.API.Model.BoosterIndicator;
using System.Threading.Tasks;

namespace Slots.Common.API.Abstract
{
    public interface IBoosterIndicatorApi
    {
        Task<BoosterIndicatorResponse> GetBoosterIndicatorsAsync(string[] featureIds);
    }
}
