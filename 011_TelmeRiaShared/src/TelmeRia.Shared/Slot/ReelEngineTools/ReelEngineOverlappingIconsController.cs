/*
 * Keeps at most one extra icon entity over each reel cell, keyed by reel and line. The reel engine
 * makes each one as a sticky wild entity with the icon's drawable index, and it stays until that
 * cell is refilled or everything is cleared.
 */
using System.Collections.Generic;
using Monosyne.Entities;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.ReelEngineInfra;

namespace TelmeRia.Shared.Slot.ReelEngineTools
{
    /// <summary>
    /// Icons put over the reels' cells (a wild that covers the icon that stopped there): one per cell, kept until cleared.
    /// </summary>
    public class ReelEngineOverlappingIconsController
    {
        private readonly IReelEngine _reelEngine;
        private readonly Dictionary<(int reel, int line), Entity> _entities = new Dictionary<(int reel, int line), Entity>();

        public ReelEngineOverlappingIconsController(IReelEngine reelEngine)
        {
            _reelEngine = reelEngine;
        }

        public void Add(IconIndex icon)
        {
            // Adding to a cell that is already taken unregisters the old entity first, so a cell
            // never holds two entities.
            Remove(icon.Reel, icon.Line);
            _entities[(icon.Reel, icon.Line)] = _reelEngine.CreateStickyWildIconEntity(icon.Reel, icon.Line, icon.DrawableIndex);
        }

        public bool TryGet(int reelIndex, int lineIndex, out Entity entity)
        {
            return _entities.TryGetValue((reelIndex, lineIndex), out entity);
        }

        private void Remove(int reelIndex, int lineIndex)
        {
            if (_entities.TryGetValue((reelIndex, lineIndex), out var entity))
            {
                entity.Unregister();
                _entities.Remove((reelIndex, lineIndex));
            }
        }

        public void Clear()
        {
            // Every entity is unregistered before the map is emptied, so none stays registered
            // once Clear returns.
            foreach (var entity in _entities.Values)
            {
                entity.Unregister();
            }
            _entities.Clear();
        }
    }
}
