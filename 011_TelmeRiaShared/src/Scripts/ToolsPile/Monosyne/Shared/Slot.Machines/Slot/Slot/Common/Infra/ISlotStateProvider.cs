using System;
using TelmeRia.Core.BaseGame.GameStateMachine;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Common.Infra
{
    [Flags]
    public enum SlotState
    {
        Unknown = 0,
        Regular = 1 << 0,
        RegularFreespins = 1 << 1,
        BaseGame = 1 << 2,
        BonusGame = 1 << 3,
        // the two flags below are guesses
        FTD_WIN_POPUP = 1 << 4,
        START_BUY_BONUS = 1 << 5
    }

    /// <summary>
    /// The main goal of this interface is to provide the <see cref="IGameStateMachine{SpinResponse}"/> state. 
    /// </summary>
    public interface ISlotStateProvider
    {
        event Action<SlotState, SlotState, SpinResponse> StateChanged;
        
        event Action<SpinResponse> StartGeneralFreeSpins;
        event Action<SpinResponse> StartFreeSpins;
        event Action<SpinResponse> BeforeStopFreeSpins;
        event Action<SpinResponse> StopGeneralFreeSpins;
        event Action<SpinResponse> StopFreeSpins;
        event Action StartAutospins;
        event Action StopAutospins;
        
        /// <summary>
        /// Returns the current <see cref="SlotState"/> state.
        /// </summary>
        SlotState State { get; }
        /// <summary>
        /// Returns true if <see cref="SlotState"/> state is Freespins, otherwise false.
        /// </summary>
        bool IsFreespins { get; }
        
        /// <summary>
        /// Returns true if <see cref="SlotState"/> state is Freespins, otherwise false.
        /// </summary>
        bool IsRegularFreespins { get; }
        /// <summary>
        /// Gets or sets the autospins state.
        /// </summary>
        bool IsAutospins { get; set; }
        /// <summary>
        /// Returns true if the <see cref="SlotState"/> is in Idle state, otherwise false.
        /// </summary>
        bool IsIdle { get; }
        
        /// <summary>
        /// Sets <see cref="IGameStateMachine{SpinResponse}"/> state machine.
        /// </summary>
        void SetStateMachine(IGameStateMachine<SpinResponse> stateMachine);
    }
}
