/*
 * Provides a scene popup that exposes its main, timer and background holders for content to be
 * placed into. The popup itself only sets the disclaimer text and manages the close button and the
 * timer state events. PostInitialize must run before InitializeAsync, which reads the disclaimer
 * text from the stored assets and hides the close button in newsfeed mode. Both benefit
 * subscription overrides are empty.
 */
using System;
using System.Threading.Tasks;
using ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Assets;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2;
using ZALVETIA.Common.UserInterface.Popups.PersonalOffers2.Model;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.Payments;
using Slots.Common.Utils;
using Slots.Common.Scene.Resources;
using Slots.Common.Managers.PersonalOffer;
using Monosyne.Fsm;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PersonalOffers2.Templates {
    [SceneResource("Popups/PersonalOffer/scenePersonalOfferTemplate.object", AsyncStates.Ready)]
    public class PersonalOfferTemplatePopup : PersonalOfferPopupBase {
        /// <summary>
        /// Set by PostInitialize. InitializeAsync reads its DisclaimerText, so it throws if
        /// PostInitialize was never called.
        /// </summary>
        private PersonalOfferNewTemplateAssets _assets;

        public override event Action<Option<object>> AcceptOfferClicked;

        protected ControlNode _bgHolder;
        protected ControlNode _pOHolder;
        protected ButtonNode _closeBtn;
        protected ControlNode _timerStates;
        protected ControlNode _oddsDisclosureHolder;
        protected MultilineBitmapTextNode _disclosureTxt;
        protected ContainerNode _timerHolder;

        /// <summary>
        /// Exposes the POHolder node. TimerHolder is the timerHolder nested in the timer states
        /// node, and BackgroundHolder is bgHolder.
        /// </summary>
        public ContainerNode MainHolder {
            get {
                return _pOHolder;
            }
        }

        public ContainerNode TimerHolder {
            get {
                return _timerHolder;
            }
        }

        public ContainerNode BackgroundHolder {
            get {
                return _bgHolder;
            }
        }

        public override ContainerNode OddsDisclosureHolder {
            get {
                return _oddsDisclosureHolder;
            }
        }

        public PersonalOfferTemplatePopup(ContainerNode node) : base(node) {
        }

        public void PostInitialize(PersonalOfferNewTemplateAssets assets) {
            _assets = assets;
        }

        /// <summary>
        /// Completes synchronously. Newsfeed mode hides the close button, and other modes leave it
        /// as the scene set it.
        /// </summary>
        public override Task InitializeAsync(IPersonalOffer offer, PersonalOfferDisplayMode displayMode) {
            Offer = offer;
            if (displayMode == PersonalOfferDisplayMode.Newsfeed) {
                _closeBtn.Visible = false;
            }

            _disclosureTxt.TextRenderer.Text = _assets.DisclaimerText;
            return Task.CompletedTask;
        }

        /// <summary>
        /// These two methods toggle whether the close button accepts clicks. Unlike the newsfeed
        /// path, they do not change its visibility.
        /// </summary>
        public void EnableCloseButton() {
            _closeBtn.Disabled = false;
        }

        public void DisableCloseButton() {
            _closeBtn.Disabled = true;
        }

        /// <summary>
        /// Both benefit overrides are empty, so this popup registers no benefit listeners and
        /// removes none.
        /// </summary>
        protected override void SubscribeBenefits() {
        }

        protected override void UnsubscribeBenefits() {
        }

        #region states

        public void CloseBtn_Up() {
            _closeBtn.StateMachine.SendEvent(States.Up);
        }

        /// <summary>
        /// Sends the timerOn or timerOff event to the timer states node that contains TimerHolder.
        /// </summary>
        public void TimerStates_TimerOn() {
            _timerStates.StateMachine.SendEvent(States.TimerOn);
        }

        public void TimerStates_TimerOff() {
            _timerStates.StateMachine.SendEvent(States.TimerOff);
        }
        #endregion


        #region ps
        /// <summary>
        /// timerHolder is searched inside timerStates, so _timerStates must be bound first. The
        /// base initialisation runs after all fields are set.
        /// </summary>
        protected override void InitializeComponents() {
            this._bgHolder = this._sceneObject.FindById<ControlNode>((string)"bgHolder");
            this._pOHolder = this._sceneObject.FindById<ControlNode>((string)"POHolder");
            this._closeBtn = this._sceneObject.FindById<ButtonNode>((string)"CloseBtn");
            this._timerStates = this._sceneObject.FindById<ControlNode>((string)"timerStates");
            this._oddsDisclosureHolder = this._sceneObject.FindById<ControlNode>((string)"OddsDisclosureHolder");
            this._disclosureTxt = this._sceneObject.FindById<MultilineBitmapTextNode>((string)"disclosureTxt");
            this._timerHolder = ((AbstractNode)this._timerStates).FindById<ContainerNode>((string)"timerHolder");
            base.InitializeComponents();
        }

        public static class States {
            public const string Up = "up";
            public const string TimerOn = "timerOn";
            public const string TimerOff = "timerOff";
        }
        #endregion
    }
}
