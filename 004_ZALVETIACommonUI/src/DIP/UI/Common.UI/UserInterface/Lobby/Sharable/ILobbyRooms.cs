/*
 * Lobby room layout with content and background holders for the lobby, the high-limit room and the
 * golden room, plus a setter that switches to each view.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Lobby
{
	public interface ILobbyRooms
	{
		// API
		ContainerNode LobbyContentHolder { get; }
		ContainerNode LobbyBackgroundHolder { get; }
		
		ContainerNode HighlimitRoomContentHolder { get; }
		ContainerNode HighlimitRoomBackgroundHolder { get; }
		
		ContainerNode GoldenRoomContentHolder { get; }
		ContainerNode GoldenRoomBackgroundHolder { get; }

		/// <summary>
		/// Size, as a float, of the area that does not scroll.
		/// </summary>
		float NotScrollableArea { get; }

		void SetLobbyView();
		void SetHighlimitView();
		void SetGoldenRoomView();
	}
}
