/*
 * Binds the lobby light scene object. InitializeComponents looks up the bgStates control, and
 * apart from the constructor the class offers no members of its own.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

//Monosyne Generator 2.0
namespace ZALVETIA.Common.UI.UserInterface.GameRoom
{
	[SceneResource("GameRoomLobby/LobbyBackground/lobbyLight.object", AsyncStates.None)]
	public class GameRoomLightsUiControl : UiControl
	{
		#region Private Fields

		protected ControlNode _bgStates;
		#endregion

		#region Constructors
		public GameRoomLightsUiControl( AbstractNode node ) : base( node )
		{

		}
		#endregion

		#region UiControl
		/// <summary>
		/// Assigns the field before calling base.InitializeComponents, as the other controls do.
		/// </summary>
		protected override void InitializeComponents()
		{
			// Controls
			_bgStates = _sceneObject.FindById<ControlNode>( "bgStates" );

			base.InitializeComponents();
		}
		#endregion
	}
}
