/*
 * Holds a disposable read-only list of jackpot items, with an InitializeItems call, lookups by
 * NamedJackpot or by long id, and an Update call.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.PanelBased
{
    using System;
    using System.Collections.Generic;

    public interface IJackpotDataProvider : IDisposable
    {
        IReadOnlyList<IJackpotItem> Items { get; }

        void InitializeItems();

        IJackpotItem GetJackpotItemByName(NamedJackpot jackpotName);

        /// <summary>
        /// Takes a long id while IJackpotItem.Id is an int, so an item's id widens to long without
        /// a cast.
        /// </summary>
        IJackpotItem GetJackpotItemById(long jackpotId);

        void Update();
    }
}
