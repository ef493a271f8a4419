/*
 * Asks the user for email consent and reports the choice. The constructor reads the privacy policy
 * and payment term URLs from the dynamic config once. After component initialization finds the
 * four buttons, OnInitialize wires the terms and privacy buttons to open those URLs in the
 * injected browser. It wires the accept and close buttons to raise ConsentClicked with true or
 * false and then close the popup.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Popups;
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Config;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.EmailConsent
{
    [SceneResource("Popups/EmailConsentPopup/emailConsentPopup.object")]
    public class EmailConsentPopupUIControl : PopupV3Layout<bool>
    {
        private readonly IBrowser _browser;
        private readonly string _paymentTermUrl;
        private readonly string _privacyPolicyUrl;

        #region Constructor

        public EmailConsentPopupUIControl(
            [NotNull] ContainerNode node,
            [NotNull] IDynamicConfig config,
            [NotNull] IBrowser browser) : base(node)
        {
            // Both URLs are read once at construction, so later config changes do not reach this
            // popup.
            _paymentTermUrl = config.GetValueSafe<string>("other:payment_term_url");
            _privacyPolicyUrl = config.GetValueSafe<string>("about:privacy_policy_url");
            _browser = browser;
        }
        #endregion
        #region Nodes

        protected ButtonNode _closeBtn;
        protected ButtonNode _acceptBtn;
        /// <summary>
        /// The terms button opens the payment term URL read in the constructor.
        /// </summary>
        protected ButtonNode _termsBtn;
        protected ButtonNode _privacyBtn;

        #endregion

        /// <summary>
        /// Raised with true by the accept button and with false by the close button. It is the only
        /// place the choice is reported, because both buttons close the popup with the same result,
        /// true.
        /// </summary>
        public event Action<bool> ConsentClicked;

        #region State Names

        public static class States
        {
            public const string Up = "up";
        }

        #endregion
        #region Logic
        private void PrivacyPolicyOnClicked()
        {
            _browser.BrowseUri(_privacyPolicyUrl);
        }

        private void TermsOfServiceOnClicked()
        {
            _browser.BrowseUri(_paymentTermUrl);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            _privacyBtn.Clicked += PrivacyPolicyOnClicked;
            _termsBtn.Clicked += TermsOfServiceOnClicked;
            // ConsentClicked runs before Close, and the null-conditional call lets the popup close
            // even when there are no subscribers.
            _acceptBtn.Clicked += () =>
            {
                ConsentClicked?.Invoke(true);
                Close(true); 
            };
            _closeBtn.Clicked += () =>
            {
                ConsentClicked?.Invoke(false);
                Close(true);
            };
        }
        #endregion

        #region Public methods

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }

        public void AcceptBtn_Up()
        {
            _acceptBtn.StateMachine.SendEvent("up");
        }

        public void TermsBtn_Up()
        {
            _termsBtn.StateMachine.SendEvent("up");
        }

        public void PrivacyBtn_Up()
        {
            _privacyBtn.StateMachine.SendEvent("up");
        }

        #endregion
        #region Initialize

        protected override void InitializeComponents()
        {
            _closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
            _acceptBtn = _sceneObject.FindById<ButtonNode>("acceptBtn");
            _termsBtn = _sceneObject.FindById<ButtonNode>("termsBtn");
            _privacyBtn = _sceneObject.FindById<ButtonNode>("privacyBtn");
            base.InitializeComponents();
        }
        #endregion
    }
}
