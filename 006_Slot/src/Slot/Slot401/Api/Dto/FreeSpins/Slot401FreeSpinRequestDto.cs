/*
 * Request payload for the freeSpin route; only RequestGuid, filled by SetAutoGuid.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot401.Api.Dto.FreeSpins
{
	public class Slot401FreeSpinRequestDto : IGuidRequestDto
	{
		public string RequestGuid { get; set; }
	}
}
