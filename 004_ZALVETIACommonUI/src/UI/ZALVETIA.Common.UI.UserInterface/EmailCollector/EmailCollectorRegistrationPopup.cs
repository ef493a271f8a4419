/*
 * Runs the registration and acknowledgment steps of an email collection flow in one scene. The
 * user opens the soft keyboard through an overlay button and types an address; the submit button
 * stays disabled while the text is empty. On submit, the trimmed text is checked by the injected
 * validator, an invalid address shows a tooltip, and the result is kept for callers to read
 * through IsEmailValid and GetUserEmail. OpenAcknowledgementPopupAsync then plays the registration
 * outro and switches to acknowledgment when the animation-finish event arrives. The text-change
 * handler, the submit handler and ShowEmailInvalidTooltip all update the shared tooltip and
 * validation fields.
 */
using System;
using System.Threading;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Events;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Events;
using Monosyne.Events.Filters;
using Monosyne.Scene;

namespace ZALVETIA.Common.UI.UserInterface.EmailCollector
{
    [NotUniquePerMoment(2)]
    [SceneResource("EmailCollector/RegistrationPopup/scene.object")]
    public class EmailCollectorRegistrationPopup : PopupV3Layout<Unit>
    {
        #region Constructor

        private readonly IEmailValidator _emailValidator;

        /// <summary>
        /// Guards OnSubmitButtonClicked and is acquired there with ExecuteLockType.Skip on each
        /// click.
        /// </summary>
        private readonly LockWithCancellation _lock = new LockWithCancellation();

        public EmailCollectorRegistrationPopup([NotNull] ContainerNode rootNode, [NotNull] IEmailValidator emailValidator) : base(rootNode)
        {
            _emailValidator = emailValidator;
        }
        #endregion
        #region Nodes

        protected ControlNode _registrationStates;
        protected ContainerNode _registrationBgHolder;
        protected ButtonNode _submitBtn;
        protected TextLineEditorNode _userEmailInput;
        protected ButtonNode _overlayBtn;
        protected ControlNode _tooltipStates;
        protected ButtonNode _closeBtn;
        protected ContainerNode _acknowledgmentBgHolder;
        protected ButtonNode _okayBtn;
        protected BitmapTextNode _userEmail;

        #endregion

        /// <summary>
        /// These three events forward to the buttons' own Clicked events. Subscribers therefore run
        /// on the same clicks as the handlers attached here, and subscribing needs
        /// InitializeComponents to have run.
        /// </summary>
        public event Action SubmitButtonClicked
        {
            add { _submitBtn.Clicked += value; }
            remove { _submitBtn.Clicked -= value; }
        }
        public event Action OkButtonClicked
        {
            add { _okayBtn.Clicked += value; }
            remove { _okayBtn.Clicked -= value; }
        }
        public event Action CloseButtonClicked
        {
            add { _closeBtn.Clicked += value; }
            remove { _closeBtn.Clicked -= value; }
        }
        #region Public Properties
        public TextLineEditorNode UserEmailInput
        {
            get { return _userEmailInput; }
            // Assigning a new editor changes only which node ShowKeyBoard opens. _userEmail and
            // its TextChanged handler stay on the text node found under the editor present at
            // initialization.
            set { _userEmailInput = value; }
        }

    
        public ContainerNode EmailCollectorRegistrationPopupBgHolder { get { return _registrationBgHolder; } } 

        public ContainerNode EmailCollectorAcknowledgmentPopupBgHolder { get { return _acknowledgmentBgHolder; } } 
        #endregion

        #region State Names

        /// <summary>
        /// The event methods send these strings as literals, so a rename must be made in both
        /// places.
        /// </summary>
        public static class States
        {
            public const string Empty = "empty";
            public const string Registration = "registration";
            public const string RegistrationOutro = "registrationOutro";
            public const string Acknowledgment = "acknowledgment";
            public const string AcknowledgmentOutro = "acknowledgmentOutro";
            public const string Up = "up";
            public const string Disabled = "disabled";
            public const string Up2 = "up2";
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
        }

