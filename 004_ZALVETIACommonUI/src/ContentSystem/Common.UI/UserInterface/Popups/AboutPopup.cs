/*
 * Shows an About popup whose buttons open legal and reward pages in a browser, open customer
 * support or open responsible gaming. The popup's nodes are resolved by id in
 * InitializeComponents. OnInitialize dereferences those fields, so it relies on the lookups having
 * run first. It then registers six link buttons with the sound manager and attaches their click
 * handlers, and Dispose unregisters the same six. Callers tune the popup through the chainable
 * With* methods. The state methods drive each node's state machine by sending named events.
 */
using System;
using ZALVETIA.Common.Model.CustomerSupport;
using ZALVETIA.Common.UI.Model.ResponsibleGaming;
using ZALVETIA.Common.UserInterface.Popups;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Config;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Popups
{
    /// <summary>
    /// The attribute binds this popup to its scene object file. The Unit type argument means the
    /// popup closes without a meaningful result value.
    /// </summary>
    [SceneResource("Popups/General/About.object", AsyncStates.Default)]
    public class AboutPopup : SpecialSupportPopup<Unit>
    {
        private readonly IBrowser _browser;
        private readonly ICustomerSupportManager _customerSupport;
        private readonly IResponsibleGamingManager _responsibleGaming;
        private readonly IDynamicConfig _config;
        private readonly ISoundManager _soundManager;

        /// <summary>
        /// These node fields are filled by InitializeComponents and are null until it runs.
        /// </summary>
        protected ControlNode _about;
        protected ButtonNode _closeBtn;
        protected ButtonNode _customerSupportBtn;
        protected ButtonNode _privacyPolicyBtn;
        protected ButtonNode _paymentTermsBtn;
        protected ButtonNode _termsOfServiceBtn;
        protected ButtonNode _responsibleGamingBtn;
        protected ButtonNode _tRSBtn;
        protected ControlNode _versionObj;
        protected BitmapTextNode _str0Text;
        protected ButtonNode _logButton;
        protected ButtonNode _linkButton;
        protected ControlNode _popup_bounds;
        protected BitmapTextNode _versionText;
        protected BitmapTextNode _str1Text;

        /// <summary>
        /// The log sender is handed to the base class. The other services are kept for the click
        /// handlers and for Dispose.
        /// </summary>
        public AboutPopup(ContainerNode node, IDynamicConfig config, IBrowser browser,
            ICustomerSupportManager customerSupport, IResponsibleGamingManager responsibleGaming, ISoundManager soundManager, ILogSenderWithPopup logSender) : base(node, logSender)
        {
            _config = config;
            _browser = browser;
            _customerSupport = customerSupport;
            _responsibleGaming = responsibleGaming;
            _soundManager = soundManager;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The close, log and link buttons are left out of the sound subscription. The six
            // buttons listed here must match the list in Dispose.
            _soundManager.Subscribe(_customerSupportBtn, _privacyPolicyBtn, _termsOfServiceBtn,
                _tRSBtn, _paymentTermsBtn, _responsibleGamingBtn);

            _tRSBtn.Clicked += TrsBtnOnClicked;
            _customerSupportBtn.Clicked += CustomerSupportBtnOnClicked;
            _privacyPolicyBtn.Clicked += PrivacyPolicyOnClicked;
            _termsOfServiceBtn.Clicked += ServiceOfServiceBtnOnClicked;
            _paymentTermsBtn.Clicked += PaymentTermsBtnOnClicked;
            _responsibleGamingBtn.Clicked += ResponsibleGamingBtnOnClicked;
        }

        private void PaymentTermsBtnOnClicked()
        {
            // The configured value wins. The fixed fallback address is opened only when the lookup
            // yields null. The other config-driven handlers use GetValue and have no fallback.
            _browser.BrowseUri(_config.GetValueSafe<string>("about:payment_terms") ?? "https://www.telrania.com/pps-tos");
        }

        protected override void SubscribeOnSendLogItemClick()
        {
            // The log button is wired here to the base class's send-log handler, not in
            // OnInitialize.
            _logButton.Clicked += OnSendLogItemClick;
        }

        private void TrsBtnOnClicked()
        {
            // This address is fixed and cannot be changed through config.
            _browser.BrowseUri("https://www.telraniarewards.com/rules");
        }

        /// <summary>
        /// Chainable setup that must run after initialization, because it writes to nodes found by
        /// InitializeComponents. For version "1.2.3" the label reads "Version 1.2.3".
        /// </summary>
        public AboutPopup WithOptions(string version)
        {
            _versionText.TextRenderer.Text = "Version " + version;
            _str1Text.TextRenderer.Text = _config.GetValue<string>("about:website_name");

            // The touch area is sized from the rendered site-name text, so the text must be set
            // first. For example, text measuring 200 by 30 gives a rectangle of (0, 0, 200, 30).
            _linkButton.TouchableArea = new Rectangle(0, 0, _str1Text.TextRenderer.Size.Width,
                _str1Text.TextRenderer.Size.Height);
            _linkButton.Clicked += SiteLinkOnTouch;
            return this;
        }

        /// <summary>
        /// Chooses which of the two About states to enter and returns the popup so calls can be
        /// chained.
        /// </summary>
        public AboutPopup WithTrs(bool enabled)
        {
            if (enabled)
            {
                About_TrsOn();
            }
            else
            {
                About_Default();
            }

            return this;
        }

        public AboutPopup WithResponsibleGaming(bool enabled)
        {
            // Only visibility changes here. The click handler attached in OnInitialize stays
            // attached.
            _responsibleGamingBtn.Visible = enabled;
            return this;
        }

        private void SiteLinkOnTouch()
        {
            // The URL is read at click time, so config changes made after the popup opens are
            // still picked up.
            var link = _config.GetValue<string>("about:website_url");
            _browser.BrowseUri(link);
        }
        
        private void ServiceOfServiceBtnOnClicked()
        {
            var link = _config.GetValue<string>("about:terms_url");
            _browser.BrowseUri(link);
        }

        private void PrivacyPolicyOnClicked()
        {
            var link = _config.GetValue<string>("about:privacy_policy_url");
            _browser.BrowseUri(link);
        }

        private void CustomerSupportBtnOnClicked()
        {
            // Customer support is opened with an empty string argument.
            _customerSupport.OpenCustomerSupport("");
        }

        private void ResponsibleGamingBtnOnClicked()
        {
            _responsibleGaming.OpenResponsibleGaming();
        }

        protected override void Dispose(bool disposing)
        {
            // Sound unsubscription runs only for explicit disposal. Base disposal always runs
            // afterwards.
            if (disposing)
            {
                _soundManager.Unsubscribe(_customerSupportBtn, _privacyPolicyBtn, _termsOfServiceBtn, 
                    _tRSBtn, _paymentTermsBtn, _responsibleGamingBtn);
            }

            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Names of the events accepted by the scene state machines. The methods below send the
        /// same strings as literals.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string TrsOn = "trs_on";
            public const string NoSoundHover = "noSoundHover";
            public const string YesSoundHover = "yesSoundHover";
            public const string Up = "up";
        }
        
        /// <summary>
        /// UsedImplicitly tells JetBrains code analysis not to flag this member as unused. In
        /// portrait the popup reports a vertical orientation.
        /// </summary>
        [UsedImplicitly]
        public override OrientationInPortrait OrientationInPortrait => OrientationInPortrait.Vertical;
        
        /// <summary>
        /// Switches the root About node between its default layout and its reward-rules layout.
        /// </summary>
        public void About_Default()
        {
            _about.StateMachine.SendEvent("default");
        }
        
        public void About_TrsOn()
        {
            _about.StateMachine.SendEvent("trs_on");
        }
        
        /// <summary>
        /// Each Button_State method sends that state's event to the button's own state machine.
        /// </summary>
        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.StateMachine.SendEvent("noSoundHover");
        }
        
        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.StateMachine.SendEvent("yesSoundHover");
        }
        
        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }
        
        public void CustomerSupportBtn_NoSoundHover()
        {
            _customerSupportBtn.StateMachine.SendEvent("noSoundHover");
        }
        
        public void CustomerSupportBtn_YesSoundHover()
        {
            _customerSupportBtn.StateMachine.SendEvent("yesSoundHover");
        }
        
        public void CustomerSupportBtn_Up()
        {
            _customerSupportBtn.StateMachine.SendEvent("up");
        }
        
        public void PrivacyPolicyBtn_NoSoundHover()
        {
            _privacyPolicyBtn.StateMachine.SendEvent("noSoundHover");
        }
        
        public void PrivacyPolicyBtn_YesSoundHover()
        {
            _privacyPolicyBtn.StateMachine.SendEvent("yesSoundHover");
        }
        
        public void PrivacyPolicyBtn_Up()
        {
            _privacyPolicyBtn.StateMachine.SendEvent("up");
        }
        
        public void PaymentTermsBtn_NoSoundHover()
        {
            _paymentTermsBtn.StateMachine.SendEvent("noSoundHover");
        }
        
        public void PaymentTermsBtn_YesSoundHover()
        {
            _paymentTermsBtn.StateMachine.SendEvent("yesSoundHover");
        }
        
        public void PaymentTermsBtn_Up()
        {
            _paymentTermsBtn.StateMachine.SendEvent("up");
        }
        
        public void TermsOfServiceBtn_NoSoundHover()
        {
            _termsOfServiceBtn.StateMachine.SendEvent("noSoundHover");
        }
        
        public void TermsOfServiceBtn_YesSoundHover()
        {
            _termsOfServiceBtn.StateMachine.SendEvent("yesSoundHover");
        }
        
        public void TermsOfServiceBtn_Up()
        {
            _termsOfServiceBtn.StateMachine.SendEvent("up");
        }
        
        public void ResponsibleGamingBtn_NoSoundHover()
        {
            _responsibleGamingBtn.StateMachine.SendEvent("noSoundHover");
        }
        
        public void ResponsibleGamingBtn_YesSoundHover()
        {
            _responsibleGamingBtn.StateMachine.SendEvent("yesSoundHover");
        }
        
        public void ResponsibleGamingBtn_Up()
        {
            _responsibleGamingBtn.StateMachine.SendEvent("up");
        }
        
        public void TRSBtn_NoSoundHover()
        {
            _tRSBtn.StateMachine.SendEvent("noSoundHover");
        }
        
        public void TRSBtn_YesSoundHover()
        {
            _tRSBtn.StateMachine.SendEvent("yesSoundHover");
        }
        
        public void TRSBtn_Up()
        {
            _tRSBtn.StateMachine.SendEvent("up");
        }
        
        public void LogButton_Up()
        {
            _logButton.StateMachine.SendEvent("up");
        }
        
        public void LinkButton_Up()
        {
            _linkButton.StateMachine.SendEvent("up");
        }


        protected override void InitializeComponents()
        {
            // Most nodes are searched under the About node. VersionText is found under VersionObj
            // and Str1Text under LinkButton, so those two lookups depend on their parents being
            // found first. The base call comes last, after every field is set.
            _about = _sceneObject.FindById<ControlNode>("About");
            _closeBtn = _about.FindById<ButtonNode>("CloseBtn");
            _customerSupportBtn = _about.FindById<ButtonNode>("CustomerSupportBtn");
            _privacyPolicyBtn = _about.FindById<ButtonNode>("PrivacyPolicyBtn");
            _paymentTermsBtn = _about.FindById<ButtonNode>("PaymentTermsBtn");
            _termsOfServiceBtn = _about.FindById<ButtonNode>("TermsOfServiceBtn");
            _responsibleGamingBtn = _about.FindById<ButtonNode>("ResponsibleGamingBtn");
            _tRSBtn = _about.FindById<ButtonNode>("TRSBtn");
            _versionObj = _about.FindById<ControlNode>("VersionObj");
            _str0Text = _about.FindById<BitmapTextNode>("Str0Text");
            _logButton = _about.FindById<ButtonNode>("logButton");
            _linkButton = _about.FindById<ButtonNode>("LinkButton");
            _popup_bounds = _about.FindById<ControlNode>("popup_bounds");
            _versionText = _versionObj.FindById<BitmapTextNode>("VersionText");
            _str1Text = _linkButton.FindById<BitmapTextNode>("Str1Text");
            
            base.InitializeComponents();
        }
        
    }
}
