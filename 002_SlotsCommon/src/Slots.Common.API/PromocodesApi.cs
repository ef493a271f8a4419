/*
 * Lists and activates promo codes on the PromocodeServer. Each method builds a fresh address on
 * every call and sends an empty form-encoded body.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Promocodes;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API
{
    public sealed class PromocodesApi : ApiBaseWithSessionCheck, Abstract.IPromocodesApi
    {
        public PromocodesApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.PromocodeServer)) {
        }

        public Task<List<Promocode>> GetPromocodesAsync()
        {
            var address = CreateAddressGet("getAvailablePromocodes");

            return RequestConveyor.MakeRequestAsync<List<Promocode>>(address, () => new {}, contentType: "application/x-www-form-urlencoded");
        }

        public Task<Promocode> ApplyPromocodeAsync(long promocodeId)
        {
            // The id is placed in the path, so promocodeId 42 gives "activatePromocode/42" on a
            // POST address. The call returns a single Promocode.
            var address = CreateAddressPost($"activatePromocode/{promocodeId}");

            return RequestConveyor.MakeRequestAsync<Promocode>(address, () => new { }, contentType: "application/x-www-form-urlencoded");
        }
    }
}
