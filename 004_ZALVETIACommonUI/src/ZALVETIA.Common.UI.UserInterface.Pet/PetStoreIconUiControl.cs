/*
 * Controls the pet store icon: a holder node that takes either an accessory icon or the default
 * store icon as a child, plus a shop button. InitializeComponents finds the holder on the scene
 * object and the button inside it. OnInitialize then routes button clicks to StoreButtonClicked.
 * The button's "up" and "dis" states are set by sending events to its state machine.
 */
using System;
using ZALVETIA.Common.UI.UserInterface.Pet.PetAccessoryIcons;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Pet
{
    [SceneResource("PetCommon/WashMeIndicator/PetStore.object")]
    public class PetStoreIconUiControl : UiControl
    {
        public static class States
        {
            public const string Up = "up";
            public const string Dis = "dis";
        }

        protected ControlNode _petShopHolder;
        public ContainerNode PetShopHolder { get { return _petShopHolder; } }

        protected ButtonNode _petShopButton;

        /// <summary>
        /// Raised on each shop button click, once OnInitialize has wired the button.
        /// </summary>
        public event Action StoreButtonClicked;

        public PetStoreIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // _petShopButton must already be assigned by InitializeComponents, or this
            // subscription throws.
            _petShopButton.Clicked += PetShopButtonOnClicked;
        }

        /// <summary>
        /// Nothing is removed from the holder first, so each call to this method or SetStoreIcon
        /// adds one more child alongside any existing ones.
        /// </summary>
        public void SetAccessoryIcon(PetAccessoryUiControl petAccessoryUiControl)
        {
            _petShopHolder.AddChild(petAccessoryUiControl);
        }

        public void SetStoreIcon(PetStoreDefaultIconUiControl petStoreIconUiControl)
        {
            _petShopHolder.AddChild(petStoreIconUiControl);
        }

        private void PetShopButtonOnClicked()
        {
            // The null-conditional call lets a click with no subscribers pass without error.
            StoreButtonClicked?.Invoke();
        }


        public void PetShopButton_Up() { _petShopButton.StateMachine.SendEvent("up"); }
        public void PetShopButton_Dis() { _petShopButton.StateMachine.SendEvent("dis"); }
        protected override void InitializeComponents()
		{
            _petShopHolder = _sceneObject.FindById<ControlNode>("PetShopHolder") ;
            // The button is searched for inside the holder, so the holder lookup has to come
            // first.
            _petShopButton = _petShopHolder.FindById<ButtonNode>("PetShopButton") ;
            base.InitializeComponents();

        }
    }
}
