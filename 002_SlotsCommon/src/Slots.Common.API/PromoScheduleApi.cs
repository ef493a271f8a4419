/*
 * Sends promotion types to the PromoSchedule server as a form-encoded promoTypes value, POSTed to
 * "userstate". Both address fields are built from that same path with
 * CreateAddressPostWithQueryString. The two methods differ only in how they form promoTypes and
 * whether they return the response.
 */
using ApiCommunication.Network;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.PrizeGame;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class PromoScheduleApi : ApiBaseWithSessionCheck, IPromoScheduleApi
    {
        private readonly RpcAddress _getPromoStateForUser;
        private readonly RpcAddress _getPromotionsStateForUser;

        public PromoScheduleApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor,
            new EmptyServerCommunicator(ServerType.PromoSchedule)) {
            _getPromoStateForUser = CreateAddressPostWithQueryString("userstate");
            _getPromotionsStateForUser = CreateAddressPostWithQueryString("userstate");
        }

        public Task<PromoScheduleResponse> GetPromoScheduleStatus(string promotionType)
        {
            return RequestConveyor.MakeRequestAsync<PromoScheduleResponse>(_getPromoStateForUser,
                () => new PromoScheduleRequest{promoTypes = promotionType}, contentType: "application/x-www-form-urlencoded");
        }
        /// <summary>
        /// Types are joined with commas, so ["daily", "weekly"] gives "daily,weekly" and an empty
        /// sequence gives an empty string. A null sequence makes string.Join throw once the body
        /// factory runs. The reply is typed but returned as a plain Task.
        /// </summary>
        public Task UpdatePromotionsScheduleStatus(IEnumerable<string> promotionTypes)
        {
            return RequestConveyor.MakeRequestAsync<PromoScheduleResponse>(_getPromotionsStateForUser,
                () => new PromoScheduleRequest {promoTypes = string.Join(",", promotionTypes)}, contentType: "application/x-www-form-urlencoded");
        }
    }
}
