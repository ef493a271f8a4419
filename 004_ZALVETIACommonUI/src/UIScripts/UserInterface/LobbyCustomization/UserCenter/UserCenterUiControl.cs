/*
 * Drives the side-panel user center: it resolves the panel's nodes from the scene, re-raises
 * clicks on the settings, edit-profile and close-arrow buttons and touches on a background button
 * as its own events, and shows or hides the panel by sending event strings to one state-machine
 * node. InitializeComponents must run before OnInitialize, which builds a scroll area over the tab
 * holder and subscribes the handlers; Dispose removes those same subscriptions and disposes the
 * scroll area. Showing only sends an event, while hiding returns a task that callers can await or
 * cancel.
 */
namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.UserCenter
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne;
    using Monosyne.Events;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using ScrollArea;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    [SceneResource(@"LobbyCustomization/SidePanel/scene.object")]
    public class UserCenterUiControl : UiControl
    {
        public static class States
        {
            public const string Init = "init";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
            public const string Default = "default";
            public const string Dynamic = "dynamic";
        }

        protected ControlNode _sidePanelMachine = null!;
        protected ButtonNode _btnFake = null!;
        protected ContainerNode _backgroundHolder = null!;
        protected ButtonNode _fakeBgButton = null!;
        protected RasterizerNode _contentTab = null!;
        protected ButtonNode _editBtn = null!;
        protected ContainerNode _avatar = null!;
        protected BitmapTextNode _userName = null!;
        protected ButtonNode _btnSettings = null!;
        protected ButtonNode _closeArrowBtn = null!;
        protected LayoutGroupNode _tabHolder = null!;
        protected ControlNode _avatarStates = null!;
        protected ButtonNode _avatarBtn = null!;
        protected ContainerNode _avatarHolder = null!;

        /// <summary>
        /// Null until OnInitialize creates it; Dispose checks for null before disposing it.
        /// </summary>
        UserCenterIconsScrollArea? _iconsScrollArea;

        public event Action? SettingsButtonClicked;
        public event Action? EditProfileButtonClicked;
        public event Action? OutsideAreaClicked;
        public event Action? CloseArrowClicked;

        public LayoutGroupNode TabHolder => _tabHolder;
        public ContainerNode BackgroundHolder => _backgroundHolder;
        public ContainerNode AvatarHolder => _avatarHolder;

        public UserCenterUiControl(AbstractNode rootNode) : base(rootNode) { }

        /// <summary>
        /// Forwards to the scroll area built in OnInitialize; calling it before then dereferences a
        /// null field and throws.
        /// </summary>
        public void CalculateScrollArea() => _iconsScrollArea!.CalculateScrollArea();

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Built with an empty size over TabHolder, which reads the _tabHolder field assigned
            // in InitializeComponents.
            _iconsScrollArea = new UserCenterIconsScrollArea(Game, Size.Empty, TabHolder);

            _btnSettings.Clicked += SettingsButtonClick;
            _editBtn.Clicked += EditProfileButtonClick;
            _closeArrowBtn.Clicked += CloseArrowClick;
            // The background button is wired through its raw touch event rather than Clicked, so
            // OutsideAreaClick runs for each touch event that button raises.
            _btnFake.TouchEvent += OutsideAreaClick;
        }

        void SettingsButtonClick() => SettingsButtonClicked?.Invoke();
        
        void EditProfileButtonClick() => EditProfileButtonClicked?.Invoke();
        
        void CloseArrowClick() => CloseArrowClicked?.Invoke();
        
        /// <summary>
        /// Raises CloseArrowClicked before OutsideAreaClicked, so a subscriber to both sees the
        /// close first; e.Ignore() runs only after both handlers return, and an exception thrown by
        /// a handler would skip it.
        /// </summary>
        void OutsideAreaClick(WidgetNode a, AbstractTouchEvent e)
        {
            CloseArrowClick();
            OutsideAreaClicked?.Invoke();

            e.Ignore();
        }

        /// <summary>
        /// Posts the hide event and returns the task from PostStateMachineEventAsync, so callers
        /// can await it or cancel through stopToken; showing below only sends the event and returns
        /// nothing to wait on.
        /// </summary>
        internal Task HideUserCenterPopupAsync(CancellationToken stopToken) => _sidePanelMachine.PostStateMachineEventAsync(States.Hide, stopToken);

        internal void ShowUserCenterPopup() => SidePanelMachine_Show();

        /// <summary>
        /// Unsubscribes the same four handlers OnInitialize attached, whether or not disposing is
        /// true, then disposes the scroll area before handing off to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _btnSettings.Clicked -= SettingsButtonClick;
            _editBtn.Clicked -= EditProfileButtonClick;
            _closeArrowBtn.Clicked -= CloseArrowClick;
            _btnFake.TouchEvent -= OutsideAreaClick;

            _iconsScrollArea?.Dispose();

            base.Dispose(disposing);
        }

        #region generated ui control methods
        public void SidePanelMachine_Init() { _sidePanelMachine.StateMachine.SendEvent(States.Init); }
        public void SidePanelMachine_Show() { _sidePanelMachine.StateMachine.SendEvent(States.Show); }
        public void SidePanelMachine_Hide() { _sidePanelMachine.StateMachine.SendEvent(States.Hide); }
        public void BtnFake_Up() { _btnFake.StateMachine.SendEvent(States.Up); }
        public void FakeBgButton_Up() { _fakeBgButton.StateMachine.SendEvent(States.Up); }
        public void EditBtn_Up() { _editBtn.StateMachine.SendEvent(States.Up); }
        public void AvatarStates_Default() { _avatarStates.StateMachine.SendEvent(States.Default); }
        public void AvatarStates_Dynamic() { _avatarStates.StateMachine.SendEvent(States.Dynamic); }
        public void AvatarBtn_Up() { _avatarBtn.StateMachine.SendEvent(States.Up); }
        public void BtnSettings_Up() { _btnSettings.StateMachine.SendEvent(States.Up); }
        public void CloseArrowBtn_Up() { _closeArrowBtn.StateMachine.SendEvent(States.Up); }

        protected override void InitializeComponents()
        {
            // The lookups follow the node tree: children are searched inside _sidePanelMachine,
            // _contentTab, _avatar and _avatarStates, so each parent must be assigned before the
            // lines that search it.
            _sidePanelMachine = _sceneObject.FindById<ControlNode>("sidePanelMachine");
            _btnFake = _sidePanelMachine.FindById<ButtonNode>("btnFake");
            _backgroundHolder = _sidePanelMachine.FindById<ContainerNode>("backgroundHolder");
            _fakeBgButton = _sidePanelMachine.FindById<ButtonNode>("fakeBgButton");
            _contentTab = _sidePanelMachine.FindById<RasterizerNode>("contentTab");
            _editBtn = _sidePanelMachine.FindById<ButtonNode>("editBtn");
            _avatar = _sidePanelMachine.FindById<ContainerNode>("avatar");
            _userName = _sidePanelMachine.FindById<BitmapTextNode>("userName");
            _btnSettings = _sidePanelMachine.FindById<ButtonNode>("btnSettings");
            _closeArrowBtn = _sidePanelMachine.FindById<ButtonNode>("closeArrowBtn");
            _tabHolder = _contentTab.FindById<LayoutGroupNode>("tabHolder");
            _avatarStates = _avatar.FindById<ControlNode>("avatarStates");
            _avatarBtn = _avatar.FindById<ButtonNode>("avatarBtn");
            _avatarHolder = _avatarStates.FindById<ContainerNode>("avatarHolder");

            base.InitializeComponents();
        }
        #endregion
    }
}
