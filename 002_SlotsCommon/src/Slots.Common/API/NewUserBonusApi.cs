/*
 * Lists a user's bonuses on the new bonus service and collects them one at a time or in a batch.
 * The addresses are fixed in the constructor. The collect calls are generic, so the caller picks
 * T, the payload type inside the collect responses.
 */
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.NewBonus;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Helpers.Json;
using Slots.Common.Network;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class NewUserBonusApi : ApiBaseWithSessionCheck, INewUserBonusApi
    {

        private readonly RpcAddress _getBonusAddress;
        private readonly RpcAddress _collectBonus;
        private readonly RpcAddress _batchCollectBonus;

        public NewUserBonusApi(IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new EmptyServerCommunicator(ServerType.NewBonusService))
        {
            _getBonusAddress = CreateAddressGet("v3/bonus");
            _collectBonus = CreateAddressPostWithQueryString("v3/bonus/collect");
            _batchCollectBonus = CreateAddressPostWithQueryString("v3/bonus/batch-collect");
        }

        /// <summary>
        /// The response is read as a sequence of bonus entries.
        /// </summary>
        public Task<IEnumerable<BonusWithSkuDataResponse>> GetBonusWithSkuDataAsync()
        {
            return RequestConveyor.MakeRequestAsync<IEnumerable<BonusWithSkuDataResponse>>(_getBonusAddress,
                () => new { },
                null, JsonProvider.CONTENT_TYPE_FORM);
        }

        /// <summary>
        /// Sends a single integer bonusId in a form body. Nothing checks that the id came from
        /// GetBonusWithSkuDataAsync.
        /// </summary>
        public Task<CollectBonusWithSkuDataResponse<T>> CollectBonusWithSkuData<T>(int bonusId)
        {
            return RequestConveyor.MakeRequestAsync<CollectBonusWithSkuDataResponse<T>>(_collectBonus,
                () => new CollectUserBonusRequest { bonusId = bonusId },
                null, JsonProvider.CONTENT_TYPE_FORM);
        }

        public Task<BatchCollectUserBonusResponse<T>> CollectBonusBatchAsync<T>(IEnumerable<int> bonuses)
        {
            // The ids are joined inside the factory, so the sequence is enumerated each time the
            // conveyor invokes it, not at call time. Ids 3, 7 and 9 give "3,7,9", and an empty
            // sequence gives an empty string. This is the only request in the class sent as JSON.
            return RequestConveyor.MakeRequestAsync<BatchCollectUserBonusResponse<T>>(_batchCollectBonus,
                () => new BatchCollectUserBonusRequest { bonusId = string.Join(",", bonuses)},
                JsonConvert.SerializeObject, JsonProvider.CONTENT_TYPE_JSON);
        }
    }
}
