/*
 * Adapts the milestone scale holder scene to IMilestoneCheckpointScaleContainer, exposing the
 * control itself as the container and its HolderContainer child as the scale node.
 */
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.ProgressPanel;

[NotUniquePerMoment(7)]
[SceneResource("UnifiedBenefitIcons/ProgressPanelHolders/milestoneScaleHolder.object")]
public class MilestoneCheckpointScaleHolderUiControl : LayoutUiControl, IMilestoneCheckpointScaleContainer
{
    public MilestoneCheckpointScaleHolderUiControl(AbstractNode rootNode) : base(rootNode)
    {
    }

    /// <summary>
    /// The control itself is handed out, so callers add children directly to this root.
    /// </summary>
    public ContainerNode Container => this;
    public ContainerNode ScaleNode => _holderContainer;

    #region UIGeneration

    #region BindingsDeclaration

    protected ControlNode _holderContainer;

    #endregion

    protected override void InitializeComponents()
    {
        // The scene id here is capitalised "HolderContainer", unlike the field name.
        _holderContainer = _sceneObject.FindById<ControlNode>("HolderContainer");
        base.InitializeComponents();
    }

    #endregion
}
