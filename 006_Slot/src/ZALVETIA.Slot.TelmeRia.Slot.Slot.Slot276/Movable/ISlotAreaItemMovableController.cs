/*
 * A disposable store of items keyed by 2D position. It supports adding, lookup through an out
 * parameter, listing, existence checks, single or full removal, and an awaitable move from one
 * position to another.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;

namespace TelmeRia.Slot.Slot.Slot276.Movable
{
    public interface ISlotAreaItemMovableController<TItem> : IDisposable
    {
        void AddItem(TItem icon, Vector2D position);

        void TryGetItem(Vector2D position, out TItem item);

        List<TItem> GetItems();

        bool IsExists(Vector2D position);

        /// <summary>
        /// interpolateFunction maps two positions and a float to a position. duration is an int,
        /// and the token can cancel the move.
        /// </summary>
        Task MoveAsync(
            Vector2D source,
            Vector2D target,
            Func<Vector2D, Vector2D, float, Vector2D> interpolateFunction,
            CancellationToken token,
            int duration);

        void RemoveItem(Vector2D position);

        void RemoveItems();

        IList<Vector2D> ExistingPositions { get; }
    }
}
