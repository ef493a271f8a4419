/*
 * Names the mini game condition key that Slot311ConditionRegistrar registers.
 */
namespace TelmeRia.Slot.Slot.Slot311.Conditions
{
	public class Slot311Conditions
	{
		public const string IsMiniGame = "IsMiniGame";
	}
}
