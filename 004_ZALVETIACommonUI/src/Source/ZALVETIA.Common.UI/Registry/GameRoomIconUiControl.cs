/*
 * Wraps one game icon in the lobby. InitializeComponents resolves a tree of nodes under the icons
 * root, and the properties hand out text nodes and holder containers for callers to fill. The Set
 * methods switch several state machines at once by sending named events, and Clicked forwards to
 * the main icon button. The States constants repeat the event names, but the methods send string
 * literals, so editing a constant does not change what is sent.
 */
using System;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

//Monosyne Generator 2.0
namespace ZALVETIA.Common.UI.UserInterface.GameRoom
{
	[SceneResourceAttribute( "GameRoom/lobbyUI/icon.object", AsyncStates.None )]
	[NotUniquePerMoment(5)]
	public class GameRoomIconUiControl : UiControl
	{
		#region Private Fields

		protected ControlNode _icons;
		protected BitmapTextNode _gameText;
		protected ButtonNode _iconButton;
		protected ControlNode _winUpArea;
		protected ControlNode _token;
		protected ButtonNode _iconButtonDefault;
		protected ControlNode _ribbonLockHolder;
		protected ControlNode _ribbonMaintenanceHolder;
		protected ControlNode _ribbonEliteHolder;
		protected ControlNode _ribbonNewHolder;
		protected ControlNode _iconBack;
		protected ControlNode _iconHolderStates;
		protected BitmapTextNode _winUpAmount;
		protected BitmapTextNode _tokenAmount;
		protected ContainerNode _iconHolderDefault;
		protected ContainerNode _iconHolder1;
		#endregion

