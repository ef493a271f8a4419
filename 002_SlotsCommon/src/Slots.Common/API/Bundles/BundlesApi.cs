/*
 * Resolves bundle details for a list of bundle ids with a single POST to "resolve-by-ids",
 * serialized explicitly as JSON.
 */
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Bundle;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class BundlesApi : ApiBaseWithSessionCheck, IBundlesApi
    {
        private readonly RpcAddress _getBundleList;

        public BundlesApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new BaseServerCommunicator(ServerType.Bundle))
        {
            _getBundleList = CreateAddressPost("resolve-by-ids");
        }

        public Task<IEnumerable<BundleResponse>> GetBundlesAsync(IEnumerable<long> bundleIds)
        {
            // The request is built once, outside the body factory, so every call of that factory
            // returns this same instance.
            var request = new GetBundleRequest
            {
                bundleIds = bundleIds
            };

            // Passing JsonConvert.SerializeObject and "application/json" selects the conveyor
            // overload that takes a serializer and a content type, which the empty-body calls do
            // not use.
            return RequestConveyor.MakeRequestAsync<IEnumerable<BundleResponse>>(_getBundleList, () => request, JsonConvert.SerializeObject, "application/json");
        }
    }
}
