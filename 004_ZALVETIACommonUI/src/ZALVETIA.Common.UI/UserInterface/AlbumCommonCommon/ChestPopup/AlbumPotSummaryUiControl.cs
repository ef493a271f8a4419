/*
 * One scrollable summary page of the pot popup. It holds a linear layout node for items, and as an
 * IDataView it takes a model that it does not use.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Slots.Common.Models;
using Slots.Common.Scene;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.CollectiblesCommon.ChestPopup
{
    [NotUniquePerMoment(5)]
    [DynamicSceneResource("{RomanRiddle}/PotPopup/itemsContainer.object")]
    public class AlbumPotSummaryUiControl : ScrollItemUiControl, IDataView<object>
    {
        protected LinearLayoutGroupNode _itemsPlaceholder;
        /// <summary>
        /// The layout found in InitializeComponents; null before that.
        /// </summary>
        public LinearLayoutGroupNode ItemsPlaceholder { get => _itemsPlaceholder; }
        public AlbumPotSummaryUiControl(ContainerNode root) : base(root)
        {
        }

        /// <summary>
        /// Does nothing; this page keeps no model, and its content goes into ItemsPlaceholder.
        /// </summary>
        public void SetData(object model)
        {
        }

        protected override void InitializeComponents()
        {
            _itemsPlaceholder = _sceneObject.FindById<LinearLayoutGroupNode>("itemsPlaceholder");

            base.InitializeComponents();
        }
    }
}
