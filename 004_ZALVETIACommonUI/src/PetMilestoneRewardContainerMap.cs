/*
 * Groups three lists of container nodes for pet milestone rewards; each list starts empty rather
 * than null unless a caller replaces it.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Model
{
    public class PetMilestoneRewardContainerMap
    {
        public List<ContainerNode> BasicRewardsContainers { get; set; } = new List<ContainerNode>();
        public List<ContainerNode> BasicRewardsCloneContainers { get; set; } = new List<ContainerNode>();
        public List<ContainerNode> SweetPassRewardsContainers { get; set; } = new List<ContainerNode>();
    }
}
