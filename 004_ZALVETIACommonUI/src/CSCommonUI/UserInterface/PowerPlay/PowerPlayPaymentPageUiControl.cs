/*
 * Binds the payment popup scene and exposes it through price and coin text setters, buy and close
 * click events, page and button state methods, and several holder nodes that outside code fills.
 * InitializeComponents finds the page-state control and the coins animation holder from the scene
 * root, most other nodes beneath the page-state control, and the price text beneath the buy
 * button. Each parent lookup therefore has to come before the lookups of its children. The text
 * setters write straight into the bitmap text renderers and keep no copy of the values.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Unit = Monosyne.Unit;

namespace ZALVETIA.Common.UI.UserInterface.PowerPlay
{
	[SceneResource ("PowerPlay/PaymentPage/scene.object")]
	public class PowerPlayPaymentPageUiControl : PopupV3Layout<Unit>
			{
				protected ControlNode _paymentPageStates ;
				protected ControlNode _coinsAnimationHolder;
				public ContainerNode BackgroundHolder => _backgroundHolder;
				/// <summary>
				/// The benefits holder handed out is the more-benefits tooltip node, a
				/// RenderStatesNode typed here as ContainerNode, and not a separate benefits
				/// container.
				/// </summary>
				public ContainerNode BenefitsHolder => _moreBenefitsTooltipHolder;
				public ButtonNode BenefitsBtn => _moreBenefitsBtn;
				public LinearLayoutGroupNode IconHolder => _iconHolder;
				public ContainerNode CoinsAnimationHolder => _coinsAnimationHolder;
				protected LinearLayoutGroupNode _iconHolder ;
				protected ButtonNode _closeBtn ;
				protected ContainerNode _backgroundHolder ;
				protected BitmapTextNode _coinsTxt ;
				protected BitmapTextNode _sumTxt ;
				protected ButtonNode _buyBtn ;
				protected ButtonNode _moreBenefitsBtn ;
				protected ContainerNode _batteryHolder ;
				protected RenderStatesNode _textHolder ;
				protected RenderStatesNode _moreBenefitsTooltipHolder ;
				protected BitmapTextNode _priceTxt ;
				/// <summary>
				/// Both events pass subscriptions to the buttons' own Clicked events instead of
				/// storing handlers, so they work only after InitializeComponents has assigned
				/// _buyBtn and _closeBtn.
				/// </summary>
				public event Action BuyBtnClicked
				{
					add { _buyBtn.Clicked += value; }
					remove { _buyBtn.Clicked -= value; }
				}
				public event Action CloseClicked
				{
					add { _closeBtn.Clicked += value; }
					remove { _closeBtn.Clicked -= value; }
				}
				public PowerPlayPaymentPageUiControl (ContainerNode node) : base (node) {}
				public void SetPrice (double price)
				{
					_priceTxt.TextRenderer.Text = price.ToCommaSeparatedStringWithFractional ();
				}
				/// <summary>
				/// Writes the formatted amount and also sets the label beside it to the fixed text
				/// COINS on every call.
				/// </summary>
				public void SetCoinsAmount (double sum)
				{
					_sumTxt.TextRenderer.Text = sum.ToCommaSeparatedStringWithFractional ();
					_coinsTxt.TextRenderer.Text = "COINS";
				}
				/// <summary>
				/// Intro and Outro go to the page-state control, which is the parent of nearly
				/// every other node in this popup.
				/// </summary>
				public void PaymentPageStates_Intro ()
				{
					_paymentPageStates.StateMachine.SendEvent (States.Intro);
				}
				public void PaymentPageStates_Outro ()
				{
					_paymentPageStates.StateMachine.SendEvent (States.Outro);
				}
				/// <summary>
				/// The three button methods send the same Up event, each to its own button's state
				/// machine.
				/// </summary>
				public void CloseBtn_Up ()
				{
					_closeBtn.StateMachine.SendEvent (States.Up);
				}
				public void BuyBtn_Up ()
				{
					_buyBtn.StateMachine.SendEvent (States.Up);
				}
				public void MoreBenefitsBtn_Up ()
				{
					_moreBenefitsBtn.StateMachine.SendEvent (States.Up);
				}
				protected override void InitializeComponents ()
				{
					_paymentPageStates = _sceneObject.FindById<ControlNode> ("paymentPageStates");
					_coinsAnimationHolder = _sceneObject.FindById<ControlNode> ("coinsAnimationHolder");
					_iconHolder = (_paymentPageStates as AbstractNode).FindById<LinearLayoutGroupNode> ("iconHolder");
					_closeBtn = (_paymentPageStates as AbstractNode).FindById<ButtonNode> ("closeBtn");
					_backgroundHolder = (_paymentPageStates as AbstractNode).FindById<ContainerNode> ("backgroundHolder");
					_coinsTxt = (_paymentPageStates as AbstractNode).FindById<BitmapTextNode> ("coinsTxt");
					_sumTxt = (_paymentPageStates as AbstractNode).FindById<BitmapTextNode> ("sumTxt");
					_buyBtn = (_paymentPageStates as AbstractNode).FindById<ButtonNode> ("buyBtn");
					_moreBenefitsBtn = (_paymentPageStates as AbstractNode).FindById<ButtonNode> ("moreBenefitsBtn");
					_batteryHolder = (_paymentPageStates as AbstractNode).FindById<ContainerNode> ("batteryHolder");
					_textHolder = (_paymentPageStates as AbstractNode).FindById<RenderStatesNode> ("textHolder");
					_moreBenefitsTooltipHolder = (_paymentPageStates as AbstractNode).FindById<RenderStatesNode> ("moreBenefitsTooltipHolder");
					// The price text sits inside the buy button, so this lookup depends on _buyBtn
					// being found on the line above.
					_priceTxt = (_buyBtn as AbstractNode).FindById<BitmapTextNode> ("priceTxt");
					base.InitializeComponents ();
				}
				public static class States
				{
					public const string Intro = "intro";
					public const string Outro = "outro";
					public const string Up = "up";
				}		
	}
}
