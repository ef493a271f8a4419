/*
 * Shows one reward item in a layout with a show animation that callers can stagger. ShowAsync
 * sends the show event and returns a timer task of ShowAnimDelayMs, Hide sends hide, and at
 * initialization the item copies its bounds from the itemView node.
 */
namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.BingePage
{
    using System.Threading;
    using Slots.Common.Scene.Resources;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using ControlNode = Monosyne.Scene.V3.ControlNode;
    using Slots.Common.Screen;

    [SceneResource("QuestCenter/PrimeMilestonesRewardPopup/itemElement.object")]
    public class QuestCenterPrimeMilestoneRewardItem : LayoutElementUiControl
    {
        /// <summary>
        /// A fixed wait in milliseconds. Awaiting ShowAsync for three items in turn starts each
        /// show about 125 ms after the one before.
        /// </summary>
        private const int ShowAnimDelayMs = 125;
        
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Shown = "shown";
            public const string Hide = "hide";
        }

        protected ControlNode        _itemView;

        protected RenderStatesNode   _groupIconsHolder;

        public ContainerNode GroupIconHolder => _groupIconsHolder;

        public QuestCenterPrimeMilestoneRewardItem(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Runs after base.OnInitialize and gives this layout element the bounding rect of
            // itemView, so that the element's bounds match those of its view at that point.
            BoundingRect = _itemView.BoundingRect;
        }

        public System.Threading.Tasks.Task ShowAsync(CancellationToken cancellationToken)
        {
            ItemView_Show();
            // The token is passed only to the wait. The show event has already been sent, so
            // cancelling affects just the returned task.
            return Monosyne.GameTimer.Wait(ShowAnimDelayMs, Game.FramePulse, cancellationToken);
        }
        
        public void Hide()
        {
            ItemView_Hide();
        }

        public void ItemView_Default()
        {
            _itemView.StateMachine.SendEvent("default");
        }

        public void ItemView_Show()
        {
            _itemView.StateMachine.SendEvent("show");
        }

        public void ItemView_Shown()
        {
            _itemView.StateMachine.SendEvent("shown");
        }

        public void ItemView_Hide()
        {
            _itemView.StateMachine.SendEvent("hide");
        }

        protected override void InitializeComponents()
        {
            _itemView = _sceneObject.FindById<ControlNode>("itemView");
            _groupIconsHolder = _itemView.FindById<RenderStatesNode>("groupIconsHolder");
            
            base.InitializeComponents();
        }
    }
}
