/*
 * Wraps one board item: a scene object whose itemStates node carries a state machine, and whose
 * inner transition node holds the image container, a trail and an evolution label. InitializeItem
 * binds the control to an asset, a board position and an evolution level, and builds an Id from
 * them. ResetItem hides it and puts back the -1 and empty defaults, so one instance can be bound
 * again later. The async methods either post a state event and return its task, or run a linear
 * move action on the game's frame pulse that can be cancelled.
 */
#region usings
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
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
	[SceneResource("SlotFactory/MainScreen/item.object")]
	[NotUniquePerMoment(30)]
	public class SlotFactoryItemUiControl : UiControl
	{
		public static class States
		{
			public const string Static = "static";
			public const string Selected = "selected";
			public const string RepeatAnimation = "repeatAnimation";
			public const string Fly = "fly";
			public const string BadMatch = "badMatch";
			public const string GoodMatch = "goodMatch";
			public const string Merged = "merged";
			public const string Shrink = "shrink";
			public const string Faded = "faded";
			public const string FadeOut = "fadeOut";
			public const string FlyBack = "flyBack";
			public const string Drag = "drag";
			public const string DragMatch = "dragMatch";
			public const string Adding = "adding";
			public const string Hint1 = "hint1";
			public const string Hint2 = "hint2";
		}

		protected ControlNode _item;
		protected ControlNode _itemStates;
		protected ContainerNode _transition;
		/// <summary>
		/// Typed as ColorCorrectionNode but exposed through ItemHolder as a ContainerNode, and
		/// emptied in Dispose.
		/// </summary>
		protected ColorCorrectionNode _itemHolder;
		protected ContainerNode _tail;
		protected BitmapTextNode _evolutionText;

		public ContainerNode ItemHolder
		{
			get
			{
				return _itemHolder;
			}
		}

		public string AssetId { get; private set; }

		public string Image { get; private set; }

		/// <summary>
		/// -1 means the control is not bound to a board cell; ResetItem sets it back to this value.
		/// </summary>
		public int Position { get; private set; } = -1;

		public int Evolution { get; private set; } = -1;

		public SlotFactoryItemUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}

		/// <summary>
		/// Sets Id before the other properties, using the arguments themselves. For asset "gem" at
		/// position 3 it gives "item_gem_3", or "duplicate_item_gem_3" when isCopy is true. It also
		/// unhides the item, writes the evolution number into the label and forces the static
		/// state.
		/// </summary>
		public void InitializeItem(string assetId, int position, int evolution, string itemImage, bool isCopy = false)
		{
			Id = isCopy ? string.Format("duplicate_item_{0}_{1}", assetId, position) : string.Format("item_{0}_{1}", assetId, position);
			Position = position;
			AssetId = assetId;
			Image = itemImage;
			Hidden = false;
			Evolution = evolution;
			_evolutionText.ChangeText((long)evolution);
			ItemStates_Static();
		}

		/// <summary>
		/// Id must be built before Position and AssetId are cleared, because it reads their old
		/// values. An item bound as "gem" at 3 becomes "inactive_item_gem_3", then its fields drop
		/// back to -1 and empty, and it is hidden.
		/// </summary>
		public void ResetItem()
		{
			Id = string.Format("inactive_item_{0}_{1}", AssetId, Position);
			Position = -1;
			AssetId = string.Empty;
			Image = string.Empty;
			Hidden = true;
			Evolution = -1;
			_evolutionText.ChangeText(string.Empty);
		}

		/// <summary>
		/// Moves this node toward the destination node with linear interpolation over duration
		/// milliseconds. The action runs through Game.FramePulse, and the returned task is tied to
		/// the cancellation token.
		/// </summary>
		public Task FlyToAnimationAsync(AbstractNode destination, int duration, CancellationToken cancellationToken)
		{
			var flyToObject = new Monosyne.Ext.Actions.Move.MoveToObject(this, destination);
			flyToObject.InterpolateFunction = Vector2D.LinearInterpolation;
			flyToObject.DurationInMilliseconds = duration;
			return Game
				.FramePulse
				.StartActionSafeAsync(flyToObject, cancellationToken)
				.WithCancellation(cancellationToken);
		}

		/// <summary>
		/// Same as FlyToAnimationAsync, except the move starts from the start node's position
		/// rather than the item's current one.
		/// </summary>
		public Task FlyFromToAnimationAsync(AbstractNode start, AbstractNode destination, int duration, CancellationToken cancellationToken)
		{
			var flyFromTo = new Monosyne.Ext.Actions.Move.MoveFromToObjectAction(this, start, destination);
			flyFromTo.InterpolateFunction = Vector2D.LinearInterpolation;
			flyFromTo.DurationInMilliseconds = duration;
			return Game
				.FramePulse
				.StartActionSafeAsync(flyFromTo, cancellationToken)
				.WithCancellation(cancellationToken);
		}

		/// <summary>
		/// Rotates the trail to the given angle and posts the caller's fly state without awaiting
		/// it, then returns the move task. The state animation and the movement therefore run
		/// together.
		/// </summary>
		public Task FlyWithTrailAnimationAsync(float angle, string flyState, AbstractNode destination, int duration, CancellationToken cancellationToken)
		{
			_tail.TransformModel.Angle = angle;
			_itemStates.PostStateMachineEvent(flyState);
			return FlyToAnimationAsync(destination, duration, cancellationToken);
		}

		public Task PlayBadMatchAnimAsync(CancellationToken token)
		{
			return _itemStates.PostStateMachineEventAsync(States.BadMatch, token);
		}

		public Task PlayGoodMatchAnimAsync(CancellationToken token)
		{
			return _itemStates.PostStateMachineEventAsync(States.GoodMatch, token);
		}

		public Task PlayShrinkAnimAsync(CancellationToken token)
		{
			return _itemStates.PostStateMachineEventAsync(States.Shrink, token);
		}

		public Task PlayMergedAnimAsync(CancellationToken token)
		{
			return _itemStates.PostStateMachineEventAsync(States.Merged, token);
		}

		/// <summary>
		/// Only leaves a hint state: when the current state is hint1 or hint2 it goes back to
		/// static. Any other state, such as selected or drag, is left as it is.
		/// </summary>
		public void ResetItemHint()
		{
			var currentState = _itemStates.GetCurrentStateId();
			if (currentState == States.Hint1 || currentState == States.Hint2)
			{
				ItemStates_Static();
			}
		}

		/// <summary>
		/// On an explicit dispose, the children added to the item holder are removed first, then
		/// the base disposal runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ItemHolder.RemoveAllChildren(ComponentRemoveMode.RemoveMode);
			}
			base.Dispose(disposing);
		}

		public void ItemStates_Static()
		{
			_itemStates.StateMachine.SendEvent(States.Static);
		}

		public void ItemStates_Selected()
		{
			_itemStates.StateMachine.SendEvent(States.Selected);
		}

		public void ItemStates_RepeatAnimation()
		{
			_itemStates.StateMachine.SendEvent(States.RepeatAnimation);
		}

		public void ItemStates_Fly()
		{
			_itemStates.StateMachine.SendEvent(States.Fly);
		}

		public void ItemStates_BadMatch()
		{
			_itemStates.StateMachine.SendEvent(States.BadMatch);
		}

		public void ItemStates_GoodMatch()
		{
			_itemStates.StateMachine.SendEvent(States.GoodMatch);
		}

		public void ItemStates_Merged()
		{
			_itemStates.StateMachine.SendEvent(States.Merged);
		}

		public void ItemStates_Shrink()
		{
			_itemStates.StateMachine.SendEvent(States.Shrink);
		}

		public void ItemStates_Faded()
		{
			_itemStates.StateMachine.SendEvent(States.Faded);
		}

		public void ItemStates_FadeOut()
		{
			_itemStates.StateMachine.SendEvent(States.FadeOut);
		}

		public void ItemStates_FlyBack()
		{
			_itemStates.StateMachine.SendEvent(States.FlyBack);
		}

		public void ItemStates_Drag()
		{
			_itemStates.StateMachine.SendEvent(States.Drag);
		}

		public void ItemStates_DragMatch()
		{
			_itemStates.StateMachine.SendEvent(States.DragMatch);
		}

		public void ItemStates_Adding()
		{
			_itemStates.StateMachine.SendEvent(States.Adding);
		}

		public void ItemStates_Hint1()
		{
			_itemStates.StateMachine.SendEvent(States.Hint1);
		}

		public void ItemStates_Hint2()
		{
			_itemStates.StateMachine.SendEvent(States.Hint2);
		}

		/// <summary>
		/// Each lookup searches inside the node found on the line before it, so this order follows
		/// the scene nesting of item, itemStates and transition.
		/// </summary>
		protected override void InitializeComponents()
		{
			_item = _sceneObject.FindById<ControlNode>("item");
			_itemStates = _item.FindById<ControlNode>("itemStates");
			_transition = _itemStates.FindById<ContainerNode>("transition");
			_itemHolder = _transition.FindById<ColorCorrectionNode>("itemHolder");
			_tail = _transition.FindById<ContainerNode>("tail");
			_evolutionText = _transition.FindById<BitmapTextNode>("evolutionText");
			base.InitializeComponents();
		}
	}
}
