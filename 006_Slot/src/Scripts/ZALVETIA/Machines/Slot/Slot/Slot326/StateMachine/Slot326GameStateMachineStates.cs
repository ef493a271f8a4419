/*
 * Names the NextBonus game state; its string value is the identifier itself, "NextBonus".
 */
namespace TelmeRia.Slot.Slot.Slot326.StateMachine
{
    public class Slot326GameStateMachineStates
    {
        public static string NextBonus = nameof(NextBonus);
    }
}
