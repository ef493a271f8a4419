/*
 * A popup that collects an email address over a background image loaded from a URL. Call
 * PostInitialize with the image URL before LoadAsync, because LoadAsync loads from that stored
 * URL. The field starts out showing a hint. The first release touch on it clears the text, moves
 * the popup upward and may open the soft keyboard. Typing, saving and closing are reported to
 * listeners through events. The named state methods only send fixed events to the scene's state
 * machines.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Events;
using Slots.Common.Images;
using Slots.Common.Scene.Resources;
using Slots.Common.StagesBase;
using Monosyne.Events;
using Monosyne.Input;

namespace ZALVETIA.Common.UserInterface.Popups.InApp
{
    /// <summary>
    /// The scene resource path names the layout file whose node ids InitializeComponents looks up.
    /// </summary>
    [SceneResource("Popups/EmailInApp/sceneEmailRecordPopup.object")]
    public class EmailRecordInAppPopup : PopupV3<bool>, IEmailRecordInAppPopup
    {
        public event Action EmailTextChanged;
        public event Action<string> SaveButtonClicked;
        public event Action CloseButtonClicked;

        private readonly LoadImageHelper _loadImageHelper;
        private CancellationToken _cancellationToken;
        private string _backgroundImageUrl;
        /// <summary>
        /// Stays true until the first release touch on the email area. Until then, whatever the
        /// field shows is treated as hint text and not as user input.
        /// </summary>
        private bool _isEmailHintShown = true;

        protected ControlNode _holderBg;
        protected WidgetNode _emailAddress;
        protected ButtonNode _gftButton;
        protected ButtonNode _closeBtn;
        protected ControlNode _errorMsg;
        protected BitmapTextEditNode _emailText;
        protected ControlNode _errorType;

        /// <summary>
        /// Exposes the token passed to the most recent LoadAsync call; before any call it is the
        /// default token.
        /// </summary>
        public CancellationToken CancellationToken => _cancellationToken;

        public float FadeOut => 0.35f;

        public bool StopGameSounds => false;

        /// <inheritdoc/>
        public new event Action<InAppResult<bool>> Closed;

        public EmailRecordInAppPopup(ContainerNode node, LoadImageHelper loadImageHelper) : base(node)
        {
            _loadImageHelper = loadImageHelper;
            // Tags the helper with this type's name, so image loads made through it can be told
            // apart.
            _loadImageHelper.Tag = nameof(EmailRecordInAppPopup);
        }

        public void PostInitialize(string backgroundImageUrl)
        {
            _backgroundImageUrl = backgroundImageUrl;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The same boolean is passed as both arguments of the InAppResult.
            OnClosed += result => { Closed?.Invoke(new InAppResult<bool>(result, result)); };

            _emailAddress.TouchEvent += OnEmailTouch;

            // The container and the text field both route touches to OnEmailTouch, so tapping
            // either one clears the hint.
            _emailText.SoftInputType = SoftInputType.WindowManagerSupportedComplexUI;

            _emailText.TouchEvent += OnEmailTouch;
            // Caps the entered address at 255 characters.
            _emailText.TextLineRenderer.MaxLength = 255;
            _emailText.TextLineRenderer.TextChanged += email => EmailTextChanged?.Invoke();

            // While the hint is still showing, Save sends an empty string, so listeners never
            // receive the hint text as an address.
            _gftButton.Clicked += () => { SaveButtonClicked?.Invoke(_isEmailHintShown ? string.Empty : _emailText.TextLineRenderer.Text); };
        }

        public async Task<bool> LoadAsync(CancellationToken cancellation = default)
        {
            _cancellationToken = cancellation;

            // Returns whatever boolean the helper reports for loading the stored URL into the
            // background holder; the cancellation token is passed through.
            return await _loadImageHelper.LoadImageAsync(_holderBg, _backgroundImageUrl

                , true
                , cancellation);
        }

        private void OnEmailTouch(WidgetNode sender, AbstractTouchEvent touchEvent)
        {
            // Only the first release touch does anything; press events and later touches are
            // ignored once the flag is false.
            if (_isEmailHintShown && touchEvent is UpEvent)
            {
                _isEmailHintShown = false;
                EmailAddress_Text();
                _emailText.TextLineRenderer.Text = string.Empty;

                // The keyboard is opened here only when the touch came from the container and not
                // from the text field itself.
                if (!sender.Equals(_emailText))
                {
                    _emailText.ShowSoftInput();
                }

                // Moves the popup's vertical position to half the background height; for example,
                // a 600-unit-high background gives PositionY 300.
                TransformModel.PositionY = _holderBg.BoundingRect.Height / 2;
            }
        }

        public override void Close()
        {
            // Listeners are told before the base class closes the popup.
            CloseButtonClicked?.Invoke();
            base.Close();
        }

        public void ClosePopup()
        {
            // Closes with a true result through the base Close overload, which OnClosed then turns
            // into a Closed event.
            Close(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The image helper is disposed only on an explicit dispose, not during
                // finalization.
                _loadImageHelper.Dispose();
            }

            base.Dispose(disposing);
        }

        public static class States
        {
            public const string Cover = "cover";
            public const string Text = "text";
            public const string Up = "up";
            public const string Hide = "hide";
            public const string Show = "show";
            public const string General = "general";
            public const string Empty = "empty";
        }

        public void EmailAddress_Cover() => _emailAddress.StateMachine.SendEvent("cover");
        public void EmailAddress_Text() => _emailAddress.StateMachine.SendEvent("text");
        public void GftButton_Up() => _gftButton.StateMachine.SendEvent("up");
        public void CloseBtn_Up() => _closeBtn.StateMachine.SendEvent("up");
        public void ErrorMsg_Hide() => _errorMsg.StateMachine.SendEvent("hide");
        public void ErrorMsg_Show() => _errorMsg.StateMachine.SendEvent("show");
        public void ErrorType_General() => _errorType.StateMachine.SendEvent("general");
        public void ErrorType_Empty() => _errorType.StateMachine.SendEvent("empty");

        protected override void InitializeComponents()
        {
            _holderBg = _sceneObject.FindById<ControlNode>("HolderBg");
            _emailAddress = _sceneObject.FindById<WidgetNode>("EmailAddress");
            _gftButton = _sceneObject.FindById<ButtonNode>("GftButton");
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _errorMsg = _sceneObject.FindById<ControlNode>("ErrorMsg");

            // The text field and the error type node are looked up inside their parent nodes, not
            // from the scene root, so their ids only need to be unique within those parents.
            _emailText = _emailAddress.FindById<BitmapTextEditNode>("EmailText");
            _errorType = _errorMsg.FindById<ControlNode>("ErrorType");

            // All node fields are assigned before the base call.
            base.InitializeComponents();
        }
    }
}
