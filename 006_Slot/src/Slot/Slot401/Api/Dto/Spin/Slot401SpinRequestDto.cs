/*
 * Spin route payload: SpinBet comes from FeatureValue, RequestGuid from SetAutoGuid.
 */
using TelmeRia.Shared.Maas.Api.Dto;

namespace TelmeRia.Slot.Slot.Slot401.Api.Dto.Spin
{
	public class Slot401SpinRequestDto : IGuidRequestDto
	{
		public long SpinBet { get; set; }
		public string RequestGuid { get; set; }
	}
}
