/*
 * Keeps one tile per reel cell in a list indexed by cell position. Initialize builds the list,
 * Restore and GetProcessTiles address tiles by that position, and Hide, Show and Reset act on
 * every tile. A subclass supplies the concrete tile through GetTile.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Components.BreakingTiles
{
    /// <summary>
    /// The tiles over the reels, one per cell (position = line * reel count + reel), made by the slot's
    /// <see cref="GetTile"/> from the tile's nodes on the slot scene ("tile_{position}" and its upper part
    /// "tile_upper_{position}").
    /// </summary>
    public abstract class BaseTileItems<T> : ITileItems where T : ITileItem
    {
        /// <summary>
        /// Index in this list equals the cell position, so the order of creation in Initialize must
        /// not change.
        /// </summary>
        protected readonly List<T> Tiles = new List<T>();

        public int Count => Tiles.Count;

        public int BrokenTilesCount => Tiles.Count(t => t.IsBroken);

        protected abstract T GetTile(AbstractNode gameScene, IReelsConfig reelConfig, int position,
            ControlNode scene, ControlNode sceneUpper, SoundPlayerNode sound);

        public virtual void Initialize(ContainerNode gameScene, IReelsConfig reelConfig, SoundPlayerNode sound)
        {
            // Clearing first lets Initialize run again without doubling the tiles.
            Tiles.Clear();
            // With 5 reels and 3 lines, count is 15, and positions run from 0 to 14.
            var count = reelConfig.ReelCount * reelConfig.LineCount;
            for (var position = 0; position < count; position++)
            {
                var scene = gameScene.FindById<ControlNode>($"tile_{position}");
                var sceneUpper = gameScene.FindById<ControlNode>($"tile_upper_{position}");
                Tiles.Add(GetTile(gameScene, reelConfig, position, scene, sceneUpper, sound));
            }
        }

        public void Restore(IEnumerable<int> positions)
        {
            foreach (var position in positions)
            {
                // Each position must lie within 0..Count-1; the list indexer throws otherwise.
                Tiles[position].Restore();
            }
        }

        public IEnumerable<ITileItem> GetProcessTiles(List<int> positions)
        {
            if (positions == null)
            {
                return Enumerable.Empty<ITileItem>();
            }

            // Broken tiles are dropped, and duplicate positions are kept. ToList fixes the result
            // when it is called, so tiles breaking later do not change it.
            return positions.Select(p => Tiles[p]).Where(t => !t.IsBroken).Cast<ITileItem>().ToList();
        }

        public void Hide()
        {
            Tiles.ForEach(t => t.Hide());
        }

        public void Show()
        {
            Tiles.ForEach(t => t.Show());
        }

        public void Reset()
        {
            Tiles.ForEach(t => t.Reset());
        }
    }
}
