/*
 * Shows a popup with a bonus coin amount and hands a coin animation to a CoinsAnimator, closing
 * the popup when that animation calls back. InitializeComponents looks up the root, animation and
 * text nodes, and OnInitialize then hides the root. The caller sets the amount with SetBonus. On
 * each open the root is shown and the stored amount goes to AnimateAsync. The public Show, Hide
 * and AnimObject_* methods each send one named event to a node's state machine.
 */
using Monosyne;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UserInterface.Popups.FacebookReward
{
	[SceneResource("FBbonus/Popup/scenefreeCoinsAnim.object", AsyncStates.SynchronousLoad)]
	public class FacebookRewardPopup : PopupV3<Unit>
	{
		public FacebookRewardPopup(ContainerNode root, CoinsAnimator coinsAnimator, Slots.Common.GameSession gameSession) : base(root)
		{
			// Registered once in the constructor, so it runs on every open of this instance.
			OnOpened += () =>
			{
				RootObject_Show();
				// The amount is read when the popup opens, not when SetBonus is called, so
				// SetBonus must come first or 0 is animated; the callback closes the popup with no
				// result.
				coinsAnimator.AnimateAsync(_animObject, _bonus, gameSession, () => Close(Unit.Nothing));
			};
		}
		
		#region Отображаемые свойства
		
		public void SetBonus(long bonusAmount)
		{
			_bonus = bonusAmount;
			// Stores the value for the next animation and updates the visible text right away.
			_bonusText.TextRenderer.Text = bonusAmount.ToCommaSeparatedString();
		}

		#endregion

		#region Управление состоянием

		protected override void OnInitialize()
		{
			base.OnInitialize();

			// The root starts hidden and becomes visible only through the Show event sent on open.
			RootObject_Hide();
		}

		public void RootObject_Show()
		{
		    _rootObject.StateMachine.SendEvent(States.Show);
		}

		public void RootObject_Hide()
		{
		    _rootObject.StateMachine.SendEvent(States.Hide);
		}

		public void AnimObject_Coins0()
		{
		    _animObject.StateMachine.SendEvent(States.Coins0);
		}

		public void AnimObject_Coins1()
		{
		    _animObject.StateMachine.SendEvent(States.Coins1);
		}

		public void AnimObject_Coins2()
		{
		    _animObject.StateMachine.SendEvent(States.Coins2);
		}

		public void AnimObject_Coins3()
		{
		    _animObject.StateMachine.SendEvent(States.Coins3);
		}

		public void AnimObject_Coins4()
		{
		    _animObject.StateMachine.SendEvent(States.Coins4);
		}

		public void AnimObject_Coins5()
		{
		    _animObject.StateMachine.SendEvent(States.Coins5);
		}

		public void AnimObject_Coins6()
		{
		    _animObject.StateMachine.SendEvent(States.Coins6);
		}

		public void AnimObject_Coins7()
		{
		    _animObject.StateMachine.SendEvent(States.Coins7);
		}

		public void AnimObject_Coins8()
		{
		    _animObject.StateMachine.SendEvent(States.Coins8);
		}

		public void AnimObject_Coins9()
		{
		    _animObject.StateMachine.SendEvent(States.Coins9);
		}

		public void AnimObject_Coins10()
		{
		    _animObject.StateMachine.SendEvent(States.Coins10);
		}

		public void AnimObject_Coins11()
		{
		    _animObject.StateMachine.SendEvent(States.Coins11);
		}

		public void AnimObject_Skip()
		{
		    _animObject.StateMachine.SendEvent(States.Skip);
		}

		/// <summary>
		/// Event names are sent as-is to the state machines.
		/// </summary>
		public static class States
		{
			public const string Show   = "show";
			public const string Hide   = "hide";
			public const string Coins0 = "coins0";
			public const string Coins1 = "coins1";
			public const string Coins2 = "coins2";
			public const string Coins3 = "coins3";
			public const string Coins4 = "coins4";
			public const string Coins5 = "coins5";
			public const string Coins6 = "coins6";
			public const string Coins7 = "coins7";
			public const string Coins8 = "coins8";
			public const string Coins9 = "coins9";
			public const string Coins10 = "coins10";
			public const string Coins11 = "coins11";
			public const string Skip   = "skip";
		}

		#endregion

		#region SceneObject

		protected override void InitializeComponents()
		{
			_rootObject     	= _sceneObject.FindById<ControlNode>("rootObject");
			// Each lookup searches inside the node found before it, so the animation node must sit
			// under rootObject and BonusText under animObject.
			_animObject			= _rootObject.FindById<ControlNode>("animObject");
			_bonusText			= _animObject.FindById<BitmapTextNode>("BonusText");

			base.InitializeComponents();
		}

		protected ControlNode _rootObject;
		protected ControlNode _animObject;
		protected BitmapTextNode _bonusText;

		#endregion
	
		/// <summary>
		/// Stays 0 until SetBonus is called.
		/// </summary>
		private long _bonus;
    }
}
