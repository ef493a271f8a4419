/*
 * Asks the dynamic payment page server to refresh the page for a named feature. The address is
 * built once and expects null data. Each call posts a DppFeatureTypeRequest serialized to JSON,
 * and callers get only a Task that completes or fails.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Newtonsoft.Json;
using PlaytikaHttp.Query;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.DynamicPaymentPage.Model;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class DynamicPaymentPageApi : ApiBaseWithSessionCheck, IDynamicPaymentPageApi
    {
        private const string RelativeAddressRefreshPage = "refreshPage";
        private readonly RpcAddress _refreshPageAddress;

        public DynamicPaymentPageApi(IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new EmptyServerCommunicator(ServerType.DynamicPaymentPage))
        {
            _refreshPageAddress = CreateAddressPost(RelativeAddressRefreshPage).WithExpectNullData();
        }

        public Task RefreshPageAsync(string featureName)
        {
            // The feature name goes into the body unchanged, with no check for null or empty
            // names.
            return RequestConveyor
                .MakeRequestAsync<object>(_refreshPageAddress,
                    () => new DppFeatureTypeRequest { feature = featureName },
                    JsonConvert.SerializeObject,
                    "application/json");
        }
    }
}
