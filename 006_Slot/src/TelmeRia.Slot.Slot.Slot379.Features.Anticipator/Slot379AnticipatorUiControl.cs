/*
 * A UI control loaded from the anticipators scene resource that also acts as a reel anticipator.
 * Starting anticipation switches the anticipation animation to its green state, and ending it
 * returns that animation to default. The other public methods send named events to the icons or
 * anticipation state machines, using the strings in States. InitializeComponents resolves the two
 * animation nodes from the scene object, then the fourteen item containers beneath the icons node,
 * and only then calls the base initialization.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Monosyne.Fsm;
using TelmeRia.Shared.Slot.Anticipation;

namespace TelmeRia.Slot.Slot.Slot379.Features.Anticipator
{
    [NotUniquePerMoment(ResourceMoment.GameScreen)]
    [SceneResource("game379/slot/anticipators/scene.object")]
    public class Slot379AnticipatorUiControl : UiControl, IReelAnticipator
    {
        protected ControlNode _icons_anim;
        protected ControlNode _anticipation_anim;
        protected ContainerNode _item_0;
        protected ContainerNode _item_1;
        protected ContainerNode _item_2;
        protected ContainerNode _item_3;
        protected ContainerNode _item_4;
        protected ContainerNode _item_5;
        protected ContainerNode _item_6;
        protected ContainerNode _item_7;
        protected ContainerNode _item_8;
        protected ContainerNode _item_9;
        protected ContainerNode _item_10;
        protected ContainerNode _item_11;
        protected ContainerNode _item_12;
        protected ContainerNode _item_13;

        public Slot379AnticipatorUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void StartAnticipation()
        {
            AnticipationAnim_ShowGreen();
        }

        public void EndAnticipation()
        {
            AnticipationAnim_Default();
        }

        public void IconsAnim_Default() { _icons_anim.StateMachine.SendEvent(States.Default); }
        public void IconsAnim_Anim() { _icons_anim.StateMachine.SendEvent(States.Anim); }
        public void IconsAnim_Win() { _icons_anim.StateMachine.SendEvent(States.Win); }
        public void AnticipationAnim_Default() { _anticipation_anim.StateMachine.SendEvent(States.Default); }
        public void AnticipationAnim_ShowGreen() { _anticipation_anim.StateMachine.SendEvent(States.ShowGreen); }
        public void AnticipationAnim_ShowYellow() { _anticipation_anim.StateMachine.SendEvent(States.ShowYellow); }

        protected override void InitializeComponents()
        {
            _icons_anim = _sceneObject.FindById<ControlNode>("icons_anim");
            _anticipation_anim = _sceneObject.FindById<ControlNode>("anticipation_anim");
            // The items are looked up under the icons node, not the scene root, so in the scene
            // resource they must sit beneath icons_anim.
            _item_0 = _icons_anim.FindById<ContainerNode>("item_0");
            _item_1 = _icons_anim.FindById<ContainerNode>("item_1");
            _item_2 = _icons_anim.FindById<ContainerNode>("item_2");
            _item_3 = _icons_anim.FindById<ContainerNode>("item_3");
            _item_4 = _icons_anim.FindById<ContainerNode>("item_4");
            _item_5 = _icons_anim.FindById<ContainerNode>("item_5");
            _item_6 = _icons_anim.FindById<ContainerNode>("item_6");
            _item_7 = _icons_anim.FindById<ContainerNode>("item_7");
            _item_8 = _icons_anim.FindById<ContainerNode>("item_8");
            _item_9 = _icons_anim.FindById<ContainerNode>("item_9");
            _item_10 = _icons_anim.FindById<ContainerNode>("item_10");
            _item_11 = _icons_anim.FindById<ContainerNode>("item_11");
            _item_12 = _icons_anim.FindById<ContainerNode>("item_12");
            _item_13 = _icons_anim.FindById<ContainerNode>("item_13");

            // Base initialization runs after all fields are assigned, so anything it triggers can
            // already use them.
            base.InitializeComponents();
        }

        /// <summary>
        /// These strings are sent verbatim to SendEvent, so they must match the event names defined
        /// in the scene resource's state machines.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Anim = "anim";
            public const string Win = "win";
            public const string ShowGreen = "show_green";
            public const string ShowYellow = "show_yellow";
        }
    }
}
