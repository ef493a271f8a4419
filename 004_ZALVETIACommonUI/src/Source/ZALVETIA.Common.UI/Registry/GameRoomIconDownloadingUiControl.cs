/*
 * Drives the icon download progress indicator. InitializeComponents finds the progressAnim control
 * and the progress bar nested under it. Callers read ProgressBarNode to update the bar, and appear
 * and disappear events on progressAnim's state machine show and hide it. The outro is also offered
 * as a task, so a caller can await it under a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

//Monosyne Generator 2.0
namespace ZALVETIA.Common.UI.UserInterface.GameRoom
{
	[SceneResourceAttribute( "GameRoom/lobbyUI/iconDownloading.object", AsyncStates.None )]
	[NotUniquePerMoment(5)]
	public class GameRoomIconDownloadingUiControl : UiControl
	{
		#region Private Fields

		protected ControlNode _progressAnim;
		protected ProgressBarNode _progress;
		#endregion

		#region Constructors
		public GameRoomIconDownloadingUiControl( AbstractNode rootNode ) : base( rootNode )
		{

		}
		#endregion

		#region Public Properties

		public ProgressBarNode ProgressBarNode
		{
			get
			{
				return _progress;
			}
		}
		#endregion

		#region Public Methods
		public void ProgressIntro()
		{
			_progressAnim.StateMachine.SendEvent( "appear" );
		}

		/// <summary>
		/// Posts disappear as an awaitable task instead of sending it synchronously as
		/// ProgressIntro does. The token goes both to the post and to WithCancellation.
		/// </summary>
		public Task ProgressOutroAsync( CancellationToken token )
		{
			return _progressAnim.PostStateMachineEventAsync( "disappear" , token ).WithCancellation( token );
		}

		#region _progressAnim
		public void ProgressAnim_Appear() => _progressAnim.StateMachine.SendEvent("appear");

		public void ProgressAnim_Disappear() => _progressAnim.StateMachine.SendEvent("disappear");

		public static class States
		{

			public const string Appear = "appear";

			public const string Disappear = "disappear";


		}
		#endregion
		#endregion

		#region UiControl
		protected override void InitializeComponents()
		{
			// Controls
			_progressAnim = _sceneObject.FindById<ControlNode>( "progressAnim" );
			// The bar is searched within _progressAnim, so that field must be assigned first.
			_progress = _progressAnim.FindById<ProgressBarNode>( "progress" );

			base.InitializeComponents();
		}
		#endregion
	}
}
