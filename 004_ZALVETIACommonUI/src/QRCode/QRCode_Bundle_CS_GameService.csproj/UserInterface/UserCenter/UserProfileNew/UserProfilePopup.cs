/*
 * Drives a user-profile popup built from a scene file, with a read-only profile view and an edit
 * view. Its nodes are looked up first by id, and then InitializeData builds the four statistic
 * slots and turns button clicks and text changes into the popup's own events, which an outside
 * controller handles. State changes are sent as named events to the scene's state machines. When
 * the email field is tapped, the popup moves to Y = 0 and keeps its original Y in a nullable
 * field, and puts it back when the field is tapped again, when Save is pressed, or when the soft
 * keyboard opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.Model.UserCenter.UserProfile;
using ZALVETIA.Common.UI.Model.UserCenter;
using ZALVETIA.Common.UI.UserInterface.Popups;
using ZALVETIA.Common.UI.UserInterface.UserCenter.UserProfile.Medals;
using ZALVETIA.Common.UserInterface;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Glyph;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.UserCenter.UserProfileNew
{
    /// <summary>
    /// The popup's layout and its state machines are loaded from this scene resource, and every id
    /// searched for in InitializeComponents must exist in it.
    /// </summary>
    [SceneResource(@"UserProfile/ProfilePopup/scene.object")]
    public class UserProfilePopup : PopupV3Layout<UserCenterPopupScreenResult>, IScrollableObject
    {
        /// <summary>
        /// Null means the popup is at its normal height. A value means the popup has been moved to
        /// Y = 0 for email editing, and the value is the Y to go back to.
        /// </summary>
        private int? _defaultPopupPositionY;

        #region Components
        /// <summary>
        /// These nodes are set by InitializeComponents and stay null until it runs, so anything
        /// that reaches them earlier throws a NullReferenceException.
        /// </summary>
        protected ControlNode _popupStates;
        protected ControlNode _showroomBtnStates;
        protected ControlNode _facebookArea;
        protected WidgetNode _emailAddress;
        protected ContainerNode _scrollPlaceholder;
        protected BitmapTextNode _userName;
        protected ButtonNode _editNameBtn;
        protected TextLineEditorNode _userNameText;
        protected ButtonNode _trsMod;
        protected ControlNode _statsArea;
        protected ControlNode _vipIndicatorStates;
        protected ControlNode _memberSinceStates;
        protected ButtonNode _userAvatar;
        protected ButtonNode _editMyInfoBtn;
        protected ButtonNode _closeBtn;
        protected ControlNode _userNameTooltip;
        protected RasterizerNode _avatarsPlaceholderClipNode;
        protected WidgetNode _touchSizeGallery;
        protected ButtonNode _saveBtn;
        protected ControlNode _errorMsg;
        protected ButtonNode _showroomBtn;
        protected BitmapTextNode _friendsCountTxt;
        protected ButtonNode _fbConnectBtn;
        protected BitmapTextNode _userLevel;
        protected TextLineEditorNode _emailText;
        protected BitmapTextNode _userNameTextField;
        protected ControlNode _show_states;
        protected BitmapTextNode _memberSinceTxt;
        protected ContainerNode _mainAvatarPlaceholder;
        protected ContainerNode _avatarsPlaceholder;
        protected BitmapTextNode _emailTextField;
        protected ContainerNode _highlights;
        protected ControlNode _stats0;
        protected ControlNode _stats1;
        protected ControlNode _stats2;
        protected ControlNode _stats3;
        protected BitmapTextNode _stats0statsValueTxt;
        protected BitmapTextNode _stats1statsValueTxt;
        protected BitmapTextNode _stats2statsValueTxt;
        protected BitmapTextNode _stats3statsValueTxt;
        protected BitmapTextNode _stats0pastDaysTxt;
        protected BitmapTextNode _stats1pastDaysTxt;
        protected BitmapTextNode _stats2pastDaysTxt;
        protected BitmapTextNode _stats3pastDaysTxt;
        protected BitmapTextNode _stats0statsNameTxt;
        protected BitmapTextNode _stats1statsNameTxt;
        protected BitmapTextNode _stats2statsNameTxt;
        protected BitmapTextNode _stats3statsNameTxt;
        #endregion

        /// <summary>
        /// Starts empty, so until InitializeData fills it, SetHighlights asks the provider for zero
        /// highlights and fills nothing.
        /// </summary>
        private List<StatisticView> _statisticsViews = new List<StatisticView>();

        /// <summary>
        /// These expose the popup itself and some of its inner containers so that other code can
        /// add avatar and gallery content to them.
        /// </summary>
        public ContainerNode ContainerNode => this;

        public ContainerNode MainAvatarPlaceHolder => _mainAvatarPlaceholder;

        public ContainerNode AvatarsPlaceHolder => _avatarsPlaceholder;

        public ContainerNode ScrollPlaceholder => _scrollPlaceholder;

        public WidgetNode TouchingSizeGallery => _touchSizeGallery;

        /// <summary>
        /// Posts whatever string it is given as an event to the trsMod button's state machine, so
        /// the value must be one of that machine's event names, such as the tier names in States.
        /// </summary>
        public string TrsState
        {
            set => _trsMod.PostStateMachineEvent(value);
        }

        public string FriendsCountLabel
        {
            set => _friendsCountTxt.TextRenderer.Text = value;
        }

        public string RegistrationDateLabel
        {
            set => _memberSinceTxt.TextRenderer.Text = value;
        }

        public string UserNameLabel
        {
            set => _userName.TextRenderer.Text = value;
        }

        /// <summary>
        /// Reads and writes the text in the name editor, not the bitmap label behind UserNameLabel,
        /// so the two can differ until the controller syncs them.
        /// </summary>
        public string UserNameText
        {
            get => _userNameText.EditableText.Text;
            set => _userNameText.EditableText.Text = value;
        }

        public UserMedalsContainerView MedalsContainerView { get; private set; }

        /// <summary>
        /// Each of these events is raised from a handler wired in InitializeData, with a
        /// null-conditional invoke, so an event with no subscribers does nothing.
        /// </summary>
        public event Action TrsClicked;

        public event Action CustomerSupportClicked;

        public event Action EditClicked;

        public event Action EmailStartEditing;

        public event Action SaveClicked;

        public event Action ShowroomClicked;

        public event Action FbConnectClicked;

        public event Action EmailTextChanged;

        public event Action UserNameTextChanged;

        /// <summary>
        /// Write-only. True sends "show" and false sends "hide" to the VIP indicator's state
        /// machine.
        /// </summary>
        public bool VipState
        {
            set
            {
                if (value)
                {
                    VipIndicatorStates_Show();
                }
                else
                {
                    VipIndicatorStates_Hide();
                }
            }
        }

        /// <summary>
        /// Turns touch input on the edit button on or off together with its visual state, so that a
        /// button drawn as disabled also ignores taps.
        /// </summary>
        public bool IsEditEnabled
        {
            set
            {
                _editMyInfoBtn.AcceptTouch = value;

                if (value)
                {
                    EditMyInfoBtn_Up();
                }
                else
                {
                    EditMyInfoBtn_Dis();
                }
            }
        }

        /// <summary>
        /// True puts the Facebook area into its "connect" state and false into its "count" state,
        /// which is where FriendsCountLabel is shown.
        /// </summary>
        public bool IsStandaloneMode
        {
            set
            {
                if (value)
                {
                    FacebookArea_Connect();
                }
                else
                {
                    FacebookArea_Count();
                }
            }
        }

        public string EmailText
        {
            get => _emailText.EditableText.Text;
            set => _emailText.EditableText.Text = value;
        }

        /// <summary>
        /// Hides the whole email block. That block also holds the level label and the email editor,
        /// because those nodes are found under _emailAddress.
        /// </summary>
        public bool EmailHidden
        {
            set => _emailAddress.Hidden = value;
        }

        /// <summary>
        /// Node lookup happens later, in InitializeComponents, so the fields are still unset when
        /// this constructor returns.
        /// </summary>
        public UserProfilePopup(ContainerNode node)
            : base(node)
        {
        }

        /// <summary>
        /// Sends an event to the top-level popup state machine to switch to the read-only profile
        /// layout.
        /// </summary>
        public void ShowUserProfileDetails()
        {
            PopupStates_UserProfile();
        }

        /// <summary>
        /// Sends an event to the top-level popup state machine to switch to the editable layout
        /// that holds the name and email editors and the Save button.
        /// </summary>
        public void ShowUserEditProfile()
        {
            PopupStates_EditProfile();
        }

        /// <summary>
        /// Unlike PopupStates_Hide, this posts "hide" asynchronously and returns a task tied to the
        /// token, so a caller can await the transition or cancel it.
        /// </summary>
        internal Task HideUserProfilePopup(CancellationToken stopToken)
        {
            return _popupStates.PostStateMachineEventAsync("hide", stopToken);
        }

        /// <summary>
        /// Call this once, after InitializeComponents has filled the nodes. A second call would add
        /// every handler again, so each click would raise its event twice.
        /// </summary>
        public void InitializeData()
        {
            // Each view wraps one stats slot with its value and days labels. The order of the list
            // sets the order in which SetHighlights fills the slots.
            _statisticsViews = new List<StatisticView>
            {
                new StatisticView(_stats0, _stats0statsValueTxt, _stats0pastDaysTxt),
                new StatisticView(_stats1, _stats1statsValueTxt, _stats1pastDaysTxt),
                new StatisticView(_stats2, _stats2statsValueTxt, _stats2pastDaysTxt),
                new StatisticView(_stats3, _stats3statsValueTxt, _stats3pastDaysTxt)
            };

            // Most button clicks are forwarded through lambdas, so outside subscribers can attach
            // to the popup's events at any time without touching the buttons.
            _trsMod.Clicked += () => TrsClicked?.Invoke();
            _editMyInfoBtn.Clicked += () => EditClicked?.Invoke();
            // Save goes through OnSaveClicked so that the popup's position is restored and the
            // keyboard hidden before listeners react.
            _saveBtn.Clicked += OnSaveClicked;
            _showroomBtn.Clicked += () => ShowroomClicked?.Invoke();
            _fbConnectBtn.Clicked += () => FbConnectClicked?.Invoke();
            // The new text passed with TextChanged is dropped; listeners read it back through
            // UserNameText or EmailText.
            _userNameText.EditableText.TextChanged += _ => UserNameTextChanged?.Invoke();
            // Tapping the edit-name button opens the keyboard for the name editor.
            _editNameBtn.TouchEvent += OnUserNameAreaTouch;
            _emailText.EditableText.TextChanged += _ => EmailTextChanged?.Invoke();
            // Both the whole email block and the editor itself take touches. Only a tap on the
            // block also opens the keyboard.
            _emailAddress.TouchEvent += OnEmailAreaTouch;
            _emailText.TouchEvent += OnEmailTouch;
            // Soft-keyboard events on the email editor are handled by OnEventOccurred.
            _emailText.EventOccured += OnEventOccurred;
        }

        /// <summary>
        /// Restores the saved Y and hides the keyboard first, so that whatever handles SaveClicked
        /// sees the popup at its normal position.
        /// </summary>
        private void OnSaveClicked()
        {
            ResetDefaultPosition();
            SaveClicked?.Invoke();
        }

        /// <summary>
        /// Handles a tap on the email editor. It raises EmailStartEditing only while the field
        /// still shows its watermark, and then toggles the popup's lifted position.
        /// </summary>
        private void OnEmailTouch(WidgetNode sender, AbstractTouchEvent touchEvent)
        {
            // Only touch-up events pass, so a single tap runs this once and not also on touch-down
            // or move.
            if (!(touchEvent is UpEvent))
            {
                return;
            }

            // The watermark shows while no email has been typed, so the event marks the first edit
            // of an empty field and is not raised again once text is present.
            if (_emailTextField.TextRenderer.IsWaterMarked)
            {
                EmailStartEditing?.Invoke();
            }

            // Each tap toggles the position: the first tap lifts the popup to Y = 0 and the next
            // tap puts it back.
            SetTransformYPosition();
        }

        /// <summary>
        /// Handles a tap anywhere on the email block. It does the same work as a tap on the editor
        /// and also asks the editor to open the soft keyboard.
        /// </summary>
        private void OnEmailAreaTouch(WidgetNode sender, AbstractTouchEvent touchEvent)
        {
            if (!(touchEvent is UpEvent))
            {
                return;
            }

            // The event passed on is already known to be an UpEvent, so OnEmailTouch's own check
            // lets it through.
            OnEmailTouch(sender, touchEvent);
            _emailText.ShowSoftInput();
        }

        /// <summary>
        /// Only touch-up opens the keyboard for the name editor. Unlike the email path, the popup
        /// is not moved.
        /// </summary>
        private void OnUserNameAreaTouch(WidgetNode sender, AbstractTouchEvent touchEvent)
        {
            if (!(touchEvent is UpEvent))
            {
                return;
            }

            _userNameText.ShowSoftInput();
        }

        /// <summary>
        /// Flips between the two position states. With nothing saved, it saves and lifts the popup;
        /// with a saved Y, it restores it, which also hides the keyboard through
        /// ResetDefaultPosition.
        /// </summary>
        private void SetTransformYPosition()
        {
            if (!_defaultPopupPositionY.HasValue)
            {
                SetDefaultPosition();
                return;
            }

            ResetDefaultPosition();
        }

        /// <summary>
        /// Saves the current Y and moves the popup to the top. Because the field then has a value,
        /// the next toggle restores instead of lifting again.
        /// </summary>
        private void SetDefaultPosition()
        {
            // If PositionY is fractional, Convert.ToInt32 rounds it to the nearest integer, so the
            // restored Y can differ from the original by up to half a unit.
            _defaultPopupPositionY = Convert.ToInt32(TransformModel.PositionY);
            // Y = 0 lifts the popup for editing, and the original height is kept in
            // _defaultPopupPositionY.
            TransformModel.PositionY = 0;
        }

        /// <summary>
        /// Restores the saved Y when there is one and always hides the soft keyboard, even if
        /// nothing was saved.
        /// </summary>
        private void ResetDefaultPosition()
        {
            if (_defaultPopupPositionY.HasValue)
            {
                TransformModel.PositionY = _defaultPopupPositionY.Value;
            }

            // Clearing the field means the next email tap lifts the popup again instead of
            // restoring it.
            _defaultPopupPositionY = null;
            // This hides the platform-wide soft keyboard, not only the one opened by this popup.
            Game.Platform.SoftInput.Hide();
        }

        /// <summary>
        /// Handles soft-keyboard events from the email editor. Other kinds of events are ignored
        /// and not accepted.
        /// </summary>
        private void OnEventOccurred(WidgetNode node, Event e)
        {
            // When the keyboard opens, or changes on Android, any saved Y is restored. Other
            // keyboard states leave the position alone.
            if (e is SoftInputEvent ev)
            {
                switch (ev.State)
                {
                    case SoftInputState.Open:
                    case SoftInputState.AndroidKeyboardChanged:
                        AdjustPopupPosition();
                        break;
                }

                // Every soft-input event that reaches this editor is accepted, including the
                // states that the switch does not handle.
                ev.Accept();
            }
        }

        /// <summary>
        /// Same as restoring in ResetDefaultPosition, but the keyboard is left open; hiding it here
        /// would close the keyboard that has just opened.
        /// </summary>
        private void AdjustPopupPosition()
        {
            if (_defaultPopupPositionY.HasValue)
            {
                TransformModel.PositionY = _defaultPopupPositionY.Value;
                _defaultPopupPositionY = null;
            }
        }

        /// <summary>
        /// Fills up to four highlight slots from the provider and switches the stats area between
        /// its "show_stats" and "no_stats" layouts.
        /// </summary>
        public void SetHighlights(IUserProfileStatisticsProvider statisticsProvider)
        {
            // The statistic ids are the names of the states in slot 0's state machine, so all four
            // slots must share that state set for the ids sent to the other slots to be valid.
            List<string> stats = _stats0.StateMachine.Children.Select(s => s.Id).ToList();

            // get info
            List<UserProfileStatistics> highLights = statisticsProvider.GetHighlights(stats, _statisticsViews.Count);

            // An empty result switches the area to its no-stats layout and leaves the slot views
            // unchanged.
            if (highLights.Count > 0)
            {
                StatsArea_ShowStats();

                // For example, with two highlights, slots 0 and 1 get data and slots 2 and 3 are
                // set to empty. If the provider returns more than four, the extra ones are not
                // shown.
                for (int i = 0; i < _statisticsViews.Count; ++i)
                {
                    if (i < highLights.Count)
                    {
                        // Each slot gets the statistic's state id, its value shortened to a
                        // display string with the arguments 4 and 1, and the day count for the
                        // days label.
                        _statisticsViews[i]
                            .Initialize(highLights[i].State, TypeExtensions.ToShortenedString((double)highLights[i].Value, 4, 1), highLights[i].Days);
                    }
                    else
                    {
                        // Slots past the last highlight are cleared, so no value from an earlier
                        // call is left showing.
                        _statisticsViews[i].SetEmpty();
                    }
                }
            }
            else
            {
                StatsArea_NoStats();
            }
        }

        /// <summary>
        /// Shows the level as a plain integer in the label inside the email block, so hiding that
        /// block with EmailHidden also hides the level.
        /// </summary>
        internal void SetLevel(int level)
        {
            _userLevel.TextRenderer.Text = level.ToString();
        }

        /// <summary>
        /// Shows or hides the showroom button. When it is shown, it is put into its loading state.
        /// </summary>
        public void SetShowroomState(bool isEnabled)
        {
            _showroomBtn.Visible = isEnabled;

            // When the button is hidden, its state machine is not touched, so it keeps whatever
            // state it was last in.
            if (isEnabled)
            {
                ShowroomBtn_Loading();
                NavigationsContainer_Hide();
            }
        }

        /// <summary>
        /// The name-tooltip methods switch one tooltip state machine between "warning", "english"
        /// and "default". Only the last one sent is visible.
        /// </summary>
        public void UserNameWarning()
        {
            UserNameTooltip_Warning();
        }

        public void UserNameUserEnglishWarning()
        {
            UserNameTooltip_English();
        }

        /// <summary>
        /// The email warning is a separate state machine (ErrorMsg), so it is independent of the
        /// name tooltip and must be hidden with HideEmailWarning.
        /// </summary>
        public void EmailWarning()
        {
            ErrorMsg_EmailWarningShow();
        }

        public void HideEmailWarning()
        {
            ErrorMsg_EmailWarningHide();
        }

        public void SetNextBtnVisible(bool isVisible)
        {
        }

        public void SetPrevBtnVisible(bool isVisible)
        {
        }

        public void SetPage(int pageNumber)
        {
        }

        public void NavigationsContainer_Hide()
        {
        }

        /// <summary>
        /// Puts the name tooltip back to its default state, clearing a warning shown by
        /// UserNameWarning or UserNameUserEnglishWarning.
        /// </summary>
        internal void UserNameDefaultTooltip()
        {
            UserNameTooltip_Default();
        }

        #region controller
        /// <summary>
        /// Most lookups are scoped to a node found earlier, so the order matters: a parent must be
        /// assigned before its children are searched. The base implementation runs last, after all
        /// nodes are in place.
        /// </summary>
        protected override void InitializeComponents()
        {
            // Every other node is found inside popupStates or one of its descendants. Only this
            // root lookup uses _sceneObject directly.
            _popupStates = _sceneObject.FindById<ControlNode>("popupStates");
            _showroomBtnStates = _popupStates.FindById<ControlNode>("showroomBtnStates");
            _facebookArea = _popupStates.FindById<ControlNode>("facebookArea");
            _emailAddress = _popupStates.FindById<WidgetNode>("EmailAddress");
            _scrollPlaceholder = _popupStates.FindById<ContainerNode>("scrollPlaceholder");
            _userName = _popupStates.FindById<BitmapTextNode>("userName");
            _editNameBtn = _popupStates.FindById<ButtonNode>("editNameBtn");
            _userNameText = _popupStates.FindById<TextLineEditorNode>("UserNameText");
            _trsMod = _popupStates.FindById<ButtonNode>("trsMod");
            _statsArea = _popupStates.FindById<ControlNode>("statsArea");
            _vipIndicatorStates = _popupStates.FindById<ControlNode>("VipIndicatorStates");
            _memberSinceStates = _popupStates.FindById<ControlNode>("memberSinceStates");
            _userAvatar = _popupStates.FindById<ButtonNode>("userAvatar");
            _editMyInfoBtn = _popupStates.FindById<ButtonNode>("editMyInfoBtn");
            _closeBtn = _popupStates.FindById<ButtonNode>("closeBtn");
            _userNameTooltip = _popupStates.FindById<ControlNode>("userNameTooltip");
            _avatarsPlaceholderClipNode = _popupStates.FindById<RasterizerNode>("AvatarsPlaceholderClipNode");
            _touchSizeGallery = _popupStates.FindById<WidgetNode>("touchSizeGallery");
            _saveBtn = _popupStates.FindById<ButtonNode>("saveBtn");
            _errorMsg = _popupStates.FindById<ControlNode>("ErrorMsg");
            // The showroom button lives under its own state node, so showing or hiding
            // showroomBtnStates also affects the button.
            _showroomBtn = _showroomBtnStates.FindById<ButtonNode>("showroomBtn");
            _friendsCountTxt = _facebookArea.FindById<BitmapTextNode>("friendsCountTxt");
            _fbConnectBtn = _facebookArea.FindById<ButtonNode>("fbConnectBtn");
            _userLevel = _emailAddress.FindById<BitmapTextNode>("userLevel");
            _emailText = _emailAddress.FindById<TextLineEditorNode>("EmailText");
            _userNameTextField = _userNameText.FindById<BitmapTextNode>("userNameTextField");
            _show_states = _statsArea.FindById<ControlNode>("show_states");
            _memberSinceTxt = _memberSinceStates.FindById<BitmapTextNode>("MemberSinceTxt");
            _mainAvatarPlaceholder = _userAvatar.FindById<ContainerNode>("mainAvatarPlaceholder");
            _avatarsPlaceholder = _avatarsPlaceholderClipNode.FindById<ContainerNode>("AvatarsPlaceholder");
            _emailTextField = _emailText.FindById<BitmapTextNode>("emailTextField");
            _highlights = _show_states.FindById<ContainerNode>("Highlights");
            // The four slots share the child ids statsValueTxt, pastDaysTxt and statsNameTxt. Each
            // search is scoped to its slot so that it returns that slot's own label.
            _stats0 = _highlights.FindById<ControlNode>("stats0");
            _stats1 = _highlights.FindById<ControlNode>("stats1");
            _stats2 = _highlights.FindById<ControlNode>("stats2");
            _stats3 = _highlights.FindById<ControlNode>("stats3");
            _stats0statsValueTxt = _stats0.FindById<BitmapTextNode>("statsValueTxt");
            _stats1statsValueTxt = _stats1.FindById<BitmapTextNode>("statsValueTxt");
            _stats2statsValueTxt = _stats2.FindById<BitmapTextNode>("statsValueTxt");
            _stats3statsValueTxt = _stats3.FindById<BitmapTextNode>("statsValueTxt");
            _stats0pastDaysTxt = _stats0.FindById<BitmapTextNode>("pastDaysTxt");
            _stats1pastDaysTxt = _stats1.FindById<BitmapTextNode>("pastDaysTxt");
            _stats2pastDaysTxt = _stats2.FindById<BitmapTextNode>("pastDaysTxt");
            _stats3pastDaysTxt = _stats3.FindById<BitmapTextNode>("pastDaysTxt");
            _stats0statsNameTxt = _stats0.FindById<BitmapTextNode>("statsNameTxt");
            _stats1statsNameTxt = _stats1.FindById<BitmapTextNode>("statsNameTxt");
            _stats2statsNameTxt = _stats2.FindById<BitmapTextNode>("statsNameTxt");
            _stats3statsNameTxt = _stats3.FindById<BitmapTextNode>("statsNameTxt");
            // Runs after every field has been assigned.
            base.InitializeComponents();
        }

        /// <summary>
        /// These names match the event strings sent below, and they must match the event names
        /// defined in the scene's state machines.
        /// </summary>
        public static class States
        {
            public const string Hide = "hide";
            public const string UserProfile = "userProfile";
            public const string EditProfile = "editProfile";
            public const string ShowShowroom = "showShowroom";
            public const string HideShowroom = "hideShowroom";
            public const string Up = "up";
            public const string Disable = "disable";
            public const string Loading = "loading";
            public const string NoMedal = "noMedal";
            public const string Count = "count";
            public const string Connect = "connect";
            public const string Dis = "dis";
            public const string Up1 = "up1";
            public const string Diamond = "diamond";
            public const string Silver = "silver";
            public const string Gold = "gold";
            public const string Platinum = "platinum";
            public const string Bronze = "bronze";
            public const string RoyalDiamond = "royal_diamond";
            public const string BlackDiamond = "black_diamond";
            public const string Empty = "empty";
            public const string NoStats = "no_stats";
            public const string ShowStats = "show_stats";
            public const string Default = "default";
            public const string Init = "init";
            public const string TotalSuperBonusForDays = "totalSuperBonusForDays";
            public const string TotalHourlyBonusForDays = "totalHourlyBonusForDays";
            public const string ActiveDaysForDays = "activeDaysForDays";
            public const string MaxSpinWinForDays = "maxSpinWinForDays";
            public const string JackpotWinTotalForDays = "jackpotWinTotalForDays";
            public const string SentGiftCountForDays = "sentGiftCountForDays";
            public const string CollectedGiftCountForDays = "collectedGiftCountForDays";
            public const string ContestWinnerTotalForDays = "contestWinnerTotalForDays";
            public const string SpinsPerMachines = "spins_per_machines";
            public const string Show = "show";
            public const string PositionUp = "positionUp";
            public const string PositionDown = "positionDown";
            public const string Warning = "warning";
            public const string English = "english";
            public const string EmailWarningHide = "EmailWarning_Hide";
            public const string EmailWarningShow = "EmailWarning_Show";

        }

        /// <summary>
        /// The methods from here on each send one fixed event name to one node's state machine,
        /// synchronously through SendEvent, unlike the asynchronous post in HideUserProfilePopup.
        /// </summary>
        public void PopupStates_Hide()
        {
            _popupStates.StateMachine.SendEvent("hide");
        }

        public void PopupStates_UserProfile()
        {
            _popupStates.StateMachine.SendEvent("userProfile");
        }

        public void PopupStates_EditProfile()
        {
            _popupStates.StateMachine.SendEvent("editProfile");
        }
        /// <summary>
        /// Switches the container around the showroom button. Methods that start with ShowroomBtn_
        /// act on the button itself.
        /// </summary>
        public void ShowroomBtnStates_ShowShowroom()
        {
            _showroomBtnStates.StateMachine.SendEvent("showShowroom");
        }

        public void ShowroomBtnStates_HideShowroom()
        {
            _showroomBtnStates.StateMachine.SendEvent("hideShowroom");
        }

        public void ShowroomBtn_Up()
        {
            _showroomBtn.StateMachine.SendEvent("up");
        }

        public void ShowroomBtn_Disable()
        {
            _showroomBtn.StateMachine.SendEvent("disable");
        }

        public void ShowroomBtn_Loading()
        {
            _showroomBtn.StateMachine.SendEvent("loading");
        }

        public void ShowroomBtn_NoMedal()
        {
            _showroomBtn.StateMachine.SendEvent("noMedal");
        }
        /// <summary>
        /// Called by IsStandaloneMode with false. It can also be called directly without going
        /// through that setter.
        /// </summary>
        public void FacebookArea_Count()
        {
            _facebookArea.StateMachine.SendEvent("count");
        }

        public void FacebookArea_Connect()
        {
            _facebookArea.StateMachine.SendEvent("connect");
        }
        public void FbConnectBtn_Up()
        {
            _fbConnectBtn.StateMachine.SendEvent("up");
        }

        public void FbConnectBtn_Dis()
        {
            _fbConnectBtn.StateMachine.SendEvent("dis");
        }
        public void EditNameBtn_Up()
        {
            _editNameBtn.StateMachine.SendEvent("up");
        }

        public void EditNameBtn_Up1()
        {
            _editNameBtn.StateMachine.SendEvent("up1");
        }
        /// <summary>
        /// The tier methods send fixed events; the TrsState setter can post any of the same names
        /// as a string.
        /// </summary>
        public void TrsMod_Up()
        {
            _trsMod.StateMachine.SendEvent("up");
        }

        public void TrsMod_Diamond()
        {
            _trsMod.StateMachine.SendEvent("diamond");
        }

        public void TrsMod_Silver()
        {
            _trsMod.StateMachine.SendEvent("silver");
        }

        public void TrsMod_Gold()
        {
            _trsMod.StateMachine.SendEvent("gold");
        }

        public void TrsMod_Platinum()
        {
            _trsMod.StateMachine.SendEvent("platinum");
        }

        public void TrsMod_Bronze()
        {
            _trsMod.StateMachine.SendEvent("bronze");
        }

        public void TrsMod_RoyalDiamond()
        {
            _trsMod.StateMachine.SendEvent("royal_diamond");
        }

        public void TrsMod_BlackDiamond()
        {
            _trsMod.StateMachine.SendEvent("black_diamond");
        }

        public void TrsMod_Empty()
        {
            _trsMod.StateMachine.SendEvent("empty");
        }
        /// <summary>
        /// SetHighlights calls these two methods to choose the stats area layout.
        /// </summary>
        public void StatsArea_NoStats()
        {
            _statsArea.StateMachine.SendEvent("no_stats");
        }

        public void StatsArea_ShowStats()
        {
            _statsArea.StateMachine.SendEvent("show_stats");
        }
        public void ShowStates_Default()
        {
            _show_states.StateMachine.SendEvent("default");
        }

        public void ShowStates_NoMedal()
        {
            _show_states.StateMachine.SendEvent("noMedal");
        }
        /// <summary>
        /// Each slot has the same set of events, one per statistic type plus "init". The
        /// StatisticView built in InitializeData also receives the slot's ControlNode.
        /// </summary>
        public void Stats0_Init()
        {
            _stats0.StateMachine.SendEvent("init");
        }

        public void Stats0_TotalSuperBonusForDays()
        {
            _stats0.StateMachine.SendEvent("totalSuperBonusForDays");
        }

        public void Stats0_TotalHourlyBonusForDays()
        {
            _stats0.StateMachine.SendEvent("totalHourlyBonusForDays");
        }

        public void Stats0_ActiveDaysForDays()
        {
            _stats0.StateMachine.SendEvent("activeDaysForDays");
        }

        public void Stats0_MaxSpinWinForDays()
        {
            _stats0.StateMachine.SendEvent("maxSpinWinForDays");
        }

        public void Stats0_JackpotWinTotalForDays()
        {
            _stats0.StateMachine.SendEvent("jackpotWinTotalForDays");
        }

        public void Stats0_SentGiftCountForDays()
        {
            _stats0.StateMachine.SendEvent("sentGiftCountForDays");
        }

        public void Stats0_CollectedGiftCountForDays()
        {
            _stats0.StateMachine.SendEvent("collectedGiftCountForDays");
        }

        public void Stats0_ContestWinnerTotalForDays()
        {
            _stats0.StateMachine.SendEvent("contestWinnerTotalForDays");
        }

        public void Stats0_SpinsPerMachines()
        {
            _stats0.StateMachine.SendEvent("spins_per_machines");
        }

        public void Stats1_Init()
        {
            _stats1.StateMachine.SendEvent("init");
        }

        public void Stats1_TotalSuperBonusForDays()
        {
            _stats1.StateMachine.SendEvent("totalSuperBonusForDays");
        }

        public void Stats1_TotalHourlyBonusForDays()
        {
            _stats1.StateMachine.SendEvent("totalHourlyBonusForDays");
        }

        public void Stats1_ActiveDaysForDays()
        {
            _stats1.StateMachine.SendEvent("activeDaysForDays");
        }

        public void Stats1_MaxSpinWinForDays()
        {
            _stats1.StateMachine.SendEvent("maxSpinWinForDays");
        }

        public void Stats1_JackpotWinTotalForDays()
        {
            _stats1.StateMachine.SendEvent("jackpotWinTotalForDays");
        }

        public void Stats1_SentGiftCountForDays()
        {
            _stats1.StateMachine.SendEvent("sentGiftCountForDays");
        }

        public void Stats1_CollectedGiftCountForDays()
        {
            _stats1.StateMachine.SendEvent("collectedGiftCountForDays");
        }

        public void Stats1_ContestWinnerTotalForDays()
        {
            _stats1.StateMachine.SendEvent("contestWinnerTotalForDays");
        }

        public void Stats1_SpinsPerMachines()
        {
            _stats1.StateMachine.SendEvent("spins_per_machines");
        }

        public void Stats2_Init()
        {
            _stats2.StateMachine.SendEvent("init");
        }

        public void Stats2_TotalSuperBonusForDays()
        {
            _stats2.StateMachine.SendEvent("totalSuperBonusForDays");
        }

        public void Stats2_TotalHourlyBonusForDays()
        {
            _stats2.StateMachine.SendEvent("totalHourlyBonusForDays");
        }

        public void Stats2_ActiveDaysForDays()
        {
            _stats2.StateMachine.SendEvent("activeDaysForDays");
        }

        public void Stats2_MaxSpinWinForDays()
        {
            _stats2.StateMachine.SendEvent("maxSpinWinForDays");
        }

        public void Stats2_JackpotWinTotalForDays()
        {
            _stats2.StateMachine.SendEvent("jackpotWinTotalForDays");
        }

        public void Stats2_SentGiftCountForDays()
        {
            _stats2.StateMachine.SendEvent("sentGiftCountForDays");
        }

        public void Stats2_CollectedGiftCountForDays()
        {
            _stats2.StateMachine.SendEvent("collectedGiftCountForDays");
        }

        public void Stats2_ContestWinnerTotalForDays()
        {
            _stats2.StateMachine.SendEvent("contestWinnerTotalForDays");
        }

        public void Stats2_SpinsPerMachines()
        {
            _stats2.StateMachine.SendEvent("spins_per_machines");
        }

        public void Stats3_Init()
        {
            _stats3.StateMachine.SendEvent("init");
        }

        public void Stats3_TotalSuperBonusForDays()
        {
            _stats3.StateMachine.SendEvent("totalSuperBonusForDays");
        }

        public void Stats3_TotalHourlyBonusForDays()
        {
            _stats3.StateMachine.SendEvent("totalHourlyBonusForDays");
        }

        public void Stats3_ActiveDaysForDays()
        {
            _stats3.StateMachine.SendEvent("activeDaysForDays");
        }

        public void Stats3_MaxSpinWinForDays()
        {
            _stats3.StateMachine.SendEvent("maxSpinWinForDays");
        }

        public void Stats3_JackpotWinTotalForDays()
        {
            _stats3.StateMachine.SendEvent("jackpotWinTotalForDays");
        }

        public void Stats3_SentGiftCountForDays()
        {
            _stats3.StateMachine.SendEvent("sentGiftCountForDays");
        }

        public void Stats3_CollectedGiftCountForDays()
        {
            _stats3.StateMachine.SendEvent("collectedGiftCountForDays");
        }

        public void Stats3_ContestWinnerTotalForDays()
        {
            _stats3.StateMachine.SendEvent("contestWinnerTotalForDays");
        }

        public void Stats3_SpinsPerMachines()
        {
            _stats3.StateMachine.SendEvent("spins_per_machines");
        }

        /// <summary>
        /// Called by the VipState setter with false.
        /// </summary>
        public void VipIndicatorStates_Hide()
        {
            _vipIndicatorStates.StateMachine.SendEvent("hide");
        }

        /// <summary>
        /// Called by the VipState setter with true.
        /// </summary>
        public void VipIndicatorStates_Show()
        {
            _vipIndicatorStates.StateMachine.SendEvent(States.Show);
        }

        public void MemberSinceStates_PositionUp()
        {
            _memberSinceStates.StateMachine.SendEvent("positionUp");
        }

        public void MemberSinceStates_PositionDown()
        {
            _memberSinceStates.StateMachine.SendEvent("positionDown");
        }

        public void UserAvatar_Up()
        {
            _userAvatar.StateMachine.SendEvent("up");
        }

        public void UserAvatar_Dis()
        {
            _userAvatar.StateMachine.SendEvent("dis");
        }

        /// <summary>
        /// IsEditEnabled calls these two methods along with setting AcceptTouch, so calling them
        /// directly changes the look of the button without changing whether it takes touches.
        /// </summary>
        public void EditMyInfoBtn_Up()
        {
            _editMyInfoBtn.StateMachine.SendEvent("up");
        }

        public void EditMyInfoBtn_Dis()
        {
            _editMyInfoBtn.StateMachine.SendEvent("dis");
        }

        /// <summary>
        /// Subscribers are attached straight to the close button's Clicked and not wrapped. This
        /// works before InitializeData, but not before InitializeComponents has set _closeBtn.
        /// </summary>
        public event Action CloseButtonClicked
        {
            add => _closeBtn.Clicked += value;
            remove => _closeBtn.Clicked -= value;
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }

        public void UserNameTooltip_Default()
        {
            _userNameTooltip.StateMachine.SendEvent("default");
        }

        public void UserNameTooltip_Warning()
        {
            _userNameTooltip.StateMachine.SendEvent("warning");
        }

        public void UserNameTooltip_English()
        {
            _userNameTooltip.StateMachine.SendEvent("english");
        }

        public void SaveBtn_Up()
        {
            _saveBtn.StateMachine.SendEvent("up");
        }

        public void ErrorMsg_EmailWarningHide()
        {
            _errorMsg.StateMachine.SendEvent("EmailWarning_Hide");
        }

        /// <summary>
        /// Shows the email error message; ErrorMsg_EmailWarningHide, called through
        /// HideEmailWarning, hides it again.
        /// </summary>
        public void ErrorMsg_EmailWarningShow()
        {
            _errorMsg.StateMachine.SendEvent("EmailWarning_Show");
        }
        #endregion
    }
}
