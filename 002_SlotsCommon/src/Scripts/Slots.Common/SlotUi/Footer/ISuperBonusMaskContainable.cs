/*
 * Single-method contract for UI that can show a super-bonus mask.
 */
namespace Slots.Common.SlotUi.Footer
{
    public interface ISuperBonusMaskContainable
    {
        void ShowMask();
    }
}
