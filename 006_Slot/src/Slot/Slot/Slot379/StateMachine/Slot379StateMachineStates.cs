/*
 * Names of the three super free spins states, the same text the state machine behavior uses as
 * literals.
 */
namespace TelmeRia.Slot.Slot.Slot379.StateMachine
{
	public class Slot379StateMachineStates
	{
		public const string IsBeginSuperFreeSpins = "IsBeginSuperFreeSpins";

		public const string IsEndSuperFreeSpins = "IsEndSuperFreeSpins";

		public const string IsEndSuperFreeSpinsCurrentRound = "IsEndSuperFreeSpinsCurrentRound";
	}
}
