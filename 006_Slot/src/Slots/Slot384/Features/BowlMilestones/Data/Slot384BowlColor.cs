/*
 * Three single colors, then their pairs and the triple, with NoColor last at implicit value 7.
 */
namespace TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data
{
	public enum Slot384BowlColor
	{
		Red,
		Green,
		Blue,
		GreenBlue,
		RedBlue,
		GreenRed,
		GreenRedBlue,
		NoColor
	}
}
