/*
 * Obsolete state machine state names; the Obsolete attribute flags any use of them at build time.
 */
using System;

namespace TelmeRia.Slot.Slot.Slot336.StateMachine;

public static class Slot336StateMachineStates
{
    [Obsolete]
    public const string ScatIcon = nameof(ScatIcon);
    [Obsolete]
    public const string ScatIconCollectAll = nameof(ScatIconCollectAll);
}