		#region Constructors
		public GameRoomIconUiControl( AbstractNode node ) : base( node )
		{

		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Forwards to _iconButton only; clicks on _iconButtonDefault are not reported through this
		/// event.
		/// </summary>
		public event Action Clicked
		{
			add => _iconButton.Clicked += value;
			remove => _iconButton.Clicked -= value;
		}
		/// <summary>
		/// Each ribbon getter returns a ControlNode field as a ContainerNode, which compiles only
		/// because ControlNode is assignable to ContainerNode.
		/// </summary>
		public ContainerNode RibbonMaintenanceHolder
		{
			get
			{
				return _ribbonMaintenanceHolder;
			}
		}

		public ContainerNode RibbonEliteHolder
		{
			get
			{
				return _ribbonEliteHolder;
			}
		}

		public ContainerNode RibbonNewHolder
		{
			get
			{
				return _ribbonNewHolder;
			}
		}

		public ContainerNode LockedHolder
		{
			get
			{
				return _ribbonLockHolder;
			}
		}

		public BitmapTextNode WinUpAmount
		{
			get
			{
				return _winUpAmount;
			}
		}
		/// <summary>
		/// Exposes _iconHolder1, which is nested under _iconHolderStates inside _iconButton;
		/// IconHolderDefault is instead nested under _iconButtonDefault.
		/// </summary>
		public ContainerNode IconHolder
		{
			get
			{
				return _iconHolder1;
			}
		}
		public ContainerNode IconHolderDefault
		{
			get
			{
				return _iconHolderDefault;
			}
		}
		public BitmapTextNode GameText
		{
			get
			{
				return _gameText;
			}
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Formats the amount with the ToShortNotationWithComma extension and writes the result to
		/// the tokenAmount text; the raw number is not stored.
		/// </summary>
		public void SetTokenAmount( long amount )
		{
			_tokenAmount.TextRenderer.Text = amount.ToShortNotationWithComma();
		}

		/// <summary>
		/// Only the icons node changes; unlike the two default setters, this does not reset
		/// _iconButtonDefault to up.
		/// </summary>
		public void SetDimmedState()
		{
			Icons_IconsDimmed();
		}

		/// <summary>
		/// Sends default to icons and then up to _iconButtonDefault; SetDefaultDimmedState does the
		/// same with defaultDimmed.
		/// </summary>
		public void SetDefaultState()
		{
			Icons_Default();
			IconButtonDefault_Up();
		}

		public void SetDefaultDimmedState()
		{
			Icons_DefaultDimmed();
			IconButtonDefault_Up();
		}

		/// <summary>
		/// The three SetIconBack methods keep _iconBack and _token in step by sending each the same
		/// event name: anim here, and static and ftue in the two below.
		/// </summary>
		public void SetIconBackAnim()
		{
			IconBack_Anim();
			Token_Anim();
		}

		public void SetIconBackStatic()
		{
			IconBack_Static();
			Token_Static();
		}

		public void SetIconBackFtue()
		{
			IconBack_Ftue();
			Token_Ftue();
		}

		#region _icons
		public void Icons_Icons() => _icons.StateMachine.SendEvent("icons");

		public void Icons_Default() => _icons.StateMachine.SendEvent("default");

		public void Icons_IconsDimmed() => _icons.StateMachine.SendEvent("iconsDimmed");

		public void Icons_DefaultDimmed() => _icons.StateMachine.SendEvent("defaultDimmed");

		#endregion

		#region _iconButton
		public void IconButton_Up() => _iconButton.StateMachine.SendEvent("up");
		#endregion

		#region _iconBack
		public void IconBack_Static() => _iconBack.StateMachine.SendEvent("static");

		public void IconBack_Anim() => _iconBack.StateMachine.SendEvent("anim");

		public void IconBack_Ftue() => _iconBack.StateMachine.SendEvent("ftue");


		#endregion

		#region _iconHolderStates

		/// <summary>
		/// The static and anim events are also sent to _iconBack, _winUpArea and _token, each
		/// through its own state machine; these two touch only _iconHolderStates.
		/// </summary>
		public void IconHolderStates_Static() => _iconHolderStates.StateMachine.SendEvent("static");

		public void IconHolderStates_Anim() => _iconHolderStates.StateMachine.SendEvent("anim");

		#endregion

		#region _winUpArea
		public void WinUpArea_Static() => _winUpArea.StateMachine.SendEvent("static");

		public void WinUpArea_Anim() => _winUpArea.StateMachine.SendEvent("anim");

		#endregion

		#region _token
		public void Token_Ftue() => _token.StateMachine.SendEvent("ftue");

		public void Token_Static() => _token.StateMachine.SendEvent("static");

		public void Token_Anim() => _token.StateMachine.SendEvent("anim");


		#endregion

		#region _iconButtonDefault
		public void IconButtonDefault_Up() => _iconButtonDefault.StateMachine.SendEvent("up");

		/// <summary>
		/// Event names for every state machine in this control; static, anim and up are shared by
		/// several nodes.
		/// </summary>
		public static class States
		{

			public const string Icons = "icons";

			public const string Default = "default";

			public const string IconsDimmed = "iconsDimmed";

			public const string DefaultDimmed = "defaultDimmed";

			public const string Up = "up";

			public const string Static = "static";

			public const string Anim = "anim";

			public const string Ftue = "ftue";


		}
		#endregion

		#endregion

		#region UiControl
		/// <summary>
		/// Lookups are scoped: each child is searched under a parent field assigned before it, so
		/// reordering these lines would search from a field not yet set. base.InitializeComponents
		/// runs last, after every field is assigned.
		/// </summary>
		protected override void InitializeComponents()
		{
			// Controls
			_icons = _sceneObject.FindById<ControlNode>( "icons" );
			_gameText = _icons.FindById<BitmapTextNode>( "gameText" );
			_iconButton = _icons.FindById<ButtonNode>( "iconButton" );
			_winUpArea = _icons.FindById<ControlNode>( "winUpArea" );
			_token = _icons.FindById<ControlNode>( "token" );
			_iconButtonDefault = _icons.FindById<ButtonNode>( "iconButtonDefault" );
			_ribbonLockHolder = _icons.FindById<ControlNode>( "ribbonLockHolder" );
			_ribbonMaintenanceHolder = _icons.FindById<ControlNode>( "ribbonMaintenanceHolder" );
			_ribbonEliteHolder = _icons.FindById<ControlNode>( "ribbonEliteHolder" );
			_ribbonNewHolder = _icons.FindById<ControlNode>( "ribbonNewHolder" );
			_iconBack = _iconButton.FindById<ControlNode>( "iconBack" );
			_iconHolderStates = _iconButton.FindById<ControlNode>( "iconHolderStates" );
			_winUpAmount = _winUpArea.FindById<BitmapTextNode>( "winUpAmount" );
			_tokenAmount = _token.FindById<BitmapTextNode>( "tokenAmount" );
			_iconHolderDefault = _iconButtonDefault.FindById<ContainerNode>( "iconHolderDefault" );
			_iconHolder1 = _iconHolderStates.FindById<ContainerNode>( "iconHolder1" );

			base.InitializeComponents();
		}
		#endregion
	}
}
