/*
 * Reads time bonus info and special bonus settings with GET, and claims a special bonus of a given
 * type. All three addresses are built once in the constructor, and every call goes through the
 * session-checked conveyor.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model;
using Slots.Common.API.Model.NewBonus;
using Slots.Common.API.Model.RegularBonus;
using Slots.Common.API.Model.TimeBonus;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class TimeBonusApi: ApiBaseWithSessionCheck, ITimeBonusApi
    {
        private readonly RpcAddress _getBonusInfo;
        private readonly RpcAddress _specialBonusSettings;
        private readonly RpcAddress _specialBonusClaim;

        public TimeBonusApi(IRequestConveyorWithSessionCheck requestConveyor) : 
            base(requestConveyor,  new EmptyServerCommunicator(ServerType.TimeBonus))
        {
            _getBonusInfo = CreateAddressGet("info");
            _specialBonusSettings = CreateAddressGet("special-bonus/settings");
            // The claim address is created with CreateAddressPostWithQueryString, not
            // CreateAddressPost like the POST addresses in the other classes.
            _specialBonusClaim = CreateAddressPostWithQueryString("special-bonus/claim");
        }

        public Task<TimeBonusInfoResponse> GetTimeBonusInfoAsync()
        {
            return RequestConveyor.MakeRequestAsync<TimeBonusInfoResponse>(_getBonusInfo, () => new object());
        }

        public Task<SpecialBonusSettingsResponse> GetSpecialBonusSettingAsync()
        {
            return RequestConveyor.MakeRequestAsync<SpecialBonusSettingsResponse>(_specialBonusSettings,
                () => new object());
        }
        
        public Task<ClaimResponse> ClaimSpecialBonusAsync(NewUserBonusType bonusType)
        {
            // The enum is sent as its underlying integer in bonusTypeId, so renumbering
            // NewUserBonusType changes what the server receives.
            return RequestConveyor.MakeRequestAsync<ClaimResponse>(_specialBonusClaim, () => new ClaimRequest
            {
                bonusTypeId = (int)bonusType
            });
        }
    }
}
