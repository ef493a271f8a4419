/*
 * Board item kinds with explicit values 0 to 2; Multiplier is 2, placed after Jackpot.
 */
namespace TelmeRia.Slot.Slot.Slot384.Features.BowlMilestones.Data
{
	public enum Slot384BoardItemType
	{
		Coins = 0,
		Jackpot = 1,
		Multiplier = 2
	}
}
