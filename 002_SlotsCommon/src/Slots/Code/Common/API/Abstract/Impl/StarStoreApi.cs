/*
 * Reads the user's star store state and buys the item at a given position. Both requests go
 * through the session-checked conveyor with empty request bodies. The state address is fixed at
 * construction. The purchase address is formatted from the position and cached until a different
 * position is requested.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Collectibles.StarStore;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class StarStoreApi: ApiBaseWithSessionCheck, IStarStoreApi
    {
        private static readonly string RelativeAddressState = "user";
        /// <summary>
        /// The position goes in the query string, so position 3 gives "purchase/v2?position=3".
        /// </summary>
        private static readonly string RelativeAddressPurchaseState = "purchase/v2?position={0}";

        private readonly RpcAddress _currentStateAddress;
        private RpcAddress _purchaseAddress;

        public StarStoreApi(IRequestConveyorWithSessionCheck requestConveyor) : 
            base(requestConveyor, new EmptyServerCommunicator(ServerType.StarStore))
        {
            _currentStateAddress = CreateAddressGet(RelativeAddressState);
        }

        public Task<StarStoreInitInfo> GetCurrentStateAsync()
        {
            return RequestConveyor.MakeRequestAsync<StarStoreInitInfo>(_currentStateAddress, () => new object());
        }

        public Task<StarStorePurchaseResponse> PurchaseAsync(int position)
        {
            var newAddress = String.Format(RelativeAddressPurchaseState, position);
        
            // Rebuilds the POST address only when the position changes. On the first call the
            // field is null, so the address is built.
            if (_purchaseAddress?.RpcMethod != newAddress)
            {
                _purchaseAddress = CreateAddressPost(newAddress);
            }
            
            return RequestConveyor.MakeRequestAsync<StarStorePurchaseResponse>(_purchaseAddress, () => new object());
        }
    }
}
