/*
 * Jackpot win popup whose show state is "win_" plus the jackpot id, with "_double" appended when
 * the multiplier exceeds 1; for example id 2 at multiplier 2 gives "win_2_double".
 */
using ZALVETIA.Common.UI.UserInterface.Popups.Jackpot.Old;
using TelmeRia.Slot;
using Monosyne.Scene.V3;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot221.Jackpot
{
  [SlotResource("slot/popups/jackpot/scene.object")]
  public class Slot221JackpotPopup : JackpotPopupWithMultiplierV3
  {
    public Slot221JackpotPopup(ControlNode node)
      : base(node)
    {
    }

    protected override string GetShowState()
    {
      return $"{"win"}_{JackpotId}" + (JackpotMultiplier > 1 ? "_double" : string.Empty);
    }
  }
}
