/*
 * Wraps the left side panel's feature switch button: InitializeComponents finds the "switchBtn"
 * node, and Disabled keeps a flag and sends the matching up or dis event to that button's state
 * machine.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels
{
    // The left side panel's button that switches between the feature panels; disabled, its button shows "dis".
    [SceneResource("SlotPanels/LeftSideInteractivePanel/featuresSwitchButton.object")]
    public class LeftSidePanelFeaturesSwitchButton : LayoutElementUiControl
    {
        public static class States
        {
            public const string Up = "up";
            public const string Dis = "dis";
        }

        protected ButtonNode _switchBtn;
        private bool _disabled;

        public LeftSidePanelFeaturesSwitchButton(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// The setter uses _switchBtn, so Disabled can only be set after InitializeComponents has
        /// run. The getter returns the stored flag, not the button's current state.
        /// </summary>
        public bool Disabled
        {
            get => _disabled;
            set
            {
                _disabled = value;
                _switchBtn.StateMachine.SendEvent(value ? States.Dis : States.Up);
            }
        }

        protected override void InitializeComponents()
        {
            _switchBtn = _sceneObject.FindById<ButtonNode>("switchBtn");
            base.InitializeComponents();
        }
    }
}
