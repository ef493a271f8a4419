/*
 * The three Slot390 bowls, with RedBowl at 0, GreenBowl at 1 and BlueBowl at 2; the comma after
 * BlueBowl is legal.
 */
namespace TelmeRia.Slot.Slot.Slot390.Progression
{
	public enum BowlColors
	{
		RedBowl,
		GreenBowl,
		BlueBowl,
	}
}
