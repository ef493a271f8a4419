/*
 * Lottery calls on the AlwaysWinMachine server: one lists available cards, the other posts the
 * card the user picked together with a payment transaction id. The cards address is fixed at
 * construction. The ticket address is created on first send and flagged to expect no response
 * data.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Newtonsoft.Json;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Collectibles;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class LotteryApi: ApiBaseWithSessionCheck, ILotteryApi
    {
        private readonly RpcAddress _getAvailableCards;

        /// <summary>
        /// Not readonly, because it stays null until the first SendSelectedItemAsync call creates
        /// it.
        /// </summary>
        private RpcAddress _processUserTicket;

        private const string ProcessUserTicketUrl = "lottery/processUserTicket";

        public LotteryApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.AlwaysWinMachine))
        {
            _getAvailableCards = CreateAddressGet("lottery/availableCards");
        }

        public Task SendSelectedItemAsync(int itemId, long paymentTransactionId)
        {
            // On the first call the field is null, so the null-conditional gives null, which
            // differs from the URL and triggers creation. Later calls reuse the stored address.
            if ((_processUserTicket?.RpcMethod != ProcessUserTicketUrl))
            {
                _processUserTicket = CreateAddressPostWithNullData(ProcessUserTicketUrl);
            }

            var data = new AwmSelectedItemRequest
            {
                cardId = itemId,
                transactionId = paymentTransactionId
            };
            
            // The body is serialized with Newtonsoft as JSON; the data object is built before the
            // factory, which just returns it.
            return RequestConveyor.MakeRequestAsync<object>(_processUserTicket, 
                () => data,
                JsonConvert.SerializeObject,
                "application/json");            
        }

        public Task<AwmAvailableCardsResponse> GetAvailableCardsAsync()
        {
            return RequestConveyor.MakeRequestAsync<AwmAvailableCardsResponse>(_getAvailableCards, () => new { });            
        }

        private RpcAddress CreateAddressPostWithNullData(string address)
        {
            var item = CreateAddressPost(address);
            // The result is assigned back because the call returns the address to use.
            item = item.WithExpectNullData();
            
            return item;
        }
    }
}
