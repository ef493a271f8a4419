/*
 * Backdrop overlay for a slot icon that switches between a normal and a grayed-out look through a
 * state node in the scene. It exposes the node that holds the slot icon, so callers can place the
 * icon inside it.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.SmartContent
{
    [DynamicSceneResource("LobbyCustomization/SlotIcon/SlotIconBackground.object", AsyncStates.Sync)]
    [NotUniquePerMoment(300)]
    public class SlotIconBackgroundOverlayUiControl : UiControl
    {
        public static class States
        {
            public const string Default = "default";
            public const string GrayedOut = "grayedOut";
        }

        protected ControlNode _backgroundStates;
        protected RenderStatesNode _slotIconHolder;
        /// <summary>
        /// Exposes the slotIconHolder render-states node only as a ContainerNode, so callers can
        /// add the icon without reaching its state API.
        /// </summary>
        public ContainerNode BackgroundHolder => _slotIconHolder;

        public SlotIconBackgroundOverlayUiControl(ContainerNode rootNode) : base(rootNode)
        {

        }

        /// <summary>
        /// True sends "grayedOut" and false sends "default"; repeating the same value just sends
        /// the same event again.
        /// </summary>
        public void SetGrayedOutState(bool grayedOut)
        {
            if (grayedOut)
            {
                BackgroundStates_GrayedOut();
            }
            else
            {
                BackgroundStates_Default();
            }
        }

        /// <summary>
        /// These string literals must stay equal to States.Default and States.GrayedOut.
        /// </summary>
        public void BackgroundStates_Default() => _backgroundStates.StateMachine.SendEvent("default");
        public void BackgroundStates_GrayedOut() => _backgroundStates.StateMachine.SendEvent("grayedOut");

        protected override void InitializeComponents()
        {
            _backgroundStates = _sceneObject.FindById<ControlNode>("BackgroundStates");
            // The icon holder is searched inside BackgroundStates, so that node must be found
            // first.
            _slotIconHolder = _backgroundStates.FindById<RenderStatesNode>("slotIconHolder");
            base.InitializeComponents();
        }
    }
}
