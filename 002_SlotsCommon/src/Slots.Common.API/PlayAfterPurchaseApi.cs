/*
 * Asks the PlayAfterPurchase server what benefit follows a recent purchase. The purchase percent
 * and the prize SKU go in the query string of a GET address built on each call.
 */
using System;
using Monosyne.Ext;
using Slots.Common.API.Abstract;
using Slots.Common.API.Infra.Communicators;
using Slots.Common.API.Model.PlayAfterPurchase;
using Slots.Common.API.RequestConveyor;
using Slots.Common.Network;
using Slots.Common.PaymentsV2;
using System.Globalization;
using System.Threading.Tasks;

namespace Slots.Common.API
{
    public class PlayAfterPurchaseApi : ApiBaseWithSessionCheck, IPlayAfterPurchaseApi
    {
        private readonly string _infoAddress = "info?percent={0}&prizeSkuId={1}";

        public PlayAfterPurchaseApi(IRequestConveyorWithSessionCheck requestConveyor) : base(requestConveyor, new EmptyServerCommunicator(ServerType.PlayAfterPurchase)) {
        }

        public Task<PlayAfterPurchaseResponse> GetRecentlyPurchasedBenefit(SkuId skuId, double percent) {
            // InvariantCulture keeps the decimal point fixed, so percent 0.25 gives
            // "info?percent=0.25&prizeSkuId=" plus the SKU string, even where the current culture
            // would write "0,25".
            var infoFormattedAddress = string.Format(CultureInfo.InvariantCulture, _infoAddress, percent, skuId.String());
            var infoAddress = CreateAddressGet(infoFormattedAddress);
            return RequestConveyor.MakeRequestAsync<PlayAfterPurchaseResponse>(infoAddress, () => new { }, contentType: "application/x-www-form-urlencoded");
        }

    }
}
