/*
 * Wraps the respin counters sent in start-game and respin responses.
 */
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot401.Api.Dto.ReSpin
{
	public class Slot401RespinsCounterDto
	{
		public List<Slot401CounterInfo> Counters { get; set; }
	}
}
