/*
 * Passes each spin response's spinResult to Slot159Helper.ChangeSpinResult.
 */
using TelmeRia.Shared.Slot.ResponseProcessors;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot159.Response
{
	public class Slot159ResponseProcessor : IResponseProcessor
	{
		public void ProcessResponse(SpinGameResponse response)
		{
			Slot159Helper.ChangeSpinResult(response.spinResult);
		}
	}
}
