/*
 * Default graphics slot params that load icons and sounds from separate scene files.
 */
namespace TelmeRia.Slot.SlotCommon
{
	public class SeparatedResourceSlotParams : DefaultGraphicsSlotParams
	{
		public override IResourceNameConvention CreateResourceConvention() { return new SeparatedResourceNameConvention(); }
	}
}
