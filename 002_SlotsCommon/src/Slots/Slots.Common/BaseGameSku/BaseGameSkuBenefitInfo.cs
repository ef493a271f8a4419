/*
 * Adds a spin count and a purchase-success title to the shared benefit data.
 */
namespace Slots.Common.BaseGameSku
{
    public class BaseGameSkuBenefitInfo : BaseGameSkuBenefitInfoBase
    {
        public int SpinAmount { get; set; }
        public string PurchaseSuccessfulTitle { get; set; }
    }
}
