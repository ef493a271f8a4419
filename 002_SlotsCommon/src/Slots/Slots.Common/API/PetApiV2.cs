/*
 * Talks to the Pet server to post a club progress update, collect a reward by id and list the
 * claimed rewards. The three addresses are built once in the constructor, and the reward path is
 * shared: a POST for collecting and a GET for the claimed list. Collecting differs from the other
 * two calls by serializing its body with JsonConvert instead of sending form-urlencoded content.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Pet;
using Slots.Common.Network;

namespace Slots.Common.API;

public class PetApiV2 : ApiBaseWithSessionCheck, IPetApiV2
{
    private const string RelativeAddressProgress = "club/progress/v2";
    private const string RelativeAddressReward = "reward";
    
    private readonly RpcAddress _updateProgressAddress;
    private readonly RpcAddress _collectRewardAddress;
    private readonly RpcAddress _getClaimedRewardsAddress;
    
    public PetApiV2(RequestConveyor.IRequestConveyorWithSessionCheck requestConveyor) : 
        base(requestConveyor, new EmptyServerCommunicator(ServerType.Pet))
    {
        _updateProgressAddress = CreateAddressPost(RelativeAddressProgress);
        _collectRewardAddress = CreateAddressPost(RelativeAddressReward);
        _getClaimedRewardsAddress = CreateAddressGet(RelativeAddressReward);
    }

    public Task<PetClubProgressUpdateV2Response> UpdateCurrentProgressAsync()
    {
        return RequestConveyor.MakeRequestAsync<PetClubProgressUpdateV2Response>(_updateProgressAddress, 
            () => new(), 
            contentType: ApiFormat.FormUrlEncodedX);
    }

    public Task<PetClubCollectRewardResponse> CollectRewardAsync(Guid guid)
    {
        // The Guid goes into the uuid field as its default hyphenated string, and
        // JsonConvert.SerializeObject is passed positionally where the other calls set
        // contentType.
        return RequestConveyor.MakeRequestAsync<PetClubCollectRewardResponse>(_collectRewardAddress,
            () => new PetCollectRewardRequest { uuid = guid.ToString() },
            JsonConvert.SerializeObject);
    }

    public Task<PetClaimedRewardsResponse> GetClaimedRewardsAsync()
    {
        return RequestConveyor.MakeRequestAsync<PetClaimedRewardsResponse>(_getClaimedRewardsAddress, 
            () => new(), 
            contentType: ApiFormat.FormUrlEncodedX);
    }
}
