/*
 * Holds the condition name string IsSuperFreeSpinsRecovery as a constant.
 */
namespace TelmeRia.Slot.Slot.Slot309;

public class Slot309ConditionalConstants
{
	public const string IsSuperFreeSpinsRecovery = "IsSuperFreeSpinsRecovery";
}
