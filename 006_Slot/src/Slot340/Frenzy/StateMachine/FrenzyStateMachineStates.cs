/*
 * Obsolete frenzy state machine state names, each equal to its own constant name through nameof.
 * Every one of them carries the Obsolete attribute, so any remaining reference is flagged at build
 * time, and renaming a constant also changes its string value.
 */
using System;

namespace TelmeRia.Slot.Slot.Slot340.Frenzy.StateMachine;

public static class FrenzyStateMachineStates
{
    [Obsolete]
    public const string BeginFrenzy = nameof(BeginFrenzy);
    [Obsolete]
    public const string EndFrenzy = nameof(EndFrenzy);
    [Obsolete]
    public const string AnimFrenzy = nameof(AnimFrenzy);
    [Obsolete]
    public const string IdleFrenzy = nameof(IdleFrenzy);
    [Obsolete]
    public const string FrenzyRecovery = nameof(FrenzyRecovery);
    [Obsolete]
    public const string FrenzyIconsUpdate = nameof(FrenzyIconsUpdate);
    [Obsolete]
    public const string FrenzyBeforeMakeRequest = nameof(FrenzyBeforeMakeRequest);
}
