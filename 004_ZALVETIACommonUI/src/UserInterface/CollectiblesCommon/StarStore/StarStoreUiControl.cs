/*
 * Finds the star store scene's "mainBack" and "starStore" nodes and the two row holders inside
 * "starStore". Callers fill the rows through TopHolder and BottomHolder.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.StarStore
{
    [DynamicSceneResource("{RomanRiddle}/StarStore/scene.object", AsyncStates.PreloadedAuto)]
    public class StarStoreUiControl : UiControl
    {
        protected ControlNode _mainBack;
        protected ControlNode _starStore;
        protected LinearLayoutGroupNode _itemsHolderBottom;
        protected LinearLayoutGroupNode _itemsHolderTop;
        /// <summary>
        /// The holders are exposed as the base AbstractLayoutGroupNode type.
        /// </summary>
        public AbstractLayoutGroupNode TopHolder => _itemsHolderTop;
        public AbstractLayoutGroupNode BottomHolder => _itemsHolderBottom;

        public StarStoreUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected override void InitializeComponents()
        {
            _mainBack = _sceneObject.FindById<ControlNode>("mainBack");
            _starStore = _sceneObject.FindById<ControlNode>("starStore");
            // Both rows are searched inside _starStore, which must therefore be found first. The
            // base call follows the assignments.
            _itemsHolderBottom = _starStore.FindById<LinearLayoutGroupNode>("itemsHolderBottom");
            _itemsHolderTop = _starStore.FindById<LinearLayoutGroupNode>("itemsHolderTop");

            base.InitializeComponents();
        }
    }
}
