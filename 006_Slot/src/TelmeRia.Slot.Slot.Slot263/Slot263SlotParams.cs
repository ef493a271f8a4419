/*
 * Sets this slot's graphics parameters: minigame footer, global provider factory, four lines, and
 * resources named by SeparatedResourceNameConvention.
 */
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot263
{
	internal class Slot263SlotParams : DefaultGraphicsSlotParams
	{
		public Slot263SlotParams()
		{
			FooterType = FooterType.Minigame;
			UseGlobalProviderFactory = true;
			LineCount = 4;
		}

		public override IResourceNameConvention CreateResourceConvention()
		{
			return new SeparatedResourceNameConvention();
		}
	}
}
