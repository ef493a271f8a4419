/*
 * Declares a re-spin game field view with a settable type and show, win, lose and WinBigMeow
 * states.
 */
namespace TelmeRia.Slot.Slot.Slot336.ReSpin.GameField;

public interface ISlot336GameField
{
    string Type { get; set; }
    
    void Win();
    void Lose();
    void Show();
    void WinBigMeow();
}
