/*
 * Controls a chapter hero character in a room. The character has a root that is shown or hidden,
 * an animated character node, and a click button. InitializeComponents resolves the three nodes,
 * then OnInitialize caches the enter actions of the character's states. It also forwards button
 * clicks to OnHeroClicked. The remaining methods send string events to one node's state machine,
 * or check whether the character is in the "dance" state.
 */
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Components.StateMachine;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System;

namespace ZALVETIA.Common.UI.UserInterface.Palace
{
	[NotUniquePerMoment(17)]
	[DynamicSceneResource("Palace/{ChapterCharacterAnimation1}/hero.object", AsyncStates.Sync)]
	public class PalaceRoomHeroUiControl : UiControl
	{
		#region States
		public static class States
		{
			public const string Hide = "hide";
			public const string Show = "show";
			public const string Default = "default";
			public const string Appear = "appear";
			public const string Dance = "dance";
			public const string Action = "action";
			public const string Idle = "idle";
			public const string Up = "up";
		}
		#endregion

		#region Properties
		/// <summary>
		/// Enter actions of the character's states, captured in OnInitialize; null until then.
		/// </summary>
		public AbstractIntervalAction Appear { get; private set; }
		public AbstractIntervalAction Idle { get; private set; }
		public AbstractIntervalAction Action { get; private set; }
		public AbstractIntervalAction Dance { get; private set; }
		#endregion

		#region Events
		/// <summary>
		/// Raised on each click of the character button, through the handler attached in
		/// OnInitialize.
		/// </summary>
		public event Action OnHeroClicked;
		#endregion

		#region Protected Members
		protected ControlNode _characterRoot;
		protected ControlNode _character;
		protected ButtonNode _characterBtn;
		#endregion

		public PalaceRoomHeroUiControl(AbstractNode rootNode) : base(rootNode)
		{
		}

		/// <summary>
		/// Runs base initialisation first, then reads states from _character, so the components
		/// must already be resolved by this point.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();

			// These three results are used directly, so the character's state machine must define
			// "appear", "idle" and "action".
			Appear = _character.StateMachine.FindStateById("appear").EnterAction;
			Idle = _character.StateMachine.FindStateById("idle").EnterAction;
			Action = _character.StateMachine.FindStateById("action").EnterAction;
			// A scene without a "dance" state gets null from FindStateById, and Dance then falls
			// back to the idle action.
			Dance = _character.StateMachine.FindStateById("dance")?.EnterAction ?? Idle;

			// The event is read at click time, so handlers added later still fire, and a click
			// with no subscribers does nothing.
			_characterBtn.Clicked += () => OnHeroClicked?.Invoke();
		}

		/// <summary>
		/// Asks the character node whether its current state is "dance"; the cached Dance action
		/// plays no part in this.
		/// </summary>
		public bool IsHerroDancing()
		{
			return _character.IsInState("dance");
		}

		#region Public Members
		public void CharacterRoot_Hide()
		{
			_characterRoot.StateMachine.SendEvent("hide");
		}

		public void CharacterRoot_Show()
		{
			_characterRoot.StateMachine.SendEvent("show");
		}

		public void Character_Default()
		{
			_character.StateMachine.SendEvent("default");
		}

		public void Character_Appear()
		{
			_character.StateMachine.SendEvent("appear");
		}

		public void Character_Dance()
		{
			_character.StateMachine.SendEvent("dance");
		}

		public void Character_Action()
		{
			_character.StateMachine.SendEvent("action");
		}

		public void Character_Idle()
		{
			_character.StateMachine.SendEvent("idle");
		}

		public void CharacterBtn_Up()
		{
			_characterBtn.StateMachine.SendEvent("up");
		}
		#endregion

		/// <summary>
		/// The character and the button are both searched inside characterRoot, which is found
		/// first.
		/// </summary>
		protected override void InitializeComponents()
		{
			_characterRoot = _sceneObject.FindById<ControlNode>("characterRoot");

			_character = _characterRoot.FindById<ControlNode>("character");
			_characterBtn = _characterRoot.FindById<ButtonNode>("characterBtn");

			base.InitializeComponents();
		}
	}
}
