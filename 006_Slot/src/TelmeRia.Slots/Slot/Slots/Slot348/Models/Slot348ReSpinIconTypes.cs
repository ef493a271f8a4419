/*
 * Slot 348 re-spin icon kinds: Cash, Mini, Minor, Major and Grand; Cash is the default value.
 */
namespace TelmeRia.Slot.Slot.Slot348;

public enum Slot348ReSpinIconTypes
{
    Cash,
    Mini,
    Minor,
    Major, 
    Grand
}
