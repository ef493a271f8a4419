/*
 * Binds the shared default buy bonus text item behaviour to the Slot366 text controller, only
 * passing the controller factory to the base.
 */
using TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder.Processors;
using Slots.Common.Controllers;

namespace TelmeRia.Slot.Slot.Slot366.BuyBonus
{
    public class Slot366BuyBonusTextItemController : DefaultBuyBonusTextItemControllerBase<
        Slot366BuyBonusTextController>
    {
        public Slot366BuyBonusTextItemController(IControllerFactory controllerFactory) : base(controllerFactory)
        {
        }
    }
}
