/*
 * Names the pick directions for the Slot384 bonus. Each of the eight directions is paired with a
 * lose variant, and Static comes last.
 */
namespace TelmeRia.Slot.Slot.Slot384.Api.Dto.Bonus
{
	public enum Slot384PickDirection
	{
		Up,
		Up_Lose,
		Down,
		Down_Lose,
		Left,
		Left_Lose,
		Right,
		Right_Lose,
		
		Left_Down,
		Left_Down_Lose,
		Left_Up,
		Left_Up_Lose,
		Right_Down,
		Right_Down_Lose,
		Right_Up,
		Right_Up_Lose,

		/// <summary>
		/// Static takes the implicit value 16, after the sixteen direction and lose members
		/// numbered 0 to 15.
		/// </summary>
		Static
	}
}
