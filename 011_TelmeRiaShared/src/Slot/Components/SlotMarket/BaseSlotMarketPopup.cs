/*
 * Base for market popups: subclasses expose the win amount, the bonus and free-spins flags and the
 * last collect response, which are read after the popup closes.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Content;
using Monosyne.Scene.V3;
using TelmeRia.Core.ReelNetAPI;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.SlotMarket
{
	public abstract class BaseSlotMarketPopup : PopupV3Layout<Monosyne.Unit>
	{
		protected BaseSlotMarketPopup(ContainerNode node) : base(node)
		{
		}

		public abstract double WinAmount { get; protected set; }
		public abstract bool IsBonusWin { get; protected set; }
		public abstract bool IsFreeSpinsWin { get; protected set; }
		public abstract Slots.Common.API.Model.Machine.CollectResponse LastCollectResponse { get; protected set; }
	}
}
