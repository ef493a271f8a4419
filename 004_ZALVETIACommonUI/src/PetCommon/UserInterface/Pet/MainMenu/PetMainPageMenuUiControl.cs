/*
 * Runs a drop-down menu that holds at most two added controls and opens or closes through a toggle
 * button. AddButton fills slots in a fixed order and counts them, and that count selects which
 * show or hide event is sent, the one-button or the two-button one. OnInitialize fills the slot
 * and state tables, so controls added before it runs are dropped. _menuShown records whether the
 * menu is open and is shared by the toggle handler and Hide.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Utils;

namespace ZALVETIA.Common.UI.UserInterface.Pet.MainMenu
{
    [SceneResource("PetCommon/MainPage/dropDownMenu.object")]
    public class PetMainPageMenuUiControl : UiControl
    {
        public static class States
        {
            public const string Off = "off";
            public const string TwoButtons = "twoButtons";
            public const string OneButton = "oneButton";
            public const string TwoButtonsDisappear = "twoButtonsDisappear";
            public const string OneButtonDisappear = "oneButtonDisappear";
            public const string Up = "up";
        }

        /// <summary>
        /// Flipped even when no state event exists for the current count, for example with zero
        /// buttons.
        /// </summary>
        private bool _menuShown;
        /// <summary>
        /// Number of controls placed so far; it also serves as the key of the next free slot and as
        /// the key into the show and hide tables.
        /// </summary>
        private int _addedButtonCounter;

        protected ControlNode _dropDownMenu;

        protected ColorCorrectionNode _buttonHolder2;

        protected RenderStatesNode _buttonHolder1;

        protected ButtonNode _menuButton;

        private readonly IDictionary<int, ContainerNode> _buttonHolders = new Dictionary<int, ContainerNode>();
        private readonly IDictionary<int, Action> _showStates = new Dictionary<int, Action>();
        private readonly IDictionary<int, Action> _hideStates = new Dictionary<int, Action>();

        public PetMainPageMenuUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Slot 0 is buttonHolder2 and slot 1 is buttonHolder1. A third call finds no key 2, so the
        /// control is not added and the counter stays at 2.
        /// </summary>
        public void AddButton(UiControl button)
        {
            if (_buttonHolders.TryGetValue(_addedButtonCounter, out var buttonHolder))
            {
                _addedButtonCounter++;
                buttonHolder.AddChild(button);
            }
        }

        /// <summary>
        /// Does nothing while the menu is closed. The hide event follows the current count, so a
        /// menu opened with one button and given a second before hiding receives
        /// twoButtonsDisappear.
        /// </summary>
        public void Hide()
        {
            if (_menuShown)
            {
                GetHideState()?.Invoke();
                _menuShown = false;
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _menuButton.Clicked += OnMenuButtonClicked;
            _buttonHolders[0] = _buttonHolder2;
            _buttonHolders[1] = _buttonHolder1;
            _showStates[1] = DropDownMenu_OneButton;
            _showStates[2] = DropDownMenu_TwoButtons;
            _hideStates[1] = DropDownMenu_OneButtonDisappear;
            _hideStates[2] = DropDownMenu_TwoButtonsDisappear;
        }

        /// <summary>
        /// Toggles the menu: when open it sends the hide event for the current count, when closed
        /// the show event. With zero buttons both lookups return null, no event is sent and only
        /// the flag changes.
        /// </summary>
        private void OnMenuButtonClicked()
        {
            if (_menuShown)
            {
                GetHideState()?.Invoke();
                _menuShown = false;
                return;
            }
            GetShowState()?.Invoke();
            _menuShown = true;
        }

        /// <summary>
        /// Returns null for a count with no entry, which can only be 0 because AddButton never
        /// raises the counter past 2.
        /// </summary>
        private Action GetShowState()
        {
            if (!_showStates.TryGetValue(_addedButtonCounter, out var action))
            {
                return null;
            }
            return action;
        }

        private Action GetHideState()
        {
            if (!_hideStates.TryGetValue(_addedButtonCounter, out var action))
            {
                return null;
            }
            return action;
        }

        public void DropDownMenu_Off()
        {
            _dropDownMenu.StateMachine.SendEvent("off");
        }

        public void DropDownMenu_TwoButtons()
        {
            _dropDownMenu.StateMachine.SendEvent("twoButtons");
        }

        public void DropDownMenu_OneButton()
        {
            _dropDownMenu.StateMachine.SendEvent("oneButton");
        }

        public void DropDownMenu_TwoButtonsDisappear()
        {
            _dropDownMenu.StateMachine.SendEvent("twoButtonsDisappear");
        }

        public void DropDownMenu_OneButtonDisappear()
        {
            _dropDownMenu.StateMachine.SendEvent("oneButtonDisappear");
        }

        public void MenuButton_Up()
        {
            _menuButton.StateMachine.SendEvent("up");
        }

        /// <summary>
        /// The holders and the menu button are searched inside dropDownMenu, so it has to be
        /// resolved first.
        /// </summary>
        protected override void InitializeComponents()
        {
            _dropDownMenu = _sceneObject.FindById<ControlNode>("dropDownMenu");
            _buttonHolder2 = _dropDownMenu.FindById<ColorCorrectionNode>("buttonHolder2");
            _buttonHolder1 = _dropDownMenu.FindById<RenderStatesNode>("buttonHolder1");
            _menuButton = _dropDownMenu.FindById<ButtonNode>("menuButton");
            base.InitializeComponents();
        }
    }
}
