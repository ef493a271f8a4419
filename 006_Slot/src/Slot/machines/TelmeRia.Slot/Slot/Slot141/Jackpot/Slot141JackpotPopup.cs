using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot141.Jackpot
{
    /// <summary>
    /// The jackpot popup of slot 141 ("slot/popups/jackpot/scene.object"): shows the win in all its win texts and
    /// switches the scene to the jackpot's state (jackpot_N, N the state the jackpot item gives).
    /// </summary>
    public class Slot141JackpotPopup : InnerJackpotPopupWithMultipleStates
    {
        public Slot141JackpotPopup(ContainerNode node) : base(node)
        {
        }

        public void SetState(int state)
        {
            SetJackpotState(state);
        }
    }
}
