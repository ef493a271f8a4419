/*
 * Wraps the level-benefits button scene object and relays presses of its inner button through the
 * Clicked event. InitializeComponents must find the button node before OnInitialize subscribes to
 * it.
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

    [SceneResource("PetCommon/TopPanel/levelPopupBtn.object")]
    public class PetMainMenuLevelBenefitsButtonUiControl : UiControl, IPetMainMenuButton
    {
        public static class States
        {
            public const string Up = "up";
        }

        /// <summary>
        /// Set only by InitializeComponents from the node with id "levelPopupBtn"; OnInitialize and
        /// LevelPopupBtn_Up both dereference it.
        /// </summary>
        protected ButtonNode _levelPopupBtn;

        public event Action Clicked;

        public PetMainMenuLevelBenefitsButtonUiControl(AbstractNode rootNode)
            : base(rootNode)
        {}

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Each press of the inner button raises Clicked; the null-conditional call means a
            // press with no subscriber is ignored.
            this._levelPopupBtn.Clicked += () => { this.Clicked?.Invoke(); };
        }

        public void LevelPopupBtn_Up()
        {
            // Goes to the inner button's own state machine, not to this control's root node.
            this._levelPopupBtn.StateMachine.SendEvent(States.Up);
        }

        protected override void InitializeComponents()
        {
            this._levelPopupBtn = this._sceneObject.FindById<ButtonNode>("levelPopupBtn");
            base.InitializeComponents();
        }
    }
}
