/*
 * Jackpot popup that chooses its show state from the jackpot id and multiplier and sets the
 * displayed win amount.
 */
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot320.Jackpot
{
    [SlotResource("slot/popups/jackpot/scene.object")]
    public class Slot320JackpotPopup : JackpotPopupWithMultiplierV3
    {
        public Slot320JackpotPopup(ContainerNode node) : base(node)
        {
        }

        protected override string GetShowState()
        {
            var state = $"win_{JackpotId}";
            // Any multiplier above 1 adds the suffix. Id 2 with multiplier 2 gives "win_2_double";
            // with multiplier 1 it gives "win_2".
            if (JackpotMultiplier > 1)
                state += "_double";
            return state;
        }

        public void SetWinAmount(long winAmount)
        {
            WinAmount = winAmount;
            SetWinAmountText(WinAmount);
        }
    }
}
