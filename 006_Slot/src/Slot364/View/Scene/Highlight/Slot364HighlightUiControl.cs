/*
 * Scene control, loaded from the highlight scene resource, that plays a win state and then hides.
 * WinAsync posts the win event, waits for the length of the win animation, then posts hide.
 */
namespace TelmeRia.Slot.Slot.Slot364
{
	using System.Threading;
	using System.Threading.Tasks;
	using Monosyne;
	using Monosyne.Ext;
	using Monosyne.Scene.V3;
	using Slots.Common.Scene.Resources;
	using Slots.Common.Screen;

	[NotUniquePerMoment]
	[SceneResource("slot/highlight/highlight.object")]
	public class Slot364HighlightUiControl : UiControl
	{
		private ControlNode _node;
		
		public Slot364HighlightUiControl(AbstractNode rootNode)
			: base(rootNode)
		{
		}

		protected override void OnInitialize()
		{
			base.OnInitialize();
			this._node = (ControlNode)this._sceneObject;
		}

		public async Task WinAsync(CancellationToken token)
		{
			// The wait length is read from the scene's win animation, so editing that animation
			// changes the pause.
			long animationDuration = (long)this._node.GetAnimation("win").DurationInMilliseconds;
			this._node.PostStateMachineEvent("win");
			await GameTimer.Wait((int)animationDuration, token: token);
			this._node.PostStateMachineEvent("hide");
		}
	}
}
