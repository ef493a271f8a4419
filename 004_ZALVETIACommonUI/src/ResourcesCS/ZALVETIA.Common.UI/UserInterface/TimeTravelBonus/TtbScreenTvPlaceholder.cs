/*
 * A scene-resource control that exposes its "tvPlaceholder" node as a ContainerNode. The node is
 * found in InitializeComponents, so TvPlaceHolder is null until that has run.
 */
using JetBrains.Annotations;
using Monosyne.Scene.V3;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;

namespace ZALVETIA.Common.UI.UserInterface.TimeTravelBonus
{
    [SceneResource("TimeTravelBonus/TtbBonus/tvPlaceholder.object")]
    public class TtbScreenTvPlaceholder : UiControl
    {
        protected ControlNode _tvPlaceholder;

        public ContainerNode TvPlaceHolder => _tvPlaceholder;

        [UsedImplicitly]
        public TtbScreenTvPlaceholder(AbstractNode root) : base(root)
        {
        }

        protected override void InitializeComponents()
        {
            _tvPlaceholder = _sceneObject.FindById<ControlNode>("tvPlaceholder");
            base.InitializeComponents();
        }
    }
}
