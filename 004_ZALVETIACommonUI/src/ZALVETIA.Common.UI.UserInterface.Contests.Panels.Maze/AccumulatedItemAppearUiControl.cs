using System;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.Maze
{
    // The collected item's appear animation over the maze progression panel: the panel turns it on when the
    // progress is updated ("on"), and it tells when the item's animation starts (its scene's "itemAnimationStarted"
    // event), so that the panel then plays the item's collect into the bar.
    [DynamicSceneResource("{ReadySetShowMaze}/ProgressionPanel/itemAppear.object")]
    public class AccumulatedItemAppearUiControl : UiControl
    {
        public static class States
        {
            public const string On = "on";
        }

        protected ControlNode _progressUpdatedAnimation;

        public event Action ItemAnimationStarted;

        public AccumulatedItemAppearUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        public void ProgressUpdatedAnimation_On()
        {
            _progressUpdatedAnimation.StateMachine.SendEvent(States.On);
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _progressUpdatedAnimation.EventFilters.Add(new EventFilterByEventName("itemAnimationStarted", () => ItemAnimationStarted?.Invoke()));
        }

        protected override void InitializeComponents()
        {
            _progressUpdatedAnimation = _sceneObject.FindById<ControlNode>("progressUpdatedAnimation");
            base.InitializeComponents();
        }
    }
}
