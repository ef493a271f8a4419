/*
 * Wraps the FTUE scene object for the game room lobby. InitializeComponents looks up an icon
 * container and a close button. Callers can then subscribe to the close button's clicks or send
 * its state machine back to the up state.
 */
using System;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

//Monosyne Generator 2.0
namespace ZALVETIA.Common.UI.UserInterface.GameRoom
{
	[SceneResource("GameRoom/lobbyUI/FTUE.object", AsyncStates.None)]
	public class GameRoomFtueUiControl : UiControl
	{
		#region Private Fields

		protected ContainerNode _iconHolder;
		protected ButtonNode _btnClose;
		#endregion

		#region Constructors
		public GameRoomFtueUiControl( AbstractNode rootNode ) : base( rootNode )
		{

		}
		#endregion

		#region Public Properties

		/// <summary>
		/// The add and remove accessors forward straight to _btnClose.Clicked, so they only work
		/// after InitializeComponents has assigned _btnClose.
		/// </summary>
		public event Action CloseButtonClicked
		{
			add => _btnClose.Clicked += value;
			remove => _btnClose.Clicked -= value;
		}
		#endregion

		#region Public Methods

		public void BtnClose_Up() => _btnClose.StateMachine.SendEvent("up");

		#region _btnClose
		public static class States
		{

			public const string Up = "up";


		}
		#endregion
		#endregion

		#region UiControl
		protected override void InitializeComponents()
		{
			// Controls
			_iconHolder = _sceneObject.FindById<ContainerNode>( "iconHolder" );
			_btnClose = _sceneObject.FindById<ButtonNode>( "btnClose" );

			base.InitializeComponents();
		}
		#endregion
	}
}
