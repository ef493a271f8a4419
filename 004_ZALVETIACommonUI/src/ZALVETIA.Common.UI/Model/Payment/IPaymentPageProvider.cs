/*
 * Contract for fetching payment pages, in two pairs. Obsolete methods are keyed by the lobby
 * PaymentType and return IPaymentPage; current ones are keyed by the API PaymentPageType and
 * return PaymentPageLppcModel. Each pair has a screen-bound call and a silent one.
 */
using Slots.Common.Lobby.Model.Payments;
using Slots.Common.Payments.Model;
using Slots.Common.StagesBase;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.Model.Payment
{
    public interface IPaymentPageProvider
    {
        [Obsolete]
        Task<IPaymentPage> GetPaymentPage(PaymentType paymentType, IViewContext screen,
            CancellationToken cancellationToken, bool useSilentReconnect = true, bool allowCancellingRepeat = true);
        [Obsolete]
        Task<IPaymentPage> GetPaymentPageSilentAsync(PaymentType paymentType,
            CancellationToken cancellationToken);
        /// <summary>
        /// The overload is picked by the first argument's type; useSilentReconnect and
        /// allowCancellingRepeat default to true.
        /// </summary>
        Task<PaymentPageLppcModel> GetPaymentPage(Slots.Common.API.Model.Payments.PaymentPageType paymentType, IViewContext screen,
            CancellationToken cancellationToken, bool useSilentReconnect = true, bool allowCancellingRepeat = true);
        Task<PaymentPageLppcModel> GetPaymentPageSilentAsync(Slots.Common.API.Model.Payments.PaymentPageType paymentType,
            CancellationToken cancellationToken);
    }
}
