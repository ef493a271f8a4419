/*
 * Binds the shared default bonus-items factory base to Slot376BuyBonusItemsController and passes
 * the controller factory straight through to the base constructor.
 */
using TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder.Processors;
using Slots.Common.Controllers;

namespace TelmeRia.Slot.Slot.Slot376.BuyBonus
{
    public class Slot376BuyBonusBonusItemsController : DefaultBuyBonusBonusItemsControllerBase<Slot376BuyBonusItemsController>
    {
        public Slot376BuyBonusBonusItemsController(IControllerFactory controllerFactory) : base(controllerFactory)
        {
        }
    }
}
