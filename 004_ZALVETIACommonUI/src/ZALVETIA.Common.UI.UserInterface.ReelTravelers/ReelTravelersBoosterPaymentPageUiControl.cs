/*
 * Wraps the booster purchase page scene. It resolves the page's nodes by id and lets callers fill
 * in the price, background, benefit icons, coin prizes and boost duration. A buy-button tap is
 * only forwarded through BuyBtnClicked, which leaves the purchase and any closing to subscribers,
 * while the close button closes the popup directly. The Show/Hide and Up/Dis methods send the
 * event names in States to the page and button state machines.
 */
using ZALVETIA.Common.UI.Model.Payment;
using ZALVETIA.Common.UserInterface.BenefitIcons;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using System;

namespace ZALVETIA.Common.UI.UserInterface.ReelTravelers
{
    [SceneResource("ReelTravelers/PaymentPage/sceneMain.object")]
    public class ReelTravelersBoosterPaymentPageUiControl : PopupV3Layout<PurchasePopupResult>
    {
        /// <summary>
        /// Raised on every buy-button tap. The handler uses a null-conditional invoke, so with no
        /// subscriber the tap does nothing and the popup stays open.
        /// </summary>
        public event Action BuyBtnClicked;

        protected ControlNode _pageControl;
        protected ContainerNode _mainImage;
        protected ButtonNode _closeBtn;
        protected ButtonNode _buyBtn;
        protected ContainerNode _boostTime;
        protected LinearLayoutGroupNode _prizeLine;
        protected ContainerNode _benefitsIconsHolder;
        protected ContainerNode _backImageHolder;
        protected BitmapTextNode _buttonText;
        protected BitmapTextNode _boostTimeText;

        public ReelTravelersBoosterPaymentPageUiControl(ContainerNode node) : base(node) { }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Both subscriptions dereference the button fields, so _buyBtn and _closeBtn must
            // already be resolved when this runs.
            _buyBtn.Clicked += () => BuyBtnClicked?.Invoke();
            _closeBtn.Clicked += Close;
        }

        public void SetCost(double cost)
        {
            // Replaces the buy button's label with the cost formatted by the
            // ToCommaSeparatedStringWithFractional extension.
            _buttonText.TextRenderer.Text = cost.ToCommaSeparatedStringWithFractional();
        }

        public void SetBg(WebImageNode background)
        {
            _backImageHolder.AddChild(background);
        }
        
        public void AddBenefitIcons(BenefitIconsUiControl benefitIcons)
        {
            _benefitsIconsHolder.AddChild(benefitIcons);
        }
        
        public void AddCoinsPrize(LayoutElementUiControlBase node)
        {
            _prizeLine.AddLayoutElementAsChild(node);
        }
        
        /// <summary>
        /// Picks the unit from TotalHours and rounds the shown value to two decimal places.
        /// </summary>
        public void SetDuration(TimeSpan duration)
        {
            // Only exactly one hour uses the singular unit: 60 minutes gives "1 Hr".
            if (duration.TotalHours == 1)
            {
                _boostTimeText.TextRenderer.Text = $"{Math.Round(duration.TotalHours, 2)} Hr";
                return;
            }

            // Any other span under two hours is shown in minutes, including zero and negative
            // spans. For example, 90 minutes gives "90 Mins" and 45 seconds gives "0.75 Mins".
            if (duration.TotalHours < 2)
            {
                _boostTimeText.TextRenderer.Text = $"{Math.Round(duration.TotalMinutes, 2)} Mins";
                return;
            }
            
            // Two hours or more is shown in hours: 150 minutes gives "2.5 Hrs".
            _boostTimeText.TextRenderer.Text = $"{Math.Round(duration.TotalHours, 2)} Hrs";
        }
        
        public void PageControl_Show() => _pageControl.StateMachine.SendEvent(States.Show);
        public void PageControl_Hide() => _pageControl.StateMachine.SendEvent(States.Hide);

        public void CloseBtn_Up() => _closeBtn.StateMachine.SendEvent(States.Up);
        public void CloseBtn_Dis() => _closeBtn.StateMachine.SendEvent(States.Dis);

        public void BuyBtn_Up() => _buyBtn.StateMachine.SendEvent(States.Up);
        public void BuyBtn_Dis() => _buyBtn.StateMachine.SendEvent(States.Dis);

        protected override void InitializeComponents()
        {
            // The page control is found first because every later lookup searches beneath it or
            // beneath a node found under it. _backImageHolder, _buttonText and _boostTimeText rely
            // on _mainImage, _buyBtn and _boostTime already being set, so these lines cannot be
            // reordered freely.
            _pageControl = _sceneObject.FindById<ControlNode>("pageControl");
            _mainImage = _pageControl.FindById<ContainerNode>("mainImage");
            _closeBtn = _pageControl.FindById<ButtonNode>("closeBtn");
            _buyBtn = _pageControl.FindById<ButtonNode>("buyBtn");
            _boostTime = _pageControl.FindById<ContainerNode>("boostTime");
            _prizeLine = _pageControl.FindById<LinearLayoutGroupNode>("prizeLine");
            _benefitsIconsHolder = _pageControl.FindById<ContainerNode>("benefitsIconsHolder");
            _backImageHolder = _mainImage.FindById<ContainerNode>("backImageHolder");
            _buttonText = _buyBtn.FindById<BitmapTextNode>("buttonText");
            _boostTimeText = _boostTime.FindById<BitmapTextNode>("boostTimeText");

            base.InitializeComponents();
        }

        /// <summary>
        /// Show and Hide go to the page control's state machine, and Up and Dis go to the two
        /// buttons.
        /// </summary>
        public static class States
        {
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
            public const string Dis = "dis";
        }
    }
}
