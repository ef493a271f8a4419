/*
 * Wraps the info button scene object and relays presses of its inner button through the Clicked
 * event. InitializeComponents must find the button node before OnInitialize subscribes to it.
 */
namespace ZALVETIA.Common.UI.UserInterface.Pet.V2
{
    using System;
    using ZALVETIA.Common.UI.UserInterface.Pet.MainMenu;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    [SceneResource("PetCommon/TopPanel/infoBtn.object")]
    public class PetMainMenuInfoButtonUiControl : UiControl, IPetMainMenuButton
    {
        public static class States
        {
            public const string Up = "up";
        }

        /// <summary>
        /// Set only by InitializeComponents from the node with id "DragonValleyBtn"; OnInitialize
        /// and DragonValleyBtn_Up both dereference it.
        /// </summary>
        protected ButtonNode _dragonValleyBtn;

        public event Action Clicked;

        public PetMainMenuInfoButtonUiControl(AbstractNode rootNode)
            : base(rootNode)
        {}

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Each press of the inner button raises Clicked; the null-conditional call means a
            // press with no subscriber is ignored.
            this._dragonValleyBtn.Clicked += () => { this.Clicked?.Invoke(); };
        }

        public void DragonValleyBtn_Up()
        {
            // Goes to the inner button's own state machine, not to this control's root node.
            this._dragonValleyBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            this._dragonValleyBtn = this._sceneObject.FindById<ButtonNode>("DragonValleyBtn");
            base.InitializeComponents();
        }
    }
}
