/*
 * Exposes synchronous trail setup, trail animation playback and a read-only extended-grid flag.
 */
namespace TelmeRia.Slot.Slot.Slot414.Features.Trails
{
	public interface ISlot414TrailProcessor
	{
		bool IsExtendedGrid { get; }
		void InitializeTrails();
		void PlayTrailAnimations();
	}
}
