/*
 * Binds a divider scene object to a layout element control: InitializeComponents looks up the node
 * with id dividerHolder, and DividerHolder hands it to callers as a container.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;

using Slots.Common.Scene.Resources;
using Slots.Common.Screen;


namespace ZALVETIA.Common.UI.UserInterface.ReelTravelers.Difficulty
{
 [SceneResource("ReelTravelers/DifficultyPopup/divider.object",
       AsyncStates.Preload)]
[NotUniquePerMoment(6)] 
public class ReelTravelersDifficultyItemRewardDividerUiControl : LayoutElementUiControl
    {
        protected ControlNode _dividerHolder;

        /// <summary>
        /// Returns the same ControlNode stored in the field, seen through its ContainerNode base
        /// type.
        /// </summary>
        public ContainerNode DividerHolder => this._dividerHolder;

        public ReelTravelersDifficultyItemRewardDividerUiControl(BoundsLayoutElementNode rootNode) : base(rootNode)
        {
        }
        protected override void InitializeComponents()
        {
            // The field is assigned before base.InitializeComponents runs, so it is already set
            // while base initialization continues.
            this._dividerHolder = _sceneObject.FindById<ControlNode>("dividerHolder");
            base.InitializeComponents();
        }
    }
}
