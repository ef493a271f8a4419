/*
 * Runs a promotion wheel offer popup whose wheel is handed to the IPromotionWheelLayoutController
 * given in the constructor; the popup starts, notifies and disposes that controller.
 * InitializeAsync shows the picked option's price, hooks the close button and starts a countdown
 * to the offer's end time. The spin button raises AcceptOfferClicked with PickedOption. Benefits
 * other than wheel benefits are shown in a placeholder with an intro animation. After a successful
 * purchase, the close button, timer and benefit nodes are sent their empty or outro events and the
 * spin button is hidden before the layout controller handles the payment.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.BenefitIcons;
using ZALVETIA.Common.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UI.Model.BenefitIcons.IconStateModels;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Assets;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Model;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.PaymentsV2;
using Slots.Common.Scene.Resources;
using Slots.Common.Managers.PersonalOffer;
using Slots.Common.API.Model.Payments;
using Monosyne.Fsm;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Templates {
    [SceneResource("Popups/PersonalOffer/scenePromoWheelLt.object", AsyncStates.Ready)]
    public class PersonalOfferPromotionWheelPopup : PersonalOfferPopupBase {
        /// <summary>
        /// Owned by the popup, which disposes it in Dispose.
        /// </summary>
        private readonly IPromotionWheelLayoutController _layoutController;
        private PersonalOfferPromotionWheelAssets _assets;

        protected LinearLayoutGroupNode _wheelHolder;
        protected ControlNode _timerStates;
        protected ControlNode _closeButtonStates;
        protected ButtonNode _spinButtonPrice;
        protected ControlNode _benefitStates;
        protected ControlNode _oddsDisclosureHolder;
        protected BitmapTextNode _timerHours;
        protected BitmapTextNode _timerMinutes;
        protected BitmapTextNode _timerSeconds;
        protected ButtonNode _closeButton;
        protected ColorCorrectionNode _promoBtnHolder;
        protected ContainerNode _tooltipHolder;
        protected RenderStatesNode _benefits_placeholder;
        protected IReadOnlyCollection<BitmapTextNode> _timerStatesseconds;
        protected BitmapTextNode _textPrice;

        public override event Action<Option<object>> AcceptOfferClicked;

        public override ContainerNode OddsDisclosureHolder {
            get {
                return _oddsDisclosureHolder;
            }
        }

        public PersonalOfferPromotionWheelPopup(ContainerNode node, IPromotionWheelLayoutController layoutController) : base(node) {
            _layoutController = layoutController;
        }



        public override Task InitializeAsync(IPersonalOffer offer, PersonalOfferDisplayMode displayMode) {
            Offer = offer;
            // With no picked option the price reads 0. The invariant culture keeps the number
            // format the same whatever the device locale.
            _textPrice.TextRenderer.Text = (PickedOption?.Cost ?? 0).ToString(CultureInfo.InvariantCulture);

            // A click on the close button calls the base Close.
            _closeButton.Clicked += Close;

            // ShowTime is the callback that renders each remaining time value.
            InitSalesCountdown(Offer.EndTime, ShowTime);

            // The layout controller builds the wheel inside _wheelHolder, and its task is returned
            // as this method's result.
            return _layoutController.InitializeAsync(offer, _wheelHolder);
        }

        public void PostInitialize(PersonalOfferPromotionWheelAssets assets) {
            _assets = assets;
        }

        /// <summary>
        /// The base initialisation runs first, then the spin button is hooked and benefits are
        /// shown. The click handler reads PickedOption when the click happens, not when it is
        /// hooked.
        /// </summary>
        protected override void OnInitialize() {
            base.OnInitialize();

            _spinButtonPrice.Clicked += () => { AcceptOfferClicked?.Invoke(PickedOption); };
            UpdateBenefits();
        }

        /// <summary>
        /// The visual states are changed before the controller is told, so the close button, timer
        /// and spin button are already hidden when the controller's handling starts.
        /// </summary>
        public override Task HandleSuccessfulPurchaseAsync(PaymentInfo paymentInfo) {
            CloseButtonStates_Empty();
            _spinButtonPrice.Visible = false;
            TimerStates_Empty();
            BenefitStates_Outro();

            return _layoutController.HandleSuccessfulPurchaseAsync(paymentInfo);
        }

        protected override void SubscribeBenefits() {
            UpdateBenefits();

            // The tooltip opens from the benefits controller's click and shows the full benefit
            // list, wheel benefits included.
            BenefitsController.ShowTooltipClicked += ShowBenefitsTooltip;
        }

        protected override void UnsubscribeBenefits() {
            if (BenefitsController != null)
                BenefitsController.ShowTooltipClicked -= ShowBenefitsTooltip;
        }

        /// <summary>
        /// Does nothing until both the placeholder and the controller exist, so a call before
        /// InitializeComponents or without a controller has no effect.
        /// </summary>
        private void UpdateBenefits() {
            if (_benefits_placeholder == null || BenefitsController == null) {
                return;
            }

            // Wheel benefits are left out of the placeholder. An empty list is still passed to the
            // controller, but the intro is then skipped.
            var nonWheels = BuildBenefits().Where(t => !(t is WheelBenefitIconState)).ToList();

            BenefitsController.ShowBenefits(nonWheels, _benefits_placeholder);

            if (nonWheels.Any()) {
                ShowBenefits();
            }
        }

        private void ShowBenefits() {
            // Plays the intro only from the Empty state, so repeated updates don't replay it once
            // the state machine has moved on.
            if (!_benefitStates.IsInState(States.Empty)) return;

            BenefitStates_Intro();
        }

        private void ShowBenefitsTooltip() {
            TooltipController?.ShowTooltip(BuildBenefits(), _tooltipHolder);
        }

        /// <summary>
        /// Hours come from TotalHours, so they are not capped at 24. For example, 1 day 2 h 5 m 9 s
        /// shows 26, 05 and 09.
        /// </summary>
        private void ShowTime(TimeSpan time) {
            _timerHours.TextRenderer.Text = $"{Math.Floor(time.TotalHours):00}";
            _timerMinutes.TextRenderer.Text = $"{time:mm}";
            _timerSeconds.TextRenderer.Text = $"{time:ss}";
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                _layoutController.Dispose();
            }

            base.Dispose(disposing);
        }

        #region ps

        /// <summary>
        /// Event names sent to the timer, close button, spin button and benefit state machines.
        /// </summary>
        public static class States {
            public const string Timer = "timer";
            public const string Empty = "empty";
            public const string CloseButton = "closeButton";

            public const string Up = "up";

            public const string Intro = "intro";

            public const string Outro = "outro";
        }

        public void TimerStates_Timer() {
            _timerStates.StateMachine.SendEvent(States.Timer);
        }

        public void TimerStates_Empty() {
            _timerStates.StateMachine.SendEvent(States.Empty);
        }

        public void CloseButtonStates_CloseButton() {
            _closeButtonStates.StateMachine.SendEvent(States.CloseButton);
        }

        public void CloseButtonStates_Empty() {
            _closeButtonStates.StateMachine.SendEvent(States.Empty);
        }

        public void CloseButton_Up() {
            _closeButton.StateMachine.SendEvent(States.Up);
        }

        public void SpinButtonPrice_Up() {
            _spinButtonPrice.StateMachine.SendEvent(States.Up);
        }

        public void BenefitStates_Empty() {
            _benefitStates.StateMachine.SendEvent(States.Empty);
        }

        public void BenefitStates_Intro() {
            _benefitStates.StateMachine.SendEvent(States.Intro);
        }

        public void BenefitStates_Outro() {
            _benefitStates.StateMachine.SendEvent(States.Outro);
        }
        #endregion
        #region ps
        /// <summary>
        /// A lookup nested under a parent node needs that parent bound first, for example
        /// _promoBtnHolder before _textPrice. _timerStatesseconds collects every node with id
        /// seconds under the timer states node. The base initialisation runs after all fields are
        /// set.
        /// </summary>
        protected override void InitializeComponents() {
            this._wheelHolder = this._sceneObject.FindById<LinearLayoutGroupNode>((string)"wheelHolder");
            this._timerStates = this._sceneObject.FindById<ControlNode>((string)"timerStates");
            this._closeButtonStates = this._sceneObject.FindById<ControlNode>((string)"closeButtonStates");
            this._spinButtonPrice = this._sceneObject.FindById<ButtonNode>((string)"spinButtonPrice");
            this._benefitStates = this._sceneObject.FindById<ControlNode>((string)"benefitStates");
            this._oddsDisclosureHolder = this._sceneObject.FindById<ControlNode>((string)"OddsDisclosureHolder");
            this._timerHours = ((AbstractNode)this._timerStates).FindById<BitmapTextNode>((string)"timerHours");
            this._timerMinutes = ((AbstractNode)this._timerStates).FindById<BitmapTextNode>((string)"timerMinutes");
            this._timerSeconds = ((AbstractNode)this._timerStates).FindById<BitmapTextNode>((string)"timerSeconds");
            this._closeButton = ((AbstractNode)this._closeButtonStates).FindById<ButtonNode>((string)"closeButton");
            this._promoBtnHolder = ((AbstractNode)this._spinButtonPrice).FindById<ColorCorrectionNode>((string)"promoBtnHolder");
            this._tooltipHolder = ((AbstractNode)this._benefitStates).FindById<ContainerNode>((string)"tooltipHolder");
            this._benefits_placeholder = ((AbstractNode)this._benefitStates).FindById<RenderStatesNode>((string)"benefits_placeholder");
            this._timerStatesseconds = ((AbstractNode)this._timerStates).FindAllById<BitmapTextNode>((string)"seconds");
            this._textPrice = ((AbstractNode)this._promoBtnHolder).FindById<BitmapTextNode>((string)"textPrice");
            base.InitializeComponents();
        }
        #endregion
    }
}
