/*
 * Wraps the custom stamp scene: InitializeComponents finds the IconStates node and the holder
 * inside it, and the two state methods switch the stamp between its default look and its icon
 * look.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.GameIconFactory.SceneItems
{
    /// <summary>
    /// The custom stamp overlay of a lobby icon: a default look until the stamp's downloaded image is placed in it.
    /// </summary>
    [SceneResource("Lobby/OverlayIcons/customStamp.object")]
    [NotUniquePerMoment(50)]
    public class SlotCustomStampIconUiControl : UiControl
    {
        /// <summary>
        /// Event names sent to the IconStates state machine; they must match the states that scene
        /// defines.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Icon = "icon";
        }

        protected ControlNode _iconStates;
        protected ContainerNode _downloadedIconHolder;

        public SlotCustomStampIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public ContainerNode DownloadedIconHolder => _downloadedIconHolder;

        public void IconStates_Default() => _iconStates.StateMachine.SendEvent(States.Default);
        public void IconStates_Icon() => _iconStates.StateMachine.SendEvent(States.Icon);

        /// <summary>
        /// Finds the nodes before calling the base, and searches for the holder under IconStates
        /// rather than the whole scene.
        /// </summary>
        protected override void InitializeComponents()
        {
            _iconStates = _sceneObject.FindById<ControlNode>("IconStates");
            _downloadedIconHolder = _iconStates.FindById<ContainerNode>("DownloadedIconHolder");
            base.InitializeComponents();
        }
    }
}
