using Slots.Common.API.Model.Promocodes;

namespace ZALVETIA.Common.Model.Promocode
{
    /// <summary>
    /// A promocode of the user that a personal offer or a payment page shows beside its options.
    /// </summary>
    public class PromocodeInfo
    {
        public PromocodeBase Promocode { get; }

        public PromocodeInfo(PromocodeBase promocode)
        {
            Promocode = promocode;
        }
    }
}
