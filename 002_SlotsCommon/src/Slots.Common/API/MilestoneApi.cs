/*
 * Reads a feature's milestone info and marks it as shown, both keyed by a feature name. The two
 * calls share one request type but are sent differently. The read uses Newtonsoft JSON with the
 * JSON content type, while the write passes no serializer and uses the form content type.
 */
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Helpers.Json;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class MilestoneApi : ApiBaseWithSessionCheck, IMilestoneApi
    {
        private const string RelativeAddressGetMilestones = "user/info";
        private const string RelativeAddressSetMilestonesStatus = "user/shown";

        private readonly RpcAddress _milestonesAddress;
        private readonly RpcAddress _milestonesShownAddress;

        public MilestoneApi(IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new EmptyServerCommunicator(ServerType.Milestone))
        {
            _milestonesAddress = CreateAddressGet(RelativeAddressGetMilestones);
            // Unlike the read address, this one is created with WithExpectNullData, matching
            // SetShownStatusAsync's untyped result.
            _milestonesShownAddress = CreateAddressPost(RelativeAddressSetMilestonesStatus).WithExpectNullData();
        }

        /// <summary>
        /// featureName is copied into the body as given, and null or empty values are not checked
        /// here.
        /// </summary>
        public Task<MilestoneInfoResponse> GetMilestonesAsync(string featureName)
        {
            return RequestConveyor.MakeRequestAsync<MilestoneInfoResponse>(_milestonesAddress,
                () => new MilestoneFeatureNameRequest
                {
                    featureName = featureName
                },
                JsonConvert.SerializeObject,
                JsonProvider.CONTENT_TYPE_JSON);
        }

        /// <summary>
        /// Returns a plain Task, so the object result from the conveyor is not exposed.
        /// </summary>
        public Task SetShownStatusAsync(string featureName)
        {
            return RequestConveyor.MakeRequestAsync<object>(_milestonesShownAddress,
                () => new MilestoneFeatureNameRequest
                {
                    featureName = featureName
                }, null, JsonProvider.CONTENT_TYPE_FORM);
        }
    }
}
