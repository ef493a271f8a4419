/*
 * Asks the user for an age and closes with it as an int result, as long as it does not exceed a
 * limit set through Initialize. Typed input is cleaned as it changes: only digits are kept, at
 * most three of them, and leading zeros are stripped. The confirm button is put into its "up"
 * state only for a number above zero. Confirming an age over the limit raises
 * MoreThenAllowedAgeEntered and clears the field instead of closing. The soft keyboard is hidden
 * when the game pauses, on back navigation and on a touch released outside the input.
 * OnDeinitialize detaches the pause handler and drops every event subscriber.
 */
using System;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.StagesBase;

namespace ZALVETIA.Common.UI.UserInterface.Popups.AgeGate
{
    [SceneResource("Popups/AgeGate/scene.object")]
    public class LacAgeGatePopup : PopupV3Layout<int>
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(LacAgeGatePopup));

        /// <summary>
        /// Three characters allow ages up to 999.
        /// </summary>
        private const int MaxAgeTextLength = 3;
            
        /// <summary>
        /// The pattern matches any single non-digit character, so replacing the matches with an
        /// empty string leaves only digits.
        /// </summary>
        readonly System.Text.RegularExpressions.Regex _ageRegex = new System.Text.RegularExpressions.Regex(@"[^0-9]");
        /// <summary>
        /// This stays 0 until Initialize is called. While it is 0, every positive age counts as
        /// over the limit.
        /// </summary>
        private int _maxAllowedAge;
            
        protected ControlNode _popupContent;

        protected ButtonNode _enterButton;
        protected ButtonNode _confirmButton;
        protected TextLineEditorNode _ageGateInput;
        protected ButtonNode _editButton;
        protected ButtonNode _termsOfServiceButton;
        protected ButtonNode _infoButton;

        protected BitmapTextNode _ageGateText;

        protected SpriteNode _enterButtonMovieClip9;
        protected SpriteNode _confirmButtonMovieClip9;

        public event Action SupportButtonClicked;
        public event Action TermsOfServiceButtonClicked;
        public event Action<int> MoreThenAllowedAgeEntered;

        public LacAgeGatePopup(ContainerNode node) : base(node) { }

        protected override void OnInitialize()
        {
            base.OnInitialize();
                
            _infoButton.Clicked += () =>
            {
                SupportButtonClicked?.Invoke();
            };

            _termsOfServiceButton.Clicked += () =>
            {
                TermsOfServiceButtonClicked?.Invoke();
            };

            // The enter button only moves the content to its confirm state. It does not read or
            // submit the age.
            _enterButton.Clicked += PopupContent_Confirm;
                
            _ageGateInput.SoftInputType = Monosyne.Input.SoftInputType.NumberPad;
            _ageGateInput.EditableText.Text = string.Empty;
            _ageGateInput.EditableText.TextChanged += ValidateText;
            _ageGateInput.EventOccured += OnEventOccured;
            _ageGateInput.EditableText.MaxLength = MaxAgeTextLength;

            // This is a subscription to a shared Game event, and OnDeinitialize removes it.
            Game.Paused += OnGamePaused;

            _editButton.Clicked += () =>
            {
                _ageGateInput.ShowSoftInput();
            };

            _confirmButton.Clicked += () =>
            {
                // Text that does not parse, such as an empty field, does nothing. With a limit of
                // 21, "25" raises the event with 25 and clears the field, while "18" closes the
                // popup with 18.
                if (int.TryParse(_ageGateInput.EditableText.Text, out var age))
                {
                    if (age > _maxAllowedAge)
                    {
                        MoreThenAllowedAgeEntered?.Invoke(age);
                        // The field is cleared so that the rejected age has to be typed again.
                        _ageGateInput.EditableText.Text = string.Empty;
                    }
                    else
                    {
                        Close(age);
                    }
                }
            };
        }

        private void OnEventOccured(WidgetNode widget, Monosyne.Events.Event e)
        {
            // Only a release event whose touch point lies outside the input box hides the
            // keyboard. Touches inside the box leave it open.
            if (e is Monosyne.Events.UpEvent upEvent && !_ageGateInput.IsInPoint(upEvent.UpTouch.Location))
            {
                HideKeyboard();
            }
        }

        public void Initialize(int maxAllowedAge)
        {
            _maxAllowedAge = maxAllowedAge;
        }

        /// <summary>
        /// The keyboard is hidden and false is returned, so back navigation only dismisses the
        /// keyboard.
        /// </summary>
        public override bool OnNavigateBack()
        {
            HideKeyboard();
            return false;
        }

        private void OnGamePaused()
        {
            HideKeyboard();
        }

        private void HideKeyboard()
        {
            // Hide is called only when the soft input reports that it is open.
            if (Game.Platform.SoftInput.IsOpened)
            {
                Game.Platform.SoftInput.Hide();
            }
        }

        private void ValidateText(string ageText)
        {
            // The handler unsubscribes itself while it runs, so that the SetText call below cannot
            // re-enter it. It subscribes again at the end.
            _ageGateInput.EditableText.TextChanged -= ValidateText;

            // For example, "0a12" becomes "012".
            var cleanText = _ageRegex.Replace(ageText, "");

            if (cleanText.Length > 1)
            {
                // A single character is left alone, so a lone "0" stays. "012" becomes "12", while
                // "00" becomes empty.
                cleanText = cleanText.TrimStart('0');
            }

            if (cleanText != ageText)
            {
                // The text is written back only when cleaning changed it.
                _ageGateInput.EditableText.SetText(cleanText);
            }

            // The button state follows the cleaned text rather than the raw input.
            SetupButtonState(cleanText);

            _ageGateInput.EditableText.TextChanged += ValidateText;
        }

        private void SetupButtonState(string ageText)
        {
            // Only a parsed value above zero puts the button in "up". Empty text and "0" both
            // disable it.
            if (int.TryParse(ageText, out var age))
            {
                if (age > 0)
                {
                    ConfirmButton_Up();
                }
                else
                {
                    ConfirmButton_Dis();
                }
            }
            else
            {
                ConfirmButton_Dis();
            }
        }

        protected override void OnDeinitialize()
        {
            // Removing the Game.Paused handler stops a torn-down popup from still receiving pause
            // callbacks. The events are set to null so that subscribers are released.
            Game.Paused -= OnGamePaused;
            MoreThenAllowedAgeEntered = null;
            SupportButtonClicked = null;
            TermsOfServiceButtonClicked = null;
        }

        public static class States
        {
            public const string Welcome = "welcome";
            public const string Confirm = "confirm";
            public const string Denied = "denied";

            public const string Up = "up";
            public const string Dis = "dis";
        }

        /// <summary>
        /// This is the same call as PopupContent_Denied, exposed under a shorter name.
        /// </summary>
        public void DeniedState()
        {
            PopupContent_Denied();
        }

        public void PopupContent_Welcome()
        {
            _popupContent.StateMachine.SendEvent(States.Welcome);
        }

        public void PopupContent_Confirm()
        {
            _popupContent.StateMachine.SendEvent(States.Confirm);
        }

        public void PopupContent_Denied()
        {
            _popupContent.StateMachine.SendEvent(States.Denied);
        }

        public void EnterButton_Up()
        {
            _enterButton.StateMachine.SendEvent(States.Up);
        }

        public void EnterButton_Dis()
        {
            _enterButton.StateMachine.SendEvent(States.Dis);
        }

        public void ConfirmButton_Dis()
        {
            _confirmButton.StateMachine.SendEvent(States.Dis);
        }

        public void ConfirmButton_Up()
        {
            _confirmButton.StateMachine.SendEvent(States.Up);
        }

        public void EditButton_Up()
        {
            _editButton.StateMachine.SendEvent(States.Up);
        }

        public void TermsOfServiceButton_Up()
        {
            _termsOfServiceButton.StateMachine.SendEvent(States.Up);
        }

        public void InfoButton_Up()
        {
            _infoButton.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            _popupContent = _sceneObject.FindById<ControlNode>("PopupContent");
            // Every control is looked up under PopupContent, and AgeGateText under the input. Each
            // "MovieClip9" sprite is found under its own button, because the id is reused under
            // different parents.
            _enterButton = _popupContent.FindById<ButtonNode>("EnterButton");
            _confirmButton = _popupContent.FindById<ButtonNode>("ConfirmButton");
            _ageGateInput = _popupContent.FindById<TextLineEditorNode>("AgeGateInput");
            _editButton = _popupContent.FindById<ButtonNode>("EditButton");
            _termsOfServiceButton = _popupContent.FindById<ButtonNode>("TermsOfServiceButton");
            _infoButton = _popupContent.FindById<ButtonNode>("InfoButton");
            _ageGateText = _ageGateInput.FindById<BitmapTextNode>("AgeGateText");
            _enterButtonMovieClip9 = _enterButton.FindById<SpriteNode>("MovieClip9");
            _confirmButtonMovieClip9 = _confirmButton.FindById<SpriteNode>("MovieClip9");
            base.InitializeComponents();
        }
    }
}
