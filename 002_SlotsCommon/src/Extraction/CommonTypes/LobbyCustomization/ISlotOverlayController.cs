/*
 * An overlay controller tied to one slot through a settable SlotId.
 */
namespace Slots.Common.LobbyCustomization {
	public interface ISlotOverlayController : IOverlayControllerBase {
		int SlotId { get; set; }
	}
}
