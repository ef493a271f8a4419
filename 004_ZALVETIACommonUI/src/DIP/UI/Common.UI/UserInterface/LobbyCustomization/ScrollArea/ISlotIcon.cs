/*
 * Slot icon identified by an integer slot id.
 */
namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.ScrollArea
{
	public interface ISlotIcon
	{
		int SlotId { get; }
	}
}
