/*
 * Holds the name of the post-spin state this game adds.
 */
namespace TelmeRia.Slot.Slot.Slot383.Stm;

public class Slot383GameStateMachineStates
{
    public const string PostSpinState = "PostSpinState";
}
