/*
 * Presents a crate drop box whose visuals are a chain of nested scene nodes, each holding its own
 * state machine. From outer to inner they run boxType, dropBox, chest, then the button and
 * quantity badge, then the notification and its text. InitializeComponents walks that chain once
 * and stores every node in a field. The methods below then post events to those nodes.
 * SetBalanceAsync decides whether a balance change is animated by comparing the new value with the
 * number already shown in the text bubble. IsClosed and IsClosedAndActive read the current states
 * back.
 */
#region usings
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Helpers;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
#endregion

namespace ZALVETIA.Common.UI.UserInterface.SlotFactory
{
	[SceneResource("SlotFactory/DropBox/DropBox.object")]
	public class SlotFactoryDropBoxUiControl : UiControl
	{
		public static class States
		{
			public const string Normal = "normal";
			public const string Disabled = "disabled";
			public const string Closed = "closed";
			public const string Opening = "opening";
			public const string Button = "button";
			public const string Closing = "closing";
			public const string Up = "up";
			public const string Default = "default";
			public const string Shown = "shown";
			public const string Static = "static";
			public const string StartAnim = "startAnim";
			public const string EndAnim = "endAnim";
		}

		protected ControlNode _boxType;
		protected ControlNode _dropBox;
		protected ContainerNode _chest;
		protected ButtonNode _dropBtn;
		protected ControlNode _dropQuantity;
		protected ControlNode _notification;
		protected BitmapTextNode _textBubble;

		/// <summary>
		/// Forwards subscriptions straight to the drop button's Clicked event, so handlers live on
		/// the button node, not on this control.
		/// </summary>
		public event System.Action Clicked
		{
			add
			{
				_dropBtn.Clicked += value;
			}
			remove
			{
				_dropBtn.Clicked -= value;
			}
		}

		/// <summary>
		/// True only when the inner dropBox node is in "closed" and the outer boxType node is in
		/// "normal"; a closed but disabled box gives false.
		/// </summary>
		public bool IsClosedAndActive
		{
			get
			{
				return IsClosed && _boxType.GetActiveStateId() == States.Normal;
			}
		}

		public bool IsClosed
		{
			get
			{
				return _dropBox.GetActiveStateId() == States.Closed;
			}
		}

		public SlotFactoryDropBoxUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}

		/// <summary>
		/// Resets the notification to its static state and shows or hides the quantity badge by
		/// sign: any balance above zero shows it, zero or below hides it. It then updates the
		/// bubble text, animating only when the count goes up.
		/// </summary>
		public async Task SetBalanceAsync(int cratesBalance, CancellationToken token)
		{
			Notification_Static();

			if (cratesBalance > 0)
			{
				DropQuantity_Shown();
			}
			else
			{
				DropQuantity_Default();
			}
			// The number on screen acts as the previous balance. If the bubble shows "2" and the
			// new balance is 5, 2 < 5 and the animation plays. If it shows "5" and the new balance
			// is 3, or the text is empty or not a number so TryParse fails, the text is replaced
			// at once.
			if (int.TryParse(_textBubble.TextRenderer.Text, out var currentQuantity)
				&& currentQuantity < cratesBalance)
			{
				await PlayNotificationAnimationAsync(cratesBalance.ToString(), token);
			}
			else
			{
				_textBubble.ChangeText(cratesBalance.ToString());
			}
		}

		/// <summary>
		/// Orders the steps so the text changes between the start and end animations. It awaits
		/// StartAnim, swaps in the new number, then awaits EndAnim. Only the first await is also
		/// wrapped with WithCancellation.
		/// </summary>
		private async Task PlayNotificationAnimationAsync(string cratesBalance, CancellationToken token)
		{
			await _notification.PostStateMachineEventAsync(States.StartAnim, token).WithCancellation(token);
			_textBubble.ChangeText(cratesBalance);
			await _notification.PostStateMachineEventAsync(States.EndAnim, token);
		}

		/// <summary>
		/// Maps the flag onto the boxType state machine: true sends "disabled", false sends
		/// "normal". This choice also decides IsClosedAndActive.
		/// </summary>
		public void SetType(bool isDisabled)
		{
			if (isDisabled)
			{
				BoxType_Disabled();
			}
			else
			{
				BoxType_Normal();
			}
		}

		/// <summary>
		/// Returns the task from posting "opening" to the dropBox node, so callers can await the
		/// transition instead of just firing it as DropBox_Opening does.
		/// </summary>
		public Task ShowDropBoxOpeningAsync(CancellationToken token)
		{
			return _dropBox.PostStateMachineEventAsync(States.Opening, token);
		}

		public Task ShowDropBoxClosingAsync(CancellationToken token)
		{
			return _dropBox.PostStateMachineEventAsync(States.Closing, token);
		}

		public void BoxType_Normal()
		{
			_boxType.StateMachine.SendEvent(States.Normal);
		}

		public void BoxType_Disabled()
		{
			_boxType.StateMachine.SendEvent(States.Disabled);
		}

		public void DropBox_Closed()
		{
			_dropBox.StateMachine.SendEvent(States.Closed);
		}

		public void DropBox_Opening()
		{
			_dropBox.StateMachine.SendEvent(States.Opening);
		}

		public void DropBox_Button()
		{
			_dropBox.StateMachine.SendEvent(States.Button);
		}

		public void DropBox_Closing()
		{
			_dropBox.StateMachine.SendEvent(States.Closing);
		}

		public void DropBtn_Up()
		{
			_dropBtn.StateMachine.SendEvent(States.Up);
		}

		public void DropQuantity_Default()
		{
			_dropQuantity.StateMachine.SendEvent(States.Default);
		}

		public void DropQuantity_Shown()
		{
			_dropQuantity.StateMachine.SendEvent(States.Shown);
		}

		public void Notification_Static()
		{
			_notification.StateMachine.SendEvent(States.Static);
		}

		public void Notification_StartAnim()
		{
			_notification.StateMachine.SendEvent(States.StartAnim);
		}

		public void Notification_EndAnim()
		{
			_notification.StateMachine.SendEvent(States.EndAnim);
		}

		/// <summary>
		/// The lookup order follows the node nesting, since each FindById searches inside the node
		/// found just before it. Reordering these lines would query a field that is still null.
		/// </summary>
		protected override void InitializeComponents()
		{
			_boxType = _sceneObject.FindById<ControlNode>("boxType");
			_dropBox = _boxType.FindById<ControlNode>("dropBox");
			_chest = _dropBox.FindById<ContainerNode>("chest");
			_dropBtn = _chest.FindById<ButtonNode>("dropBtn");
			_dropQuantity = _chest.FindById<ControlNode>("dropQuantity");
			_notification = _dropQuantity.FindById<ControlNode>("notification");
			_textBubble = _notification.FindById<BitmapTextNode>("textBubble");
			base.InitializeComponents();
		}
	}
}
