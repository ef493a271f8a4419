/*
 * Scene control for a sticky icon that also serves as a movable icon, exposing itself as Node and
 * carrying a settable CurrentPosition. Show posts a sticky state-machine event to the root node,
 * and TransitionToShape returns the scene's show animation for the caller to run.
 */
using TelmeRia.Shared.Slot.Components.MovableIcons;
using TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.ReTrigger;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot379.Features.FreeSpins.Shapes
{
    [SlotResource("slot/lockitlink/rect1x1/scene.object")]
    [NotUniquePerMoment(30)]
    public class Slot379StickyIconUiControl : UiControl, IMovableIcon
    {
        private const string MultiplierStates = "sticky_{0}{1}";
        
        private ControlNode _root;
        private ControlNode _sceneNode;
        public AbstractNode Node => this;

        public Point CurrentPosition { get; set; }

        public Slot379StickyIconUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            // _sceneNode is taken with a soft cast before base initialization and can be null;
            // _root is taken afterwards with a hard cast.
            _sceneNode = _sceneObject as ControlNode;
            base.InitializeComponents();
            _root = (ControlNode) _sceneObject;
        }
        
        public void Show(int id)
        {
            var animationState = GetAnimationText(id);
            _root.PostStateMachineEvent(animationState);
        }

        public AbstractIntervalAction TransitionToShape()
        {
            return _sceneNode.GetAnimation("show");
        }
        
        private string GetAnimationText(int id)
        {
            // The pattern builds state names of the form sticky_ followed by two values; this call
            // yields sticky_X0.
            return string.Format(MultiplierStates, "X", 0);
        }
    }
}
