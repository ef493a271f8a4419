/*
 * Supplies this slot's jackpot items and overrides only the item list, so the inherited provider
 * keeps its condition and spin-response handling. It yields five items, indexed 0 to 4 and paired
 * in order with MINOR, MIDI, MAXI, GRAND and MEGA.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.Jackpot;
using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
using TelmeRia.Slot.Slot.Slot221.Jackpot;

namespace TelmeRia.Slot.Slot.Slot291.Jackpots
{
    public class Slot291JackpotDataProvider : Slot221JackpotDataProvider
    {
        public Slot291JackpotDataProvider(IConditionProvider conditionProvider,
            IResponseProvider<SpinResponse> responseProvider) : base(conditionProvider, responseProvider)
        {
        }

        /// <summary>
        /// Because this is an iterator, CreateItem and CreateItemDataProvider run again on every
        /// enumeration. The index given to CreateItem matches the yield position.
        /// </summary>
        protected override IEnumerable<IJackpotItemDataProvider> GetItems()
        {
            yield return CreateItemDataProvider(CreateItem(0, NamedJackpot.MINOR));
            yield return CreateItemDataProvider(CreateItem(1, NamedJackpot.MIDI));
            yield return CreateItemDataProvider(CreateItem(2, NamedJackpot.MAXI));
            yield return CreateItemDataProvider(CreateItem(3, NamedJackpot.GRAND));
            yield return CreateItemDataProvider(CreateItem(4, NamedJackpot.MEGA));
        }
    }
}
