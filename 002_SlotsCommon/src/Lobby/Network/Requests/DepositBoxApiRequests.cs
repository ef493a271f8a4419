/*
 * Builds the deposit box data request, passing it no values.
 */
using Slots.Common.Lobby.Model.DepositBox;

namespace Slots.Common.Network.ApiRequests
{
    public partial class RequestFactory
    {
        public ApiRequest GetDepositBoxData()
        {
            return new DepositBoxDataRequest();
        }
    }
}
