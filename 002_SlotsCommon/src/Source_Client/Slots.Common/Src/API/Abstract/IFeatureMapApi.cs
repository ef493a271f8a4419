/*
 * Declares asynchronous reading of feature-map state and a notify call for a map id whose result
 * is untyped.
 */
using System.Threading.Tasks;
using Slots.Common.API.Model.FeatureMap;

namespace Slots.Common.API.Abstract
{
  public interface IFeatureMapApi
  {
    Task<FeatureMapResponse> GetState();
    Task<object> Notify(long mapId);
  }
}
