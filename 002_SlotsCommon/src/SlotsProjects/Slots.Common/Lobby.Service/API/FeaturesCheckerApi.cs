/*
 * Asks the segmentation server which features are active for the given segments, using a JSON POST
 * to "public/evaluation/v3". The address is created lazily on the first call and cached in a
 * mutable field. The feature and segment ids are sent as the body.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.FeaturesChecker;
using Slots.Common.Network;
using Slots.Common.API.RequestConveyor;

namespace Slots.Common.API
{
  public class FeaturesCheckerApi : ApiBaseWithSessionCheck, IFeaturesCheckerApi
  {
    private const string RelativeAddressGetFeatureStatuses = "public/evaluation/v3";

    private RpcAddress _getFeaturesStatusesAddress;

    public FeaturesCheckerApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.Segmentation))
    {
    }

    public Task<FeaturesCheckerResponse> GetFeatureStatusesAsync(IEnumerable<int> segmentIds, IEnumerable<string> featureIds)
    {
      // On the first call the field is null, so the null-conditional yields null, which differs
      // from the path and builds the address. After that the cached address is reused as long as
      // its RpcMethod equals the constant.
      if (_getFeaturesStatusesAddress?.RpcMethod != RelativeAddressGetFeatureStatuses)
      {
        _getFeaturesStatusesAddress = CreateAddressPost(RelativeAddressGetFeatureStatuses);
      }

      // The lambda captures the two enumerables themselves. Any lazy query passed in therefore
      // runs when the body is serialized, not when this method is called.
      return RequestConveyor.MakeRequestAsync<FeaturesCheckerResponse>(
        _getFeaturesStatusesAddress,
        () => new FeaturesCheckerRequest() { featureIds = featureIds, segmentIds = segmentIds },
        JsonConvert.SerializeObject,
        "application/json");
    }
  }
}