        #endregion
		#region Logic
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Submit starts disabled; CloseTooltip enables it once the text becomes non-empty.
            SubmitBtn_Disabled();

            _submitBtn.Clicked += OnSubmitButtonClicked;
            // Each text change runs CloseTooltip, which re-evaluates the submit button as well as
            // hiding the tooltip.
            _userEmail.TextRenderer.TextChanged += CloseTooltip;

            // The overlay button switches to its up2 state and opens the soft keyboard for the
            // email editor.
            _overlayBtn.Clicked += () =>
            {
                OverlayBtn_Up2();
                ShowKeyBoard();
            };

        }

        /// <summary>
        /// The event name that the acknowledgment filter in OpenAcknowledgementPopupAsync listens
        /// for.
        /// </summary>
        private const string AnimFinishId = "animFinish";

        /// <summary>
        /// Each of these three methods posts a state event to registrationStates and passes the
        /// same token to the post and to WithCancellation.
        /// </summary>
        public Task PlayAcknowledgementOutroAnimationAsync(CancellationToken token)
        {
            return _registrationStates.PostStateMachineEventAsync("acknowledgmentOutro", token).WithCancellation(token);
        }

        public Task PlayRegistrationOutroAnimationAsync(CancellationToken token)
        {
            return _registrationStates.PostStateMachineEventAsync("registrationOutro", token).WithCancellation(token);
        }

        public Task PlayRegistrationAnimationAsync(CancellationToken token)
        {
            return _registrationStates.PostStateMachineEventAsync("registration", token).WithCancellation(token);
        }

        /// <summary>
        /// Runs on every text change. Clearing the field gives "" and disables submit, while typing
        /// "a" enables it. Text of only spaces also enables it; the trimmed result is then judged
        /// by the validator. A null text is not equal to string.Empty, so it enables submit too. A
        /// shown tooltip is hidden either way.
        /// </summary>
        private void CloseTooltip(string changedText)
        {
            if (changedText == string.Empty)
            {
                SubmitBtn_Disabled();
            }
            else
            {
                SubmitBtn_Up();
            }

            if (_isTooltipShown)
            {
                TooltipStates_Hide();
                _isTooltipShown = false;
            }
        }

        /// <summary>
        /// True while the invalid-email tooltip is up; it keeps show and hide events paired.
        /// </summary>
        private bool _isTooltipShown;
        /// <summary>
        /// Result of the last completed validation in OnSubmitButtonClicked; false until a valid
        /// submit.
        /// </summary>
        private bool _isMailValid;

        /// <summary>
        /// Clears every event filter on registrationStates, including any added elsewhere, so only
        /// the new animFinish filter remains. When that event arrives, the states control is sent
        /// to acknowledgment. The returned task covers the registration outro only.
        /// </summary>
        public Task OpenAcknowledgementPopupAsync(CancellationToken token)
        {
            _registrationStates.EventFilters.Clear();
            _registrationStates.EventFilters.Add(new EventFilterByEventName(AnimFinishId, RegistrationStates_Acknowledgment));            
            return PlayRegistrationOutroAnimationAsync(token);
        }

