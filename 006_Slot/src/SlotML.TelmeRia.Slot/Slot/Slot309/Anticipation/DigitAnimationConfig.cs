/*
 * Holds one setting, the length of a digit animation; units are not specified.
 */
namespace TelmeRia.Slot.Slot.Slot309;

public class DigitAnimationConfig
{
	public int DigitAnimationDuration { get; set; }
}
