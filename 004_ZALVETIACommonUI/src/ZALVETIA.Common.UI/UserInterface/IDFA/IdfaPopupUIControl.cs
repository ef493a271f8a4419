/*
 * Popup with a title, a description and three buttons that ends with a bool result. Accept closes
 * it with true and the no button closes it with false. The policy button opens a URL from dynamic
 * config in the browser and leaves the popup open. Title and Text pass straight through to the
 * text renderers, and the no button can be hidden so that only accept and policy remain.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Fsm;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Config;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.IDFA
{
    [SceneResource("IDFA/IDFAPopup/scene.object")]
    public class IdfaPopupUIControl : PopupV3Layout<bool>
    {
        public static class States
        {
            public const string Up = "up";
        }

        /// <summary>
        /// Both are injected through the constructor and used only when the policy button is
        /// clicked.
        /// </summary>
        private readonly IDynamicConfig _config;
        private readonly IBrowser _browser;

        protected BitmapTextNode _titleText;
        protected MultilineBitmapTextNode _descriptionText;
        protected ButtonNode _noButton;
        protected ButtonNode _policyButton;
        protected ButtonNode _acceptButton;
        protected BitmapTextNode _acceptButtonText;

        public IdfaPopupUIControl(ContainerNode node, 
            IDynamicConfig config, 
            IBrowser browser) : 
            base(node)
        {
            _config = config;
            _browser = browser;
        }

        public string Title
        {
            // No value is stored here; reads and writes go to the renderer of the node found in
            // InitializeComponents, so that method must have run first.
            set => _titleText.TextRenderer.Text = value;
            get => _titleText.TextRenderer.Text;
        }

        public string Text
        {
            set => _descriptionText.TextRenderer.Text = value;
            get => _descriptionText.TextRenderer.Text;
        }

        public void WithoutIllPassButton()
        {
            _noButton.Visible = false;
        }

        public void SetOkButtonText(string text)
        {
            // Upper-cases with the invariant culture, so the result does not depend on the device
            // locale; for example "ok" becomes "OK". A null text throws here.
            _acceptButtonText.TextLineRenderer.Text = text.ToUpperInvariant();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _acceptButton.Clicked += () => Close(true);
            _noButton.Clicked += () => Close(false);
            _policyButton.Clicked += PrivacyPolicyOnClicked;
        }

        private void PrivacyPolicyOnClicked()
        {
            // The URL is fetched anew on every click rather than cached.
            var privacyPolicyUrl = _config.GetValue<string>("about:privacy_policy_url");
            _browser.BrowseUri(privacyPolicyUrl);
        }

        public void NoButton_Up()
        {
            _noButton.StateMachine.SendEvent(States.Up);
        }

        public void PolicyButton_Up()
        {
            _policyButton.StateMachine.SendEvent(States.Up);
        }

        public void AcceptButton_Up()
        {
            _acceptButton.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            _titleText = _sceneObject.FindById<BitmapTextNode>("TitleText");
            _descriptionText = _sceneObject.FindById<MultilineBitmapTextNode>("DescriptionText");
            _noButton = _sceneObject.FindById<ButtonNode>("NoButton");
            _policyButton = _sceneObject.FindById<ButtonNode>("PolicyButton");
            _acceptButton = _sceneObject.FindById<ButtonNode>("AcceptButton");
            _acceptButtonText = _acceptButton.FindById<BitmapTextNode>("AcceptButtonText");
            base.InitializeComponents();
        }
    }
}
