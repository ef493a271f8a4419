/*
 * Wraps the respin rewards list returned in spin and freeSpin responses.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot401.Api.Dto.ReSpin
{
	public class Slot401RespinsWonDto
	{
		public List<Slot401ReSpinsReward> Rewards { get; set; }
	}
}
