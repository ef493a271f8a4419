/*
 * Lists store coupons and activates one by id through the session-checked conveyor, on the
 * StoreCoupon server type. Both requests send an empty object as their DTO.
 */
using System.Threading.Tasks;
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.StoreCoupon;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;

namespace Slots.Common.API.StoreCoupon
{
    public class StoreCouponsApi : ApiBaseWithSessionCheck, IStoreCouponsApi
    {
        private static readonly string StoreCouponsEndpoint = "store-coupons";
        /// <summary>
        /// {0} is replaced by the coupon id, so id 42 becomes store-coupons/42/activate.
        /// </summary>
        private static readonly string StoreCouponActivateEndpoint = "store-coupons/{0}/activate";

        private readonly RpcAddress _getStoreCouponsAddress;

        public StoreCouponsApi(IRequestConveyorWithSessionCheck requestConveyor)
            : base(requestConveyor, new EmptyServerCommunicator(ServerType.StoreCoupon))
        {
            // The list address is built once here; the activate address is built on each call
            // because it embeds the id.
            _getStoreCouponsAddress = CreateAddressGet(StoreCouponsEndpoint);
        }

        public Task<StoreCouponsModel> GetStoreCouponsAsync()
        {
            return RequestConveyor.MakeRequestAsync<StoreCouponsModel>(
                _getStoreCouponsAddress,
                () => new object());
        }

        public Task<StoreCouponModel> ApplyStoreCouponAsync(long promocodeId)
        {
            // A new POST address is built for each call, with promocodeId formatted into the path.
            var address = CreateAddressPost(string.Format(StoreCouponActivateEndpoint, promocodeId));
            return RequestConveyor.MakeRequestAsync<StoreCouponModel>(
                address,
                () => new object());
        }
    }
}
