/*
 * Holds one icon id; used by both spin and start-game responses.
 */
namespace TelmeRia.Slot.Slot.Slot401.Api.Dto.Spin
{
	public class Slot401MysteryIcon
		{
			public int IconId { get; set; }
		}
}
