/*
 * Sends footer win messages for Slot 355, but holds them back during free spins. It uses an
 * engine-based free-spins detector that compares the current spin response with the previous one.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.EnvironmentComponents;
using TelmeRia.Slot.MultiEngine.ActivityDetectors;
using TelmeRia.Slot.MultiEngine.ActivityDetectors.FreeSpins;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.SlotCommon;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot355.Features
{
	public class Slot355FooterEventSenderComponent : FooterEventSenderComponent
	{
		private readonly IActivityFreeSpinsDetector _detector = new FreeSpinsActivityEngineDetector();

		protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
		{
			// The base message is sent outside free spins, or on the first free spin. On every
			// later free spin nothing is sent.
			if(!_detector.IsActive(current.ViewReels, current, previous) || _detector.IsFirstFreeSpin(current, previous))
			{
				base.SendWinMessage(current, previous);
			}
		}
	}
}
