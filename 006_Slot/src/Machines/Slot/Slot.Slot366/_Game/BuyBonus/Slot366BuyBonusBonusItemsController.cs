/*
 * Specialises the shared default bonus-items controller base with Slot366BuyBonusItemsController
 * as its item type, passes the controller factory straight to the base and adds no members.
 */
using TelmeRia.Shared.Slot.BuyBonus.PurchasePopup.Builder.Processors;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext.Components;
using Slots.Common.Controllers;

namespace TelmeRia.Slot.Slot.Slot366.BuyBonus
{
	public class Slot366BuyBonusBonusItemsController : DefaultBuyBonusBonusItemsControllerBase<Slot366BuyBonusItemsController>
	{
		public Slot366BuyBonusBonusItemsController(IControllerFactory controllerFactory) : base(controllerFactory)
        {
        }
	}
}
