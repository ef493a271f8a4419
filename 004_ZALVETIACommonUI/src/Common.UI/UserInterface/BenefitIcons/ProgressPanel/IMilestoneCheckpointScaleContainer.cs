/*
 * Pairs a container node with a separate node used for scaling.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.BenefitIcons.ProgressPanel
{
    public interface IMilestoneCheckpointScaleContainer
    {
        ContainerNode Container { get; }
        ContainerNode ScaleNode { get; }
    }
}
