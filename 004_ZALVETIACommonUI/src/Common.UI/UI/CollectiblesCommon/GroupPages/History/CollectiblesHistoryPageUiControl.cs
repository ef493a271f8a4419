/*
 * Runs the recent-chests popup. It finds the background, the chest list container and the close
 * button, exposes the inner ChestItemHolder and the background as properties for other code to
 * fill, and closes the popup when the close button is clicked.
 */
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.Collectibles;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.History
{
    [SceneResource("CollectiblesCommon/RecentChests/scene.object")]
    public class CollectiblesHistoryPageUiControl : PopupV3Layout<Unit>
    {
        public static class States
        {
            public const string Up = "up";
        }
        protected ControlNode _backgroundHolder;
        protected ControlNode _recentChests;
        protected ButtonNode _closeBtn;
        protected ControlNode _chestItemHolder;

        public ContainerNode Holder => _chestItemHolder;
        public ControlNode BackgroundHolder => _backgroundHolder;

        public CollectiblesHistoryPageUiControl(ContainerNode node) : base(node)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            _closeBtn.Clicked += this.Close;
        }

        /// <summary>
        /// Always returns true and does nothing else.
        /// </summary>
        public override bool OnNavigateBack()
        {
            return true;
        }

        public void CloseBtn_Up()
        {
            _closeBtn.StateMachine.SendEvent("up");
        }

        protected override void InitializeComponents()
        {
            _backgroundHolder = _sceneObject.FindById<ControlNode>("backgroundHolder");
            _recentChests = _sceneObject.FindById<ControlNode>("recentChests");
            _closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
            // ChestItemHolder is searched for only under recentChests, so it must be nested there
            // in the scene; unlike the other ids, it is capitalised.
            _chestItemHolder = _recentChests.FindById<ControlNode>("ChestItemHolder");
            base.InitializeComponents();
        }
    }
}
