/*
 * Exposes the pet club endpoints of the PetV3 server as async methods. Each method passes an
 * address and a body factory to the session-checking conveyor. Every fixed address is created once
 * in the constructor, GET for reads and POST for changes. Only reward collection builds its
 * address per call, because the reward id is part of the path. Most calls send an empty anonymous
 * object. Only the name change and reward collection pass JsonConvert as the serializer along with
 * application/json.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Pet;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class PetApi : ApiBaseWithSessionCheck, Abstract.IPetApi
    {
        /// <summary>
        /// "bonus/belly" and "club/summary" each back both a GET and a POST address, so only the
        /// verb separates reading from acting on them.
        /// </summary>
        private const string RelativeAddressGetProgress = "club/info";
        private const string RelativeAddressChangePetName = "club/pet/name";
        private const string RelativeAddressFeed = "club/feed";
        private const string RelativeAddressResetClubLevel = "club/relegate";
        private const string RelativeAddressBonus = "bonus/belly";
        private const string RelativeAddressRewards = "reward";
        private const string RelativeAddressCollectRewards = "reward/{0}";
        private const string RelativeAddressSummary = "club/summary";
        private const string RelativeAddressProgressBoost = "boost/progress";
        private const string RelativeResetLevelAnimationDisplayed = "club/reset/displayed";
        private const string RelativeAddressCreateState = "club/init";
        private const string RelativeAddressBetIndexState = "club/bet-index/info";

        private readonly RpcAddress _currentProgressAddress;
        private readonly RpcAddress _changeNameAddress;
        private readonly RpcAddress _feedAddress;
        private readonly RpcAddress _relegateAddress;
        private readonly RpcAddress _getAvailableBonusAddress;
        private readonly RpcAddress _collectBonusAddress;
        private readonly RpcAddress _getRewardsAddress;
        private readonly RpcAddress _getSummaryAddress;
        private readonly RpcAddress _updateSummaryAddress;
        private readonly RpcAddress _progressBoostAddress;
        private readonly RpcAddress _resetLevelAnimationDisplayed;
        private readonly RpcAddress _createStateAddress;
        private readonly RpcAddress _getBetIndexStateAddress;

        /// <summary>
        /// Four addresses get WithExpectNullData at creation: feed, relegate, summary read and the
        /// reset-animation flag. Because each field is assigned once, every call through them uses
        /// the marked address.
        /// </summary>
        public PetApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.PetV3)) {
            _currentProgressAddress = CreateAddressGet(RelativeAddressGetProgress);
            _changeNameAddress = CreateAddressPost(RelativeAddressChangePetName);
            _feedAddress = CreateAddressPost(RelativeAddressFeed).WithExpectNullData();
            _relegateAddress = CreateAddressPost(RelativeAddressResetClubLevel).WithExpectNullData();
            _getAvailableBonusAddress = CreateAddressGet(RelativeAddressBonus);
            _collectBonusAddress = CreateAddressPost(RelativeAddressBonus);
            _getRewardsAddress = CreateAddressGet(RelativeAddressRewards);
            _getSummaryAddress = CreateAddressGet(RelativeAddressSummary).WithExpectNullData();
            _updateSummaryAddress = CreateAddressPost(RelativeAddressSummary);
            _progressBoostAddress = CreateAddressGet(RelativeAddressProgressBoost);
            _resetLevelAnimationDisplayed = CreateAddressPost(RelativeResetLevelAnimationDisplayed).WithExpectNullData();
            _createStateAddress = CreateAddressPost(RelativeAddressCreateState);
            _getBetIndexStateAddress = CreateAddressGet(RelativeAddressBetIndexState);
        }

        public Task<PetClubProgressResponseV3> GetCurrentProgressAsync() {
            return RequestConveyor.MakeRequestAsync<PetClubProgressResponseV3>(_currentProgressAddress, () => new { });
        }

        /// <summary>
        /// The name travels in a PetChangeNameRequest serialized to JSON. The reply is read as
        /// object and is not returned to the caller.
        /// </summary>
        public Task ChangePetNameAsync(string name) {
            return RequestConveyor.MakeRequestAsync<object>(_changeNameAddress, () => new PetChangeNameRequest {name = name}, JsonConvert.SerializeObject, contentType: "application/json");
        }

        /// <summary>
        /// Returns a non-generic Task, so the caller only learns whether the request finished.
        /// </summary>
        public Task FeedPetAsync() {
            return RequestConveyor.MakeRequestAsync<object>(_feedAddress, () => new { });
        }

        /// <summary>
        /// Relegation POSTs an empty body but is typed to return PetClubProgressResponseV3, the
        /// same type GetCurrentProgressAsync reads, while its address is marked WithExpectNullData.
        /// </summary>
        public Task<PetClubProgressResponseV3> RelegateLevelAsync() {
            return RequestConveyor.MakeRequestAsync<PetClubProgressResponseV3>(_relegateAddress, () => new { });
        }

        /// <summary>
        /// The bonus type goes in PetBonusRequest.type on the GET address. CollectBonus uses the
        /// same path as a POST with an empty body.
        /// </summary>
        public Task<PetClubBonusResponse> GetAvailableBonus(string bonusType) {
            return RequestConveyor.MakeRequestAsync<PetClubBonusResponse>(_getAvailableBonusAddress, () => new PetBonusRequest {type = bonusType});
        }

        public Task<PetCollectedRewardInfo> CollectRewardAsync(Guid guid) {
            // A new address is made on each call. The Guid is formatted in its default form, so
            // the path is "reward/" followed by 32 hex digits in 8-4-4-4-12 hyphenated groups.
            var address = CreateAddressPost(string.Format(RelativeAddressCollectRewards, guid));
            return RequestConveyor.MakeRequestAsync<PetCollectedRewardInfo>(address, () => new { }, JsonConvert.SerializeObject, contentType: "application/json");
        }

        public Task<PetClubBonusResponse> CollectBonus() {
            return RequestConveyor.MakeRequestAsync<PetClubBonusResponse>(_collectBonusAddress, () => new { });
        }

        public Task<ClaimedReward[]> GetClaimedRewardsAsync() {
            return RequestConveyor.MakeRequestAsync<ClaimedReward[]>(_getRewardsAddress, () => new { });
        }

        /// <summary>
        /// Read and update share "club/summary". Only the read address is marked
        /// WithExpectNullData, and the update is a POST typed to return the same
        /// PetSummaryResponse.
        /// </summary>
        public Task<PetSummaryResponse> GetSummaryAsync() {
            return RequestConveyor.MakeRequestAsync<PetSummaryResponse>(_getSummaryAddress, () => new { });
        }

        public Task<PetSummaryResponse> UpdateSummaryAsync() {
            return RequestConveyor.MakeRequestAsync<PetSummaryResponse>(_updateSummaryAddress, () => new { });
        }

        public Task<PetClubProgressBoostResponse> GetProgressBoostStateAsync() {
            return RequestConveyor.MakeRequestAsync<PetClubProgressBoostResponse>(_progressBoostAddress, () => new { });
        }

        public Task<PetClubProgressResponseV3> ResetLevelAnimationDisplayedAsync() {
            return RequestConveyor.MakeRequestAsync<PetClubProgressResponseV3>(_resetLevelAnimationDisplayed, () => new { });
        }

        /// <summary>
        /// POSTs an empty body to the club init path; any reply is read as object and dropped.
        /// </summary>
        public Task CreateUserStateAsync() {
            return RequestConveyor.MakeRequestAsync<object>(_createStateAddress, () => new { });
        }

        public Task<PetBetIndexInfoResponse> GetBetIndexStateAsync() {
            return RequestConveyor.MakeRequestAsync<PetBetIndexInfoResponse>(_getBetIndexStateAddress, () => new { });
        }
    }
}
