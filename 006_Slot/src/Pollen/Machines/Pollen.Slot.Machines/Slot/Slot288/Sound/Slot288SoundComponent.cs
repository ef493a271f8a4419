/*
 * Plays the slot's background and spin sounds through the auto-spin/free-spin base component, and
 * keeps the re-spin sound off while the jackpot wheel is showing.
 */
using TelmeRia.Core.BaseGame.GameStateMachine.Events;
using TelmeRia.Core.BaseGame.GenericStateMachine;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot288.Wheel;
using Monosyne;
using Monosyne.Components;
using Monosyne.Models;
using Slots.Common;
using Slots.Common.Scene.Resources.Slot;

namespace TelmeRia.Slot.Slot.Slot288.Sound;

internal class Slot288SoundComponent : AutoSpinsFreeSpinsSoundComponent,
    IListener<Slot288WheelEvents.Start>,
    IListener<Slot288WheelEvents.End>
{
    private readonly IGameStateMachine<SpinResponse> _stm;

    public Slot288SoundComponent(SlotStateListenerComponent stateListener, IGameStateMachine<SpinResponse> stm)
        : base(stateListener, "free_spins_bg", "reels_spin_1", "respin_background")
    {
        _stm = stm;
    }
    
    /// <summary>
    /// Wheel Start is sent just before the wheel popup opens and End just after it closes. As a
    /// result, the re-spin sound is silent only while the wheel is up.
    /// </summary>
    public void Handle(Slot288WheelEvents.Start message) => StopRespinSound();

    public void Handle(Slot288WheelEvents.End message) => PlayRespinSound();
}
