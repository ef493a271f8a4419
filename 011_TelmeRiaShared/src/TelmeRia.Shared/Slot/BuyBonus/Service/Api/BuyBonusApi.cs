using System.Threading.Tasks;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.Network;
using Newtonsoft.Json;
using TelmeRia.Shared.Maas.Api.Dto;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace TelmeRia.Shared.Slot.BuyBonus.Service.Api
{
    /// <summary>
    /// Sends the purchase of the bonus to the machine's server: POST {slot id}/buyBonus with the bet's token, the
    /// request guid and the player's choice, answered by the machine's spin dto.
    /// </summary>
    public class BuyBonusApi : ApiBaseWithSessionCheck, IBuyBonusApi
    {
        private readonly RpcAddress _buyBonus;

        public BuyBonusApi(IRequestConveyorWithSessionCheck requestConveyor, ICurrentSlotIdStorage slotIdStorage)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.MaasMachine))
        {
            _buyBonus = CreateAddressPost($"{slotIdStorage.CurrentSlotId}/buyBonus");
        }

        public Task<T> BuyBonusAsync<T>(string betToken, string requestGuid, int choice = 0)
            where T : class
        {
            return RequestConveyor.MakeRequestAsync<T>(
                _buyBonus, () => new BuyBonusRequest
                {
                    betToken = betToken,
                    requestGUID = requestGuid,
                    choice = choice
                }, JsonConvert.SerializeObject, "application/json");
        }

        private class BuyBonusRequest : DefaultMaasSpinRequest
        {
            public int choice { get; set; }
        }
    }
}
