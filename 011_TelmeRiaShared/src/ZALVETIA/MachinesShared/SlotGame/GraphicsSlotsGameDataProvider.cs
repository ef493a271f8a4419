/*
 * Exposes free-spin, re-spin, bonus, bet and power-play state for the slot game. Each property
 * reads the most recent spin response when one exists, and otherwise reads the spin response
 * inside the start-game response.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot;
using Slots.Common.API.Model.Machine.Features;

namespace TelmeRia.Shared.SlotGame
{
    public class GraphicsSlotsGameDataProvider : ISlotGameStateDataProvider
    {
        private readonly ResponseWrapper _wrapper;

        public GraphicsSlotsGameDataProvider(ResponseWrapper wrapper)
        {
            _wrapper = wrapper;
        }

        public int CurrentFreeSpinCount => _wrapper.LastResponse?.CurrentFreeSpins ?? _wrapper.REStartGameResponse.SpinResponse.CurrentFreeSpins;

        public double CurrentBetValue => _wrapper.LastResponse?.Bet.Value ?? _wrapper.REStartGameResponse.SpinResponse.Bet.Value;

        /// <summary>
        /// True only when the chosen response holds at least one free spin entry.
        /// </summary>
        public bool IsFreeSpins => (_wrapper.LastResponse?.FreeSpins.Count ?? _wrapper.REStartGameResponse.SpinResponse.FreeSpins.Count) > 0;

        public bool IsReSpins => (_wrapper.LastResponse?.ReSpinCount ?? _wrapper.REStartGameResponse.SpinResponse.ReSpinCount) > 0;

        public bool IsBonus => _wrapper.LastResponse?.IsBonus ?? _wrapper.REStartGameResponse.SpinResponse.IsBonus;

        public BetInfo MinBetInfo => _wrapper.LastResponse?.GetMinBetInfo() ?? _wrapper.REStartGameResponse.SpinResponse.GetMinBetInfo();

        public PowerPlayModel PowerPlayModel => _wrapper.LastResponse?.PowerSpin ?? _wrapper.REStartGameResponse.SpinResponse.PowerSpin;
    }
}
