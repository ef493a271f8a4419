/*
 * A lobby jackpot counter that exposes its scene node and one setter for each of five prize pools,
 * from minor to super.
 */
using Monosyne.Scene.V3;

namespace ZALVETIA.Common.UI.UserInterface.Jackpot
{
    public interface IJackpotLobbyCounterControl
    {
        AbstractNode SceneNode { get; }

        void SetMinorPrizePool(double value);
        void SetMajorPrizePool(double value);
        void SetGrandPrizePool(double value);

        void SetUltimatePrizePool(double value);

        void SetSuperPrizePool(double value);
    }
}
