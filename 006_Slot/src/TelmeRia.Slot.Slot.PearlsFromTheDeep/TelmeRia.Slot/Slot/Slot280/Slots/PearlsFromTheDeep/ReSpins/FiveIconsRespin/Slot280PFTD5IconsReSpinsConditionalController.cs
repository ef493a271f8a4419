/*
 * Binds the conditional routing base to the concrete regular and five-icons respin controllers,
 * and accepts only ReSpinsMode2 among the game modes.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot280.ReSpins.Controller;
using TelmeRia.Slot.Slot.Slot280.SlotSwitcher.SlotModes;

namespace TelmeRia.Slot.Slot.Slot280.Slots.PearlsFromTheDeep.ReSpins.FiveIconsRespin
{
	class Slot280PFTD5IconsReSpinsConditionalController : Slot280PFTD5IconsReSpinsBaseConditionalController, ISlot280ReSpinsSlotController
	{
		public bool IsModeSupported(Slot280GameMode mode)
		{
			// Every other mode reports unsupported, including other respin modes.
			return mode == Slot280GameMode.ReSpinsMode2;
		}

		public Slot280PFTD5IconsReSpinsConditionalController(
			Slot280PFTDReSpinsController reSpinsController,
			Slot280PFTD5IconsReSpinsController fiveIconsReSpinsController,
			IConditionProvider conditionProvider) 
			: base(reSpinsController, fiveIconsReSpinsController, conditionProvider)
		{

		}
	}
}
