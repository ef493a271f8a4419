/*
 * Feature button that also receives its high-limit room icon control.
 */
namespace ZALVETIA.Common.UI.UserInterface.Lobby.Items.HighLimitRoom
{
	public interface IHighLimitRoomLobbyButton : IFeatureLobbyButton
	{
		void InitializeIconControl(LobbyHighLimitRoomIconUiControl iconControl);
	}
}
