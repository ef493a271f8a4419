/*
 * Resource names that place the icons scene and the sounds scene in separate object files under
 * slot/icons and slot/sounds.
 */
namespace TelmeRia.Slot.SlotCommon
{
	public class SeparatedResourceNameConvention : DefaultResourceNameConvention
	{
		public override string IconsSceneName => "slot/icons/icons.object";
		public override string SoundSceneName => "slot/sounds/sounds.object";
	}
}
