/*
 * Lobby element holding two settable featured buttons with images.
 */
using ZALVETIA.Common.UserInterface.Lobby.Items.GeneralBigButtonItem;

namespace ZALVETIA.Common.UI.UserInterface.Lobby.Items.LobbyInlineMachines
{
	public interface ILobby2MachinesControl
	{
		FeatureLobbyButtonWithImageItem Icon1 { get; set; }
		FeatureLobbyButtonWithImageItem Icon2 { get; set; }
	}
}
