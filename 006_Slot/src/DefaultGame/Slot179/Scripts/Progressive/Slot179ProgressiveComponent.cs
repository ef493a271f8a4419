/*
 * Lights slot 179's chests as icons land. Each LandingStarted message is matched against the
 * configured real denomination icons first and then against the fake ones. A match lights the
 * chest at the same index.
 */
using System;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.SlotCommon.Slot179;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot179.Progressive
{
	/// <summary>Slot 179's progressive: a denomination icon (or its fake) that lands lights the chest of its denomination.</summary>
	internal class Slot179ProgressiveComponent : ListenerSlotComponent, IListener<Slot179Events.LandingStarted>
	{
		private readonly Slot179Config _slotConfig;
		private readonly Slot179ProgressiveChestComponent _chestComponent;

		public Slot179ProgressiveComponent(Slot179Config slotConfig, Slot179ProgressiveChestComponent chestComponent)
		{
			_slotConfig = slotConfig;
			_chestComponent = chestComponent;
		}

		public void Handle(Slot179Events.LandingStarted message)
		{
			var iconId = message.Icon.DrawableIndex;
			var denomination = Array.IndexOf(_slotConfig.Progressive.DenominationIcons, iconId);
			if (denomination < 0)
			{
				// A fake icon maps to the chest at its own index in DenominationFakeIcons.
				// Example: a landing icon equal to DenominationFakeIcons[1] activates chest 1.
				denomination = Array.IndexOf(_slotConfig.Progressive.DenominationFakeIcons, iconId);
			}

			// Icons found in neither list give -1 and light nothing.
			if (denomination >= 0)
			{
				_chestComponent.ActivateChest(denomination);
			}
		}
	}
}
