/*
 * Slot366 respin game field with a settable type and win and show actions.
 */
namespace TelmeRia.Slot.Slot.Slot366.Features.Respins.GameField
{
    public interface ISlot366GameField
    {
        string Type { get; set; }

        void Win();

        void Show();
    }
}
