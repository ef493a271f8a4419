using System;
using Monosyne.Scene.V3;
using Slots.Common;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.Contests.Panels.Maze
{
    // The collected item's appear animation over the maze progression panel: it tells when the item's animation
    // starts (its scene's "itemAnimationStarted" event), and the panel then plays the item's collect into the bar.
    [DynamicSceneResource("{ReadySetShowMaze}/ProgressionPanel/itemAppear.object")]
    public class AccumulatedItemAppearUiControl : UiControl
    {
        protected ControlNode _item;

        public event Action ItemAnimationStarted;

        public AccumulatedItemAppearUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _item.EventFilters.Add(new EventFilterByEventName("itemAnimationStarted", () => ItemAnimationStarted?.Invoke()));
        }

        protected override void InitializeComponents()
        {
            _item = _sceneObject.FindById<ControlNode>("item");
            base.InitializeComponents();
        }
    }
}
