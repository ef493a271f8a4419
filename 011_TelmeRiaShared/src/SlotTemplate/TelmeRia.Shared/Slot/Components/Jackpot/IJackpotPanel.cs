/*
 * Holds jackpot items constrained to IJackpotItemListener, with an enabled flag, an int-keyed
 * indexer, predicate lookup, add and remove, and disposal.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot
{
    using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
    using System;
    using System.Collections.Generic;

    public interface IJackpotPanel<T> : IDisposable
        where T : IJackpotItemListener
    {
        bool IsEnabled { get; set; }

        IReadOnlyList<T> Items { get; }

        /// <summary>
        /// Takes an int id; how it matches an item is left to the implementer.
        /// </summary>
        T this[int id] { get; }

        T GetItem(Func<T, bool> func);

        void AddItem(T item);

        void RemoveItem(T item);
    }
}
