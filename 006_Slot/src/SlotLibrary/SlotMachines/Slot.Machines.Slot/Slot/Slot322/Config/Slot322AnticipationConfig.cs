/*
 * Fixed anticipation settings for this machine: a spin speed of 20, a duration of 3000 and an
 * acceleration duration of 1200.
 */
using TelmeRia.Shared.Slot.Anticipation.Config;

namespace TelmeRia.Slot.Slot.Slot322.Config
{
	internal class Slot322AnticipationConfig : IAnticipationConfig
	{
		public int SpinSpeed => 20;
		public int Duration => 3000;
		public int AccelerationDuration => 1200;
	}
}
