/*
 * Wraps one chat step indicator scene, a layout element whose padingStates state machine switches
 * between its default and active looks. InitializeComponents resolves that node before the base
 * class initializes.
 */
using Monosyne.Ext;
using Monosyne.Scene.Common.Sound;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Palace.Chat
{
    [SceneResource("Palace/BubblesChat/paging.object")]
    [NotUniquePerMoment(5)]
    public class PalaceRoomChatStepIndicatorUiControl : LayoutElementUiControl
    {
        public static class States
        {
            public const string Default = "default";
            public const string Active = "active";
        }

        #region Nodes

        protected ControlNode _padingStates;

        #endregion

        public PalaceRoomChatStepIndicatorUiControl(BoundsLayoutElementNode rootNode)
            : base(rootNode)
        {
        }

        public void PadingStates_Default()
        {
            // PalaceRoomChatPopup.SetStep calls this on every indicator before it makes the chosen
            // one active.
            _padingStates.StateMachine.SendEvent("default");
        }

        public void PadingStates_Active()
        {
            _padingStates.StateMachine.SendEvent("active");
        }

        protected override void InitializeComponents()
        {
            _padingStates = _sceneObject.FindById<ControlNode>("padingStates");

            base.InitializeComponents();
        }
    }
}
