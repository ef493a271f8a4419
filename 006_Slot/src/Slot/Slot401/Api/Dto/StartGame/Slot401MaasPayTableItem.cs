/*
 * Pairs an icon id with a double value, listed as ScatIcons at start-game.
 */
namespace TelmeRia.Slot.Slot.Slot401.Api.Dto.StartGame
{
	public class Slot401MaasPayTableItem
		{
			public int IconId { get; set; }
			public double Value { get; set; }
		}
}
