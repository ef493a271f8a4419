/*
 * Selects which reward a promotion wheel segment shows. InitializeComponents finds the benefits
 * control from the scene root, then the holder and promocode containers under it, then the promo
 * text under the promocode container, so the lookups must stay in that parent-first order. Each
 * public Benefits_ method sends one event name from States to the benefits state machine.
 * StateNode exposes the same control so callers can send events to it directly.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.PromotionWheel
{
	[NotUniquePerMoment( 11 )]
	[DynamicSceneResourceAttribute ("PromotionWheel/Rewards/scene{Large}.object")]	
	public class PromotionWheelStaticRewardUiControl : UiControl
			{
				/// <summary>
				/// This node receives the events from all 27 Benefits_ methods and is the node
				/// returned by StateNode.
				/// </summary>
				protected ControlNode _benefits ;
				/// <summary>
				/// The holder, promocode container and promo text are protected and not exposed, so
				/// only subclasses can reach them. No method here writes to the promo text.
				/// </summary>
				protected ContainerNode _holder ;
				protected ContainerNode _promocode ;
				protected BitmapTextNode _txt_promo ;
				public ControlNode StateNode { get { return _benefits; } }
				public PromotionWheelStaticRewardUiControl (AbstractNode rootNode) : base (rootNode) {}
				/// <summary>
				/// Each Benefits_ method only sends its event and changes no text or visibility
				/// itself, so anything a reward shows beyond that state switch comes from the scene
				/// states or from other code.
				/// </summary>
				public void Benefits_Default ()
				{
					_benefits.StateMachine.SendEvent (States.Default);
				}
				public void Benefits_CashbackXl ()
				{
					_benefits.StateMachine.SendEvent (States.CashbackXl);
				}
				public void Benefits_Chests ()
				{
					_benefits.StateMachine.SendEvent (States.Chests);
				}
				public void Benefits_CashbackLeprechaun ()
				{
					_benefits.StateMachine.SendEvent (States.CashbackLeprechaun);
				}
				public void Benefits_CashbackMaxWin ()
				{
					_benefits.StateMachine.SendEvent (States.CashbackMaxWin);
				}
				public void Benefits_BoostMode ()
				{
					_benefits.StateMachine.SendEvent (States.BoostMode);
				}
				public void Benefits_CashbackLoseSpins ()
				{
					_benefits.StateMachine.SendEvent (States.CashbackLoseSpins);
				}
				public void Benefits_ExpressLobbyBonus ()
				{
					_benefits.StateMachine.SendEvent (States.ExpressLobbyBonus);
				}
				public void Benefits_FriendsGifts ()
				{
					_benefits.StateMachine.SendEvent (States.FriendsGifts);
				}
				public void Benefits_TripleCoinsGift ()
				{
					_benefits.StateMachine.SendEvent (States.TripleCoinsGift);
				}
				public void Benefits_Treats ()
				{
					_benefits.StateMachine.SendEvent (States.Treats);
				}
				public void Benefits_Crowns ()
				{
					_benefits.StateMachine.SendEvent (States.Crowns);
				}
				public void Benefits_Jackpot ()
				{
					_benefits.StateMachine.SendEvent (States.Jackpot);
				}
				public void Benefits_LobbyBonus ()
				{
					_benefits.StateMachine.SendEvent (States.LobbyBonus);
				}
				public void Benefits_DoubleXp ()
				{
					_benefits.StateMachine.SendEvent (States.DoubleXp);
				}
				public void Benefits_TripleXp ()
				{
					_benefits.StateMachine.SendEvent (States.TripleXp);
				}
				public void Benefits_QuadXp ()
				{
					_benefits.StateMachine.SendEvent (States.QuadXp);
				}
				/// <summary>
				/// Selecting the promocode state does not fill _txt_promo. The code text has to be
				/// set separately, and because the field is protected, that has to happen in a
				/// subclass.
				/// </summary>
				public void Benefits_Promocode ()
				{
					_benefits.StateMachine.SendEvent (States.Promocode);
				}
				public void Benefits_Coins ()
				{
					_benefits.StateMachine.SendEvent (States.Coins);
				}
				public void Benefits_ExtraPick ()
				{
					_benefits.StateMachine.SendEvent (States.ExtraPick);
				}
				public void Benefits_ExtraKey ()
				{
					_benefits.StateMachine.SendEvent (States.ExtraKey);
				}
				public void Benefits_SkipMissionCard ()
				{
					_benefits.StateMachine.SendEvent (States.SkipMissionCard);
				}
				public void Benefits_ExtraWater ()
				{
					_benefits.StateMachine.SendEvent (States.ExtraWater);
				}
				public void Benefits_ExtraBombs ()
				{
					_benefits.StateMachine.SendEvent (States.ExtraBombs);
				}
				public void Benefits_ExtraWheel ()
				{
					_benefits.StateMachine.SendEvent (States.ExtraWheel);
				}
				public void Benefits_ExtraMail ()
				{
					_benefits.StateMachine.SendEvent (States.ExtraMail);
				}
				public void Benefits_ExtraTreasure ()
				{
					_benefits.StateMachine.SendEvent (States.ExtraTreasure);
				}
				protected override void InitializeComponents ()
				{
					// Every other lookup in this method hangs off this node, directly or through
					// _promocode.
					_benefits = _sceneObject.FindById<ControlNode> ("benefits");
					_holder = (_benefits as AbstractNode).FindById<ContainerNode> ("holder");
					_promocode = (_benefits as AbstractNode).FindById<ContainerNode> ("promocode");
					_txt_promo = (_promocode as AbstractNode).FindById<BitmapTextNode> ("txt_promo");
					base.InitializeComponents ();
				}
				/// <summary>
				/// Each value must match an event name defined in the reward scene exactly. Any
				/// difference in spelling or case means the event no longer matches.
				/// </summary>
				public static class States
				{
					public const string Default = "default";
					public const string CashbackXl = "cashback_xl";
					public const string Chests = "chests";
					public const string CashbackLeprechaun = "cashback_leprechaun";
					public const string CashbackMaxWin = "cashback_max_win";
					public const string BoostMode = "boost_mode";
					public const string CashbackLoseSpins = "cashback_lose_spins";
					public const string ExpressLobbyBonus = "express_lobby_bonus";
					public const string FriendsGifts = "friends_gifts";
					public const string TripleCoinsGift = "triple_coins_gift";
					public const string Treats = "treats";
					public const string Crowns = "crowns";
					public const string Jackpot = "jackpot";
					public const string LobbyBonus = "lobby_bonus";
					public const string DoubleXp = "double_xp";
					public const string TripleXp = "triple_xp";
					public const string QuadXp = "quad_xp";
					public const string Promocode = "promocode";
					public const string Coins = "coins";
					/// <summary>
					/// From here on the values use camelCase instead of snake_case. A new entry has
					/// to copy whatever spelling the scene uses rather than follow either pattern.
					/// </summary>
					public const string ExtraPick = "extraPick";
					public const string ExtraKey = "extraKey";
					public const string SkipMissionCard = "skipMissionCard";
					public const string ExtraWater = "extraWater";
					public const string ExtraBombs = "extraBombs";
					public const string ExtraWheel = "extraWheel";
					public const string ExtraMail = "extraMail";
					public const string ExtraTreasure = "extraTreasure";
				}		
	}
}
