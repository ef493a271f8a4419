/*
 * Looks up the side bar scene's named nodes into fields, each beneath an already found parent,
 * before the base initialization runs.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;

namespace ZALVETIA.Common.UI.UserInterface.Palace.UpgradeItemsPanel
{
    public partial class PalaceRegularItemsPanelUiControl
    {
        protected override void InitializeComponents()
        {
            _dim = _sceneObject.FindById<ControlNode>("dim");
            // The build-all button is searched from the scene root, not under the side bar. The
            // curtain is found last because it sits under the curtain control.
            _buildAllBtn = _sceneObject.FindById<ButtonNode>("BuildAllBtn");
            _sideBar = _dim.FindById<ControlNode>("sideBar");
            _curtainControl = _sideBar.FindById<ControlNode>("curtainControl");
            _fakeButton = _sideBar.FindById<ControlNode>("fakeButton");
            _closeArrow = _sideBar.FindById<ButtonNode>("closeArrow");
            _itemsBar = _sideBar.FindById<LinearLayoutGroupNode>("itemsBar");
            _curtain = _curtainControl.FindById<ControlNode>("Curtain");

            // Call base
            base.InitializeComponents();
        }
    }
}
