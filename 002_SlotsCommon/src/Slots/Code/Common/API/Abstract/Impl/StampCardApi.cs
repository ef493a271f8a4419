/*
 * Fetches stamp card info for a single card type through the session-checked request conveyor,
 * using an EmptyServerCommunicator for ServerType.StampCard.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.StampCard;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public class StampCardApi : ApiBaseWithSessionCheck, IStampCardApi
    {
        private readonly string _getStampCardInfoAddress = "card";

        public StampCardApi(IRequestConveyorWithSessionCheck requestConveyor) :
            base(requestConveyor, new EmptyServerCommunicator(ServerType.StampCard))
        {
        }

        public Task<StampCardInfoResponse> GetStampCardInfoAsync(string cardType)
        {
            // The GET address is rebuilt on every call by joining the base path and the type with
            // a slash, so cardType "gold" gives "card/gold". The request carries an empty object.
            var address = CreateAddressGet(string.Concat(_getStampCardInfoAddress, "/", cardType));
            return RequestConveyor.MakeRequestAsync<StampCardInfoResponse>(address, () => new object());
        }
    }
}