        /// <summary>
        /// Async void because it is a click handler. OperationCanceledException is caught so it
        /// does not escape the handler; other exceptions are not caught here.
        /// </summary>
        private async void OnSubmitButtonClicked()
        {
            try
            {
                using (await _lock.ExecuteWithCancellationAsync(ExecuteLockType.Skip))
                {
                    // Submit is disabled at once and stays disabled even after a valid address;
                    // only a later text change re-enables it.
                    SubmitBtn_Disabled();
                    // The trimmed text is stored before validation, so GetUserEmail returns it
                    // even when it was rejected.
                    _userEmailText = _userEmail.TextRenderer.Text.Trim();

                    // Invalid input leaves the tooltip shown and returns. Valid input hides any
                    // tooltip left from an earlier attempt.
                    if (!_emailValidator.IsValid(_userEmailText))
                    {
                        _isMailValid = false;
                        TooltipStates_Show();
                        _isTooltipShown = true;
                        return;
                    }
                    _isMailValid = true;

                    if (_isTooltipShown)
                    {
                        TooltipStates_Hide();
                        _isTooltipShown = false;
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Lets callers reject an address after a submit. Does nothing if the tooltip is already
        /// up; otherwise disables submit and shows the tooltip.
        /// </summary>
        public void ShowEmailInvalidTooltip()
        {
            if (_isTooltipShown)
            {
                return;
            }

            SubmitBtn_Disabled();
            TooltipStates_Show();
            _isTooltipShown = true;
        }

        /// <summary>
        /// Reports the last submit's validation result, not the current text.
        /// </summary>
        public bool IsEmailValid()
        {
            return _isMailValid;
        }

        /// <summary>
        /// Null until the first submit has stored a value.
        /// </summary>
        public string GetUserEmail()
        {
            return _userEmailText;
        }

        public ControlNode GetRegistrationStatesNode()
        {
            return _registrationStates;
        }
        private void ShowKeyBoard()
        {
            _userEmailInput.ShowSoftInput();
        }

        #endregion
        #region Public methods

        private string _userEmailText;

        public void RegistrationStates_Empty()
        {
            _registrationStates.StateMachine.SendEvent("empty");
        }
        public void RegistrationStates_Registration()
        {
            _registrationStates.StateMachine.SendEvent("registration");
        }
        public void RegistrationStates_RegistrationOutro()
        {
            _registrationStates.StateMachine.SendEvent("registrationOutro");
        }
        public void RegistrationStates_Acknowledgment()
        {
            _registrationStates.StateMachine.SendEvent("acknowledgment");
        }
        public void RegistrationStates_AcknowledgmentOutro()
        {
            _registrationStates.StateMachine.SendEvent("acknowledgmentOutro");
        }
        public void SubmitBtn_Up()
        {
            _submitBtn.StateMachine.SendEvent("up");
        }
        public void SubmitBtn_Disabled()
        {
            _submitBtn.StateMachine.SendEvent("disabled");
        }
        public void OverlayBtn_Up()
        {
            _overlayBtn.StateMachine.SendEvent("up");
        }
        public void OverlayBtn_Up2()
        {
            _overlayBtn.StateMachine.SendEvent("up2");
        }
        public void TooltipStates_Default()
        {
            _tooltipStates.StateMachine.SendEvent("default");
        }
        public void TooltipStates_Empty()
        {
            _tooltipStates.StateMachine.SendEvent("empty");
        }
        public void TooltipStates_Show()
        {
            _tooltipStates.StateMachine.SendEvent("show");
        }
        public void TooltipStates_Hide()
        {
            _tooltipStates.StateMachine.SendEvent("hide");
        }
        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }
        public void OkayBtn_Up()
        {
            _okayBtn.StateMachine.SendEvent("up");
        }
        #endregion
        #region Initialize

        protected override void InitializeComponents()
        {
            // Every other node is searched under registrationStates, and the email text under the
            // editor. This lookup and the editor's must therefore stay ahead of the rest.
            _registrationStates = _sceneObject.FindById<ControlNode>("registrationStates");
            _registrationBgHolder = _registrationStates.FindById<ContainerNode>("registrationBgHolder");
            _submitBtn = _registrationStates.FindById<ButtonNode>("submitBtn");
            _userEmailInput = _registrationStates.FindById<TextLineEditorNode>("userEmailInput");
            _overlayBtn = _registrationStates.FindById<ButtonNode>("OverlayBtn");
            _tooltipStates = _registrationStates.FindById<ControlNode>("tooltipStates");
            _closeBtn = _registrationStates.FindById<ButtonNode>("closeBtn");
            _acknowledgmentBgHolder = _registrationStates.FindById<ContainerNode>("acknowledgmentBgHolder");
            _okayBtn = _registrationStates.FindById<ButtonNode>("okayBtn");
            _userEmail = _userEmailInput.FindById<BitmapTextNode>("userEmail");

            base.InitializeComponents();
        }
        #endregion
    }
}
