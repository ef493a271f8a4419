/*
 * Request payload for the reSpin route; only RequestGuid, filled by SetAutoGuid.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot401.Api.Dto.ReSpin
{
	public class Slot401ReSpinRequestDto : IGuidRequestDto
	{
		public string RequestGuid { get; set; }
	}
}
