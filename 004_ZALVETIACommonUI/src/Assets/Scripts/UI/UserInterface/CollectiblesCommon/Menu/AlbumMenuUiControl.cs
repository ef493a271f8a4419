/*
 * Wraps the album drop-down menu scene object and works as a thin adapter over it. It resolves the
 * menu node and four buttons, forwards clicks from three of them as public events, and exposes one
 * method per visual state that sends a named event to a node's state machine. The click
 * subscriptions in OnInitialize dereference the button fields, so InitializeComponents must
 * already have assigned them.
 */
using System;
using JetBrains.Annotations;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using Slots.Common;
using Slots.Common.Models;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne.Input;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.Menu
{
    /// <summary>
    /// UI of AlbumMenu
    /// </summary>
    [DynamicSceneResource("{RomanRiddle}/TopPanel/dropDown.object")]
    public class AlbumMenuUiControl : UiControl
    {
        /// <summary>
        /// Called when Prologue btn clicked
        /// </summary>
        public event Action PrologueButtonClicked;

        /// <summary>
        /// Called when HowToPlay btn clicked
        /// </summary>
        public event Action HowToPlayButtonClicked;

        /// <summary>
        /// Called when RecentChests btn clicked
        /// </summary>
        public event Action RecentChestsButtonClicked;

        /// <summary>
        /// Root of the menu, found by id on the scene object; every button below is looked up
        /// inside this node rather than across the whole scene.
        /// </summary>
        protected ControlNode _dropDownMenu;
        /// <summary>
        /// Receives no click forwarding; FakeButton_Up is the only member that touches it.
        /// </summary>
        protected ButtonNode _fakeButton;
        protected ButtonNode _howToPlayBtn;
        protected ButtonNode _historyBtn;
        protected ButtonNode _prologueBtn;

        public AlbumMenuUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
		        base.OnInitialize();
            // Each lambda reads the event when the click happens, so handlers added after
            // initialization still fire, and a click with no subscribers does nothing. Note that
            // the history button raises RecentChestsButtonClicked.
            _prologueBtn.Clicked += () => PrologueButtonClicked?.Invoke();
            _howToPlayBtn.Clicked += () => HowToPlayButtonClicked?.Invoke();
            _historyBtn.Clicked += () => RecentChestsButtonClicked?.Invoke();
        }

        /// <summary>
        /// Names the state-machine event strings; the methods below pass the same literals
        /// directly, so editing a constant here does not change what they send.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string HideMenu = "hideMenu";
            public const string ShowMenu = "showMenu";
            public const string Up = "up";
            public const string Hower = "hower";
        }

        /// <summary>
        /// Each of these methods sends exactly one named event to one node's state machine and
        /// returns without waiting for any transition.
        /// </summary>
        public void DropDownMenu_Default() {
            _dropDownMenu.StateMachine.SendEvent("default");
        }

        public void DropDownMenu_HideMenu() {
            _dropDownMenu.StateMachine.SendEvent("hideMenu");
        }

        public void DropDownMenu_ShowMenu() {
            _dropDownMenu.StateMachine.SendEvent("showMenu");
        }

        public void FakeButton_Up() {
            _fakeButton.StateMachine.SendEvent("up");
        }

        public void HowToPlayBtn_Up() {
            _howToPlayBtn.StateMachine.SendEvent("up");
        }

        public void HowToPlayBtn_Hower() {
            _howToPlayBtn.StateMachine.SendEvent("hower");
        }

        public void HistoryBtn_Up() {
            _historyBtn.StateMachine.SendEvent("up");
        }

        public void HistoryBtn_Hower() {
            _historyBtn.StateMachine.SendEvent("hower");
        }

        public void PrologueBtn_Up() {
            _prologueBtn.StateMachine.SendEvent("up");
        }

        public void PrologueBtn_Hower() {
            _prologueBtn.StateMachine.SendEvent("hower");
        }

        protected override void InitializeComponents()
        {
          // Assigned before the buttons, because each button lookup searches inside this node.
          _dropDownMenu = _sceneObject.FindById<ControlNode>("dropDownMenu");
          _fakeButton = _dropDownMenu.FindById<ButtonNode>("fakeButton");
          _howToPlayBtn = _dropDownMenu.FindById<ButtonNode>("howToPlayBtn");
          _historyBtn = _dropDownMenu.FindById<ButtonNode>("historyBtn");
          _prologueBtn = _dropDownMenu.FindById<ButtonNode>("prologueBtn");
          // Runs the base initialization only after every field is assigned.
          base.InitializeComponents();
        }
    }
}
