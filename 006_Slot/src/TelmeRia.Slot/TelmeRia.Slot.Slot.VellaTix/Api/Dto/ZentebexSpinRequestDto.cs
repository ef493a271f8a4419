/*
 * Spin request input: the bet as a long and a request GUID.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.VellaTix.Api.Dto
{
	public class ZentebexSpinRequestDto : IGuidRequestDto
	{
		public long SpinBet { get; set; }
		public string RequestGuid { get; set; }
	}
}
