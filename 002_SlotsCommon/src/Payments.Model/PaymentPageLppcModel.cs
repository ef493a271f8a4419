/*
 * Holds the data of one payment page, including its id, status, additional data, background and
 * multiplier. It also holds the list of purchase options, each stored as an OptionModel.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Payments;
using Slots.Common.Lobby.Model.Payments;
using PaymentAdditionalData = Slots.Common.API.Model.Payments.PaymentAdditionalData;

namespace Slots.Common.Payments.Model
{
    public class PaymentPageLppcModel : IPaymentPageBase
    {
        public int PaymentPageId { get; set; }

        public string Status { get; set; }

        public PaymentAdditionalData AdditionalData { get; set; }

        public List<OptionModel> Options { get; set; }

        public string BackgroundUrl { get; set; }

        public double TrsMultiplier { get; set; }
    }
}
