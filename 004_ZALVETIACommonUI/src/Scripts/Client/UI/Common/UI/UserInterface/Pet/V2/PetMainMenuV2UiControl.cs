/*
 * Drives a drop-down menu that has three button slots. AddButtons places the given controls into
 * the holder nodes in order and counts how many were placed. Show then sends the layout event that
 * matches that count. The counter is the only state AddButtons and Show share, so Show always
 * reflects the most recent AddButtons call, while Hide sends the off event whatever the count.
 */
namespace ZALVETIA.Common.UI.UserInterface.Pet.V2
{
    using System;
    using System.Collections.Generic;
    using Monosyne.Components;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    [SceneResource("PetCommon/MainPage/dropDownMenuV2.object")]
    public class PetMainMenuV2UiControl : UiControl
    {
        /// <summary>
        /// Number of buttons placed by the last AddButtons call, from 0 to 3; while filling, it is
        /// also the index of the next free slot.
        /// </summary>
        private int _addedButtonCounter;
        public static class States
        {
            public const string Off = "off";

            public const string ThreeButtons = "three_buttons";

            public const string TwoButtons = "two_buttons";

            public const string OneButton = "one_button";
        }

        /// <summary>
        /// Slot index 0 to 2 mapped to holder node. It is filled in OnInitialize, so AddButtons
        /// places nothing before initialization.
        /// </summary>
        private readonly IDictionary<int, ContainerNode> _buttonHolders = new Dictionary<int, ContainerNode>();

        /// <summary>
        /// Button count 1 to 3 mapped to the method that sends the matching layout event; count 0
        /// has no entry.
        /// </summary>
        private readonly IDictionary<int, Action> _showStates = new Dictionary<int, Action>();

        protected ControlNode _dropDownMenu;

        protected ColorCorrectionNode _buttonHolder3;

        protected ColorCorrectionNode _buttonHolder2;

        protected RenderStatesNode _buttonHolder1;

        public PetMainMenuV2UiControl(AbstractNode rootNode)
            : base(rootNode)
        {}

        public void AddButtons(List<UiControl> buttons)
        {
            _addedButtonCounter = 0;

            foreach (var button in buttons)
            {
                // Once all three slots are filled, this lookup fails for every remaining button,
                // so a list of five places the first three and drops the other two.
                if (!_buttonHolders.TryGetValue(_addedButtonCounter, out var holder))
                {
                    continue;
                }

                _addedButtonCounter++;
                // Clearing first makes each call replace the holder's previous button rather than
                // add a second one next to it.
                holder.RemoveAllChildren();
                holder.AddChild(button);
            }
        }

        public void Show()
        {
            // After AddButtons with two buttons the counter is 2 and two_buttons is sent; with
            // zero buttons GetShowState returns null and nothing is sent, so the menu keeps its
            // current state.
            this.GetShowState()?.Invoke();
        }

        public void Hide()
        {
            this.DropDownMenu_Off();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            this._buttonHolders[0] = this._buttonHolder1;
            this._buttonHolders[1] = this._buttonHolder2;
            // Slot 2 is the third holder, so buttons fill buttonHolder1, buttonHolder2 and
            // buttonHolder3 in that order.
            this._buttonHolders[2] = this._buttonHolder3;

            this._showStates[1] = this.DropDownMenu_OneButton;
            this._showStates[2] = this.DropDownMenu_TwoButtons;
            this._showStates[3] = this.DropDownMenu_ThreeButtons;
        }

        private Action GetShowState()
        {
            return !this._showStates.TryGetValue(_addedButtonCounter, out var state)
                ? null
                : state;
        }

        public void DropDownMenu_Off()
        {
            this._dropDownMenu.StateMachine.SendEvent(States.Off);
        }

        public void DropDownMenu_ThreeButtons()
        {
            this._dropDownMenu.StateMachine.SendEvent(States.ThreeButtons);
        }

        public void DropDownMenu_TwoButtons()
        {
            this._dropDownMenu.StateMachine.SendEvent(States.TwoButtons);
        }

        public void DropDownMenu_OneButton()
        {
            this._dropDownMenu.StateMachine.SendEvent(States.OneButton);
        }

        protected override void InitializeComponents()
        {
            this._dropDownMenu = this._sceneObject.FindById<ControlNode>("dropDownMenu");
            this._buttonHolder3 = this._dropDownMenu.FindById<ColorCorrectionNode>("buttonHolder3");
            this._buttonHolder2 = this._dropDownMenu.FindById<ColorCorrectionNode>("buttonHolder2");
            // buttonHolder1 is a RenderStatesNode while the other two are ColorCorrectionNodes;
            // all three are stored as ContainerNode in _buttonHolders.
            this._buttonHolder1 = this._dropDownMenu.FindById<RenderStatesNode>("buttonHolder1");
            base.InitializeComponents();
        }
    }
}
