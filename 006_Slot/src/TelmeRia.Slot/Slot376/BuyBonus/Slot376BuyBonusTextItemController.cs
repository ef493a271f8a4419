/*
 * Plugs Slot376BuyBonusTextController into the shared default text-item controller base, adding
 * nothing beyond passing the controller factory through.
 */
using TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder.Processors;
using Slots.Common.Controllers;

namespace TelmeRia.Slot.Slot.Slot376.BuyBonus;

public class Slot376BuyBonusTextItemController : DefaultBuyBonusTextItemControllerBase<Slot376BuyBonusTextController>
{
    public Slot376BuyBonusTextItemController(IControllerFactory controllerFactory) : base(controllerFactory)
    {
    }
}
