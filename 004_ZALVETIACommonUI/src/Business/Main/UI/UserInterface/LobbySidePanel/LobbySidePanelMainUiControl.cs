/*
 * Controls the lobby side panel scene object. InitializeComponents finds the named nodes, and
 * OnInitialize wires the About, Settings, Support and backdrop buttons to public events and moves
 * the tab list into a scroll area. Opening and closing go through the sidePanelMachine state
 * machine, and UpdateScrollArea sets the scroll range from the tab list's minimum height. Most of
 * the small public methods each send one named event to one node's state machine. Dispose unhooks
 * the same button handlers that OnInitialize and ShowSubscriptionSettingsButton attached.
 */
using System.Threading.Tasks;
using ZALVETIA.Common.Model.CustomerSupport;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.LobbySidePanel
{
    [SceneResourceAttribute("SidePanel/Panel/sidePanel.object", AsyncStates.Enabled)]
    public class LobbySidePanelMainUiControl : LayoutElementUiControl
    {
        /// <summary>
        /// Used only by the Support button, to open customer support.
        /// </summary>
        private readonly ICustomerSupportManager _customerSupport;
        /// <summary>
        /// Created in OnInitialize to hold the tab list; null before that.
        /// </summary>
        private ScrollAreaNode _scrollArea;
        protected Monosyne.Scene.V3.ControlNode _sidePanelMachine; 
        protected Monosyne.Scene.V3.Widgets.ButtonNode _btnFake; 
        protected Monosyne.Scene.V3.ControlNode _myProfileBgStates; 
        protected Monosyne.Scene.V3.ContainerNode _contentTab; 
        protected Monosyne.Scene.V3.ContainerNode _containerBtnSup; 
        protected Monosyne.Scene.V3.ContainerNode _containerBtnA; 
        protected Monosyne.Scene.V3.ContainerNode _containerBtnS; 
        protected Monosyne.Scene.V3.ContainerNode _cancelSubscriptionConteiner; 
        protected Monosyne.Scene.V3.RenderStatesNode _scrollBarVertical; 
        protected Monosyne.Scene.V3.Layout.LinearLayoutGroupNode _tabHolder; 
        protected Monosyne.Scene.V3.Widgets.ButtonNode _btnSupport; 
        protected Monosyne.Scene.V3.ControlNode _animBtnSupMachine; 
        protected Monosyne.Scene.V3.Widgets.ButtonNode _btnAbout; 
        protected Monosyne.Scene.V3.ControlNode _animBtnAMachine; 
        protected Monosyne.Scene.V3.Widgets.ButtonNode _btnSettings; 
        protected Monosyne.Scene.V3.ControlNode _animBtnSMachine; 
        protected Monosyne.Scene.V3.ControlNode _cancelSubscription; 
        protected Monosyne.Scene.V3.ControlNode _scrollBtnStates; 
        protected Monosyne.Scene.V3.Widgets.ButtonNode _cancelSubscriptionBtn; 
        protected Monosyne.Scene.V3.ColorCorrectionNode _scrollBarContainer; 
        protected Monosyne.Scene.V3.Widgets.NinePatchScrollBarNode _scrollBar;

        public event System.Action OpenAboutClicked;
        public event System.Action OpenSettingsClicked;
        public event System.Action OutsideAreaClicked;
        public event System.Action CloseSidePanelClicked;
        public event System.Action SubscriptionSettingsClicked;

        public LinearLayoutGroupNode TabPlaceholder => _tabHolder;

        public LobbySidePanelMainUiControl(BoundsLayoutElementNode root, ICustomerSupportManager customerSupport) : base(root)
        {
            _customerSupport = customerSupport;
        }

        protected override void OnInitialize()
        {
            // The button and tab-holder fields used below come from InitializeComponents and must
            // already be set here.
            base.OnInitialize();
            _btnAbout.Clicked += AboutButtonClicked;
            _btnSettings.Clicked += SettingsButtonClicked;
            _btnSupport.Clicked += SupportButtonClicked;
            _btnFake.Clicked += OutsideClicked;

            // The tab holder's parent is emptied and given a scroll area that contains the tab
            // holder, so the tab list scrolls in the same place; any other children of that parent
            // are removed.
            _scrollArea = new ScrollAreaNode(Game, Monosyne.Size.Empty);
            var tabContainer = (ContainerNode)_tabHolder.Parent;
            tabContainer.RemoveAllChildren();
            _scrollArea.AddContent(_tabHolder);
            tabContainer.AddChild(_scrollArea);
        }

        /// <summary>
        /// True only while the panel machine is in the show state; init or hide return false.
        /// </summary>
        public bool CheckOpenedState()
        {
            return _sidePanelMachine.IsInState(States.Show);
        }

        /// <summary>
        /// Posts the hide event through PostStateMachineEventAsync instead of SendEvent as
        /// SidePanelMachine_Hide does, and hands that task to the caller.
        /// </summary>
        public Task HidePanelAsync()
        {
            return _sidePanelMachine.PostStateMachineEventAsync(States.Hide);
        }

        /// <summary>
        /// Puts the cancel-subscription node into its active state and subscribes the button; a new
        /// subscription is added on every call.
        /// </summary>
        public void ShowSubscriptionSettingsButton()
        {
            CancelSubscription_ActiveBtn();
            _cancelSubscriptionBtn.Clicked += OnSubscriptionSettingsClicked;
        }

        private void AboutButtonClicked()
        {
            OpenAboutClicked?.Invoke();
        }

        private void SettingsButtonClicked()
        {
            OpenSettingsClicked?.Invoke();
        }

        /// <summary>
        /// Opens customer support with an empty string argument, then raises CloseSidePanelClicked
        /// so listeners can close the panel.
        /// </summary>
        private void SupportButtonClicked()
        {
            _customerSupport.OpenCustomerSupport("");
            CloseSidePanelClicked?.Invoke();
        }

        private void OutsideClicked()
        {
            OutsideAreaClicked?.Invoke();
        }

        private void OnSubscriptionSettingsClicked()
        {
            SubscriptionSettingsClicked?.Invoke();
        }


        /// <summary>
        /// The scroll range is how far the layout's minimum height exceeds the holder's current
        /// height. For example, a minimum of 900 and a height of 600 give a content height of 300;
        /// if the minimum fits, the range is 0. The touch area is the holder's own size placed at
        /// the origin.
        /// </summary>
        public void UpdateScrollArea()
        {
            _tabHolder.AbstractLayoutGroup.GetElementInfo(out var info);
            int differenceHeight = info.Height.MinimumSize > _tabHolder.BoundingRect.Height
                ? info.Height.MinimumSize - _tabHolder.BoundingRect.Height
                : 0;
            _scrollArea.ContentSize = new Monosyne.Size(0, differenceHeight);
            _scrollArea.TouchableArea = new Monosyne.Rectangle(_tabHolder.BoundingRect.Size());
        }

        /// <summary>
        /// Handlers come off the fields set in InitializeComponents before base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _btnAbout.Clicked -= AboutButtonClicked;
            _btnSettings.Clicked -= SettingsButtonClicked;
            _btnSupport.Clicked -= SupportButtonClicked;
            _btnFake.Clicked -= OutsideClicked;
            _cancelSubscriptionBtn.Clicked -= OnSubscriptionSettingsClicked;
            base.Dispose(disposing);
        }

        /// <summary>
        /// This and the methods below each send one States event to one node's state machine with
        /// SendEvent.
        /// </summary>
        public void SidePanelMachine_Init()
        {
            _sidePanelMachine.StateMachine.SendEvent(States.Init);
        }
        public void SidePanelMachine_Show()
        {
            _sidePanelMachine.StateMachine.SendEvent(States.Show);
        }
        public void SidePanelMachine_Hide()
        {
            _sidePanelMachine.StateMachine.SendEvent(States.Hide);
        }
        public void BtnFake_Up()
        {
            _btnFake.StateMachine.SendEvent(States.Up);
        }
        public void MyProfileBgStates_Off()
        {
            _myProfileBgStates.StateMachine.SendEvent(States.Off);
        }
        public void MyProfileBgStates_On()
        {
            _myProfileBgStates.StateMachine.SendEvent(States.On);
        }
        public void ScrollBtnStates_Up()
        {
            _scrollBtnStates.StateMachine.SendEvent(States.Up);
        }
        public void ScrollBtnStates_Down()
        {
            _scrollBtnStates.StateMachine.SendEvent(States.Down);
        }
        public void BtnSupport_Up()
        {
            _btnSupport.StateMachine.SendEvent(States.Up);
        }
        public void AnimBtnSupMachine_Default()
        {
            _animBtnSupMachine.StateMachine.SendEvent(States.Default);
        }
        public void AnimBtnSupMachine_AnimBtnSup()
        {
            _animBtnSupMachine.StateMachine.SendEvent(States.AnimBtnSup);
        }
        public void BtnAbout_Up()
        {
            _btnAbout.StateMachine.SendEvent(States.Up);
        }
        public void AnimBtnAMachine_Default()
        {
            _animBtnAMachine.StateMachine.SendEvent(States.Default);
        }
        public void AnimBtnAMachine_AnimBtnA()
        {
            _animBtnAMachine.StateMachine.SendEvent(States.AnimBtnA);
        }
        public void BtnSettings_Up()
        {
            _btnSettings.StateMachine.SendEvent(States.Up);
        }
        public void AnimBtnSMachine_Default()
        {
            _animBtnSMachine.StateMachine.SendEvent(States.Default);
        }
        public void AnimBtnSMachine_AnimBtnS()
        {
            _animBtnSMachine.StateMachine.SendEvent(States.AnimBtnS);
        }
        /// <summary>
        /// Sends States.Dafault ("dafault"), not States.Default ("default").
        /// </summary>
        public void CancelSubscription_Dafault()
        {
            _cancelSubscription.StateMachine.SendEvent(States.Dafault);
        }
        public void CancelSubscription_ActiveBtn()
        {
            _cancelSubscription.StateMachine.SendEvent(States.ActiveBtn);
        }
        public void CancelSubscriptionBtn_Up()
        {
            _cancelSubscriptionBtn.StateMachine.SendEvent(States.Up);
        }
        /// <summary>
        /// Each node is searched only under an earlier field: sidePanelMachine first, then its
        /// containers, then the controls inside them. This order keeps every parent set before its
        /// children are looked up.
        /// </summary>
        protected override void InitializeComponents()
        {
            _sidePanelMachine = _sceneObject.FindById<Monosyne.Scene.V3.ControlNode>("sidePanelMachine");
            _btnFake = _sidePanelMachine.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btnFake");
            _myProfileBgStates = _sidePanelMachine.FindById<Monosyne.Scene.V3.ControlNode>("myProfileBgStates");
            _contentTab = _sidePanelMachine.FindById<Monosyne.Scene.V3.ContainerNode>("contentTab");
            _containerBtnSup = _sidePanelMachine.FindById<Monosyne.Scene.V3.ContainerNode>("containerBtnSup");
            _containerBtnA = _sidePanelMachine.FindById<Monosyne.Scene.V3.ContainerNode>("containerBtnA");
            _containerBtnS = _sidePanelMachine.FindById<Monosyne.Scene.V3.ContainerNode>("containerBtnS");
            _cancelSubscriptionConteiner = _sidePanelMachine.FindById<Monosyne.Scene.V3.ContainerNode>("cancelSubscriptionConteiner");
            // ScrollBarVertical and tabHolder are found under contentTab; the scroll bar itself
            // sits three levels below ScrollBarVertical.
            _scrollBarVertical = _contentTab.FindById<Monosyne.Scene.V3.RenderStatesNode>("ScrollBarVertical");
            _tabHolder = _contentTab.FindById<Monosyne.Scene.V3.Layout.LinearLayoutGroupNode>("tabHolder");
            _btnSupport = _containerBtnSup.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btnSupport");
            _animBtnSupMachine = _containerBtnSup.FindById<Monosyne.Scene.V3.ControlNode>("animBtnSupMachine");
            _btnAbout = _containerBtnA.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btnAbout");
            _animBtnAMachine = _containerBtnA.FindById<Monosyne.Scene.V3.ControlNode>("animBtnAMachine");
            _btnSettings = _containerBtnS.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("btnSettings");
            _animBtnSMachine = _containerBtnS.FindById<Monosyne.Scene.V3.ControlNode>("animBtnSMachine");
            _cancelSubscription = _cancelSubscriptionConteiner.FindById<Monosyne.Scene.V3.ControlNode>("cancelSubscription");
            _scrollBtnStates = _scrollBarVertical.FindById<Monosyne.Scene.V3.ControlNode>("scrollBtnStates");
            _cancelSubscriptionBtn = _cancelSubscription.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("cancelSubscriptionBtn");
            _scrollBarContainer = _scrollBtnStates.FindById<Monosyne.Scene.V3.ColorCorrectionNode>("ScrollBarContainer");
            _scrollBar = _scrollBarContainer.FindById<Monosyne.Scene.V3.Widgets.NinePatchScrollBarNode>("ScrollBar");
            // base.InitializeComponents runs only after every node field is assigned.
            base.InitializeComponents();
        }
        /// <summary>
        /// Event names sent to the node state machines; several nodes share Up and Default.
        /// </summary>
        public static class States
        {
            public const string Init = "init";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Up = "up";
            public const string Off = "off";
            public const string On = "on";
            public const string Down = "down";
            public const string Default = "default";
            public const string AnimBtnSup = "animBtnSup";
            public const string AnimBtnA = "animBtnA";
            public const string AnimBtnS = "animBtnS";
            public const string Dafault = "dafault";
            public const string ActiveBtn = "activeBtn";
        }
    }
}
