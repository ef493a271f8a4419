using TelmeRia.Core.ReelNetAPI.Model;
using Slots.Common.API.Model.Machine.Features;

namespace TelmeRia.Shared.SlotGame
{
    public interface ISlotGameStateDataProvider
    {
        /// <summary>
        /// Gets total free spin count.
        /// </summary>
        int CurrentFreeSpinCount { get; }
        
        double CurrentBetValue { get; }

        /// <summary>
        /// If current game state is free spins.
        /// </summary>
        bool IsFreeSpins { get; }

        /// <summary>
        /// If current game state is re spins.
        /// </summary>
        bool IsReSpins { get; }

        /// <summary>
        /// If current game state is feature.
        /// </summary>
        bool IsBonus { get; }
        
        BetInfo MinBetInfo { get; }
        
        PowerPlayModel PowerPlayModel { get; }
    }
}
