/*
 * A bool-result popup holding a readable and writable coin amount.
 */
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UserInterface.Popups
{
    public interface ICouponCollectionPopup : IPopupV3<bool>
    {
        long CoinsAmount { get; set; }
    }
}
