/*
 * Registers a price from the pay table for each cash icon of this slot and gives a paired extra
 * icon the same price. It leaves UpdateIcons empty, so nothing changes after initialization.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.MultiEngine;

namespace TelmeRia.Slot.Slot.Slot179.Progressive
{
	internal class Slot179IconsCashComponent : CashIconsComponent
	{
		readonly int[] _extraCashIconsIds;

		public Slot179IconsCashComponent(ICashIconsController iconsValueProvider, int[] cashIconsIds, int[] extraCashIconsIds) : base(iconsValueProvider, cashIconsIds)
		{
			_extraCashIconsIds = extraCashIconsIds;
		}

		protected override void InitializeCashIcons()
		{
			// Only the first icon model is used. MachineEnvironment must be a
			// MultiEngineMachineEnvironment, or the cast throws.
			var model = ((MultiEngineMachineEnvironment)MachineEnvironment).MultiIconModels[0];
			for (int i = 0; i < CashIconIds.Count; i++)
			{
				int iconId = CashIconIds[i];
				double price = 0;
				PayTableItem payTableItem;
				if (PayTable.TryGetValue(iconId, out payTableItem))
				{
					// The price is the first prize of the icon's pay table entry. It stays 0 if
					// the icon has no entry or the entry has no prizes.
					price = payTableItem.Prizes.FirstOrDefault();
				}

				CashIconsController.RegisterIcon(model, iconId, price);
				// _extraCashIconsIds is read by the same index, so it must hold at least as many
				// entries as CashIconIds.
				CashIconsController.RegisterIcon(model, _extraCashIconsIds[i], price);
			}

			CashIconsController.UpdateBet(1);
		}

		protected override void UpdateIcons()
		{
			// нечего обновлять.
		}
	}
}
