/*
 * Scene control for the coin icon loaded from the coin.object resource and stuck onto cells by the
 * repeated-prize flow. Its methods post named events to the node's state machine: highlight,
 * highlight_win, default, hide, and default or play on the win_sound node. SetValue writes the
 * coin_txt text. The node fields are filled in OnInitialize and InitializeComponents, so these
 * methods need the control to be initialized first.
 */
using TelmeRia.Shared.Slot.Components.MovableIcons;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot383.FreeSpins.Sticky
{
	[SceneResource("game383/slot/features/coin.object")]
	public class Slot383StickyIcon : UiControl, IMovableIcon
	{
		public AbstractNode Node
		{
			get { return this; }
		}

		public Point CurrentPosition { get; set; }

		public Slot383StickyIcon(AbstractNode rootNode) : base(rootNode)
		{
		}

		private AbstractTextRendererNode _txtNode;
		private ContainerNode _node;

		protected override void OnInitialize()
		{
			base.OnInitialize();
			_node = (ContainerNode)_sceneObject;
			_txtNode = _node.FindById<AbstractTextRendererNode>("coin_txt");
		}

		public void Highlight()
		{
			_node.PostStateMachineEvent("highlight");
		}

		/// <summary>
		/// Unlike the other posts, this returns a task. The caller can await the highlight_win
		/// event, and cancelling the token ends the wait.
		/// </summary>
		public Task WinAsync(CancellationToken token)
		{
			return _node.PostStateMachineEventAsync("highlight_win", token)
				.WithCancellation(token);
		}

		public void Default()
		{
			_node.PostStateMachineEvent(States.Default);
		}

		public void Hide()
		{
			_node.PostStateMachineEvent("hide");
		}

		public void SetValue(string value)
		{
			_txtNode.TextRenderer.Text = value;
		}
		public static class States
		{
			public const string Default = "default";
			public const string Play = "play";
		}
		protected BitmapTextNode _coin_txt;
		protected ControlNode _win_sound;

		protected override void InitializeComponents()
		{
			_coin_txt = _sceneObject.FindById<BitmapTextNode>("coin_txt");
			_win_sound = _sceneObject.FindById<ControlNode>("win_sound");
			// The child lookups run before the base call, so the fields are already set while base
			// initialization runs.
			base.InitializeComponents();
		}

		public void WinSound_Default()
		{
			_win_sound.StateMachine.SendEvent("default");
		}

		public void WinSound_Play()
		{
			_win_sound.StateMachine.SendEvent("play");
		}
	}
}
