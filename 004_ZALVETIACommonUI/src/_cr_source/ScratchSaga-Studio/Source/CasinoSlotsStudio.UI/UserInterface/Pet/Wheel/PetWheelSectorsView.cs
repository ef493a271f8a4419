/*
 * Holds three lists of wheel nodes given by the caller, sectors, coin text nodes and reward
 * containers, keeping the same list references with no length checks.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Pet.Wheel
{
    public class PetWheelSectorsView
    {
        public IList<ControlNode> Sectors { get; }
        public IList<BitmapTextNode> CoinsNodes { get; }
        public IList<ContainerNode> RewardNodes { get; }

        public PetWheelSectorsView(IList<ControlNode> sectors, IList<BitmapTextNode> coinsNodes,
                                   IList<ContainerNode> rewardNodes)
        {
            Sectors = sectors;
            CoinsNodes = coinsNodes;
            RewardNodes = rewardNodes;
        }
    }
}
