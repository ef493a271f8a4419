/*
 * Posts a transaction ticket to the "transaction/update" address of the internal purchase server
 * type and returns the status the server replies with. It uses the same server type as
 * InternalPurchaseApi but goes through a ClientApiServerCommunicator.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.InternalPurchase;
using Slots.Common.API.Model.Payments;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class InternalUpdateTransactionApi : ApiBaseWithSessionCheck
    {
        private readonly RpcAddress _transactionUpdateAddress;

        public InternalUpdateTransactionApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new ClientApiServerCommunicator(ServerType.InternalPurchase))
        {
            _transactionUpdateAddress = CreateAddressPost("transaction/update");
        }

        /// <summary>
        /// The ticket is sent unchanged as transactionTicket.
        /// </summary>
        public Task<TransactionStatusWithTicketResponse> TransactionUpdate(string transactionTicket)
        {

            return RequestConveyor.MakeRequestAsync<TransactionStatusWithTicketResponse>(_transactionUpdateAddress,
                             () => new InternalPurchaseServiceUpdateRequest { transactionTicket = transactionTicket }
            );
        }
    }
}
