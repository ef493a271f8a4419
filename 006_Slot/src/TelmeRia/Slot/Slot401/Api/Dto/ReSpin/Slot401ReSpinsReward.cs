/*
 * Respin amount awarded for one mode id, listed in Slot401RespinsWonDto.
 */
namespace TelmeRia.Slot.Slot.Slot401.Api.Dto.ReSpin
{
	public class Slot401ReSpinsReward
	{
		public int ModeId { get; set; }
		public int Amount { get; set; }
	}
}
