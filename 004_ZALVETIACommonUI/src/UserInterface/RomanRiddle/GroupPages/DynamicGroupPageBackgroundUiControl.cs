/*
 * Wraps a scene object loaded as a dynamic resource as an album group background. It finds a
 * state-driven control node and a colour-correction holder inside it. InitializeComponents must
 * run before any state method, since those methods send "static", "show" or "hide" events to the
 * found node's state machine.
 */
using ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.GroupPages;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.RomanRiddle.GroupPages
{
    [DynamicSceneResource("{RomanRiddle}/GroupPages/groupBackground.object", 0)]
    public class DynamicGroupPageBackgroundUiControl : UiControl, IAlbumGroupBackgroundUiControl
    {
        protected ControlNode _backgroundStates;

        protected ColorCorrectionNode _groupBgHolder;

        public AbstractNode Scene => this;

        public ContainerNode BackgroundHolder => _groupBgHolder;

        public DynamicGroupPageBackgroundUiControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// The intro is just the "show" state event, with no extra sequencing.
        /// </summary>
        public void ShowIntroAnimation()
        {
            BackgroundStates_Show();
        }

        public void BackgroundStates_Static()
        {
            _backgroundStates.StateMachine.SendEvent("static");
        }

        public void BackgroundStates_Show()
        {
            _backgroundStates.StateMachine.SendEvent("show");
        }

        public void BackgroundStates_Hide()
        {
            _backgroundStates.StateMachine.SendEvent("hide");
        }

        protected override void InitializeComponents()
        {
            _backgroundStates = _sceneObject.FindById<ControlNode>("backgroundStates");

            // The holder is searched under backgroundStates rather than the whole scene, so it
            // must be a descendant of that node.
            _groupBgHolder = _backgroundStates.FindById<ColorCorrectionNode>("GroupBgHolder");

            base.InitializeComponents();
        }

        /// <summary>
        /// The methods above send literal strings, not these constants, so the two must be edited
        /// together.
        /// </summary>
        public static class States
        {
            public const string Static = "static";

            public const string Show = "show";

            public const string Hide = "hide";
        }
    }
}
