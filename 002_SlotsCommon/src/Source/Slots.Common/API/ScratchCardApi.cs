/*
 * Calls the ScratchCard server to list a user's cards, pick one, collect its reward and get a
 * predicted reward. The card list address is fixed and built once in the constructor. The other
 * three embed an id in their path, so each call formats a fresh address, stores it in its field
 * and then sends it with an empty object as payload. The stored address is read back right after
 * it is assigned, so the field holds the address from the latest call of that method.
 */
namespace Slots.Common.API
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Model.ScratchService.DTO;
    using RequestConveyor;
    using ApiCommunication.Network;
    using Slots.Common.API.Infra.Communicators;
    using Slots.Common.Network;
    using Slots.Common.API.Abstract;

    public class ScratchCardApi : ApiBaseWithSessionCheck, IScratchCardApi
    {
        private const string GetCardsAddress = "user/cards";

        private const string PostCollectAddress = "user/cards/{0}/collect";

        private const string PostPickAddress = "user/cards/{0}/pick";

        private const string PredictionAddress = "prediction/cards/{0}/reward";

        private readonly RpcAddress _config;

        private RpcAddress _collectReward;

        private RpcAddress _pickCard;

        private RpcAddress _predictionAddress;

        public ScratchCardApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.ScratchCard))
        {
            _config = CreateAddressGet(GetCardsAddress);
        }

        public Task<IList<ScratchCardResponse>> GetCards() =>
            RequestConveyor.MakeRequestAsync<IList<ScratchCardResponse>>(_config, () => new object());

        public Task<ScratchPickResponse> PickRewards(Guid userCardId)
        {
            // A Guid formats in its default hyphenated form, giving a path like
            // "user/cards/0f8fad5b-d9cb-469f-a165-70867728950e/pick".
            _pickCard = CreateAddressPost(string.Format(PostPickAddress, userCardId));
            return RequestConveyor.MakeRequestAsync<ScratchPickResponse>(_pickCard, () => new object());
        }

        public Task<ScratchCollectResponse> CollectReward(Guid userCardId)
        {
            _collectReward = CreateAddressPost(string.Format(PostCollectAddress, userCardId));
            return RequestConveyor.MakeRequestAsync<ScratchCollectResponse>(_collectReward, () => new object());
        }

        public Task<ScratchCardPredictedRewardResponse> GetPredictedReward(int userSettingsCard)
        {
            // A userSettingsCard of 12 gives "prediction/cards/12/reward"; unlike pick and
            // collect, this address is built as a GET.
            _predictionAddress = CreateAddressGet(string.Format(PredictionAddress, userSettingsCard));
            return RequestConveyor.MakeRequestAsync<ScratchCardPredictedRewardResponse>(_predictionAddress, () => new object());
        }
    }
}
