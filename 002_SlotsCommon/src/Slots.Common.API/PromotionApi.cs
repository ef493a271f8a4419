/*
 * Fetches promotion indicators from the Casino server through one GET address created in the
 * constructor.
 */
using System.Threading.Tasks;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.Promotions;
using Slots.Common.API.RequestConveyor;
using ApiCommunication.Network;
using Slots.Common.Network;


namespace Slots.Common.API
{
    public class PromotionApi : ApiBaseWithSessionCheck, IPromotionApi
    {
        private readonly RpcAddress _promotionAddress;

        public PromotionApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.Casino))
        {
            _promotionAddress = CreateAddressGet("indicators");
        }

        /// <summary>
        /// ConfigureAwait(false) lets the continuation after the request run without returning to
        /// the captured synchronization context.
        /// </summary>
        public async Task<PromotionDto[]> GetPromotions()
        {
            return await RequestConveyor.MakeRequestAsync<PromotionDto[]>(_promotionAddress, () => new { }, contentType: "application/x-www-form-urlencoded").ConfigureAwait(false);
        }
    }
}
