/*
 * Reads the jackpot multipliers from the start game response each time the property is read, so
 * the values follow whatever response the provider holds at that moment.
 */
using System.Collections.Generic;
using Slots.Common.API.Model.Machine;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot245
{
    /// <summary>
    /// Takes the jackpot prize multipliers from the "JACKPOTS" feature of the start game response.
    /// </summary>
    public class Slot245JackpotMultiplierDataProviderComponent : SlotComponent, ISlot245JackpotMultiplierDataProvider
    {
        private readonly IStartGameResponseProvider _startGameResponseProvider;

        public Slot245JackpotMultiplierDataProviderComponent(IStartGameResponseProvider startGameResponseProvider)
        {
            _startGameResponseProvider = startGameResponseProvider;
        }

        /// <summary>
        /// When the spin response has no jackpot feature, or its multipliers are null, a new empty
        /// list is returned, so callers can iterate without null checks.
        /// </summary>
        public IList<MultiplierItem> JackpotPrizeMultipliers =>
            _startGameResponseProvider.Response.SpinResponse.GetJackpotFeature()?.Multipliers ?? new List<MultiplierItem>();
    }
}
