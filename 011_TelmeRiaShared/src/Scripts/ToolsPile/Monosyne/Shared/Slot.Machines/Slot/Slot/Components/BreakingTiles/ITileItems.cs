using System.Collections.Generic;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace TelmeRia.Slot.Components.BreakingTiles
{
    /// <summary>
    /// Provides the access to the <see cref="ITileItem"/> collection.
    /// </summary>
    public interface ITileItems
    {
        /// <summary>
        /// Returns the total count of <see cref="ITileItem"/> collection.
        /// </summary>
        int Count { get; }
        /// <summary>
        /// Returns the broken Tile count. <see cref="ITileItem.IsBroken"/>
        /// </summary>
        int BrokenTilesCount { get; }
        
        /// <summary>
        /// Initializes the collection and creates the Tile.
        /// </summary>
        void Initialize(ContainerNode gameScene, IReelsConfig reelConfig, SoundPlayerNode sound);
        
        /// <summary>
        /// Syncrhonizes the collection state by the specified <see cref="Tile"/> broken places.
        /// </summary>
        void Restore(IEnumerable<int> positions);
        
        /// <summary>
        /// Gets the range of <see cref="ITileItem"/>'s by reservered positions.
        /// </summary>
        IEnumerable<ITileItem> GetProcessTiles(List<int> positions);

        /// <summary>
        /// Deactivates the all Board nodes <see cref="AbstractNode.Visible"/>.
        /// </summary>
        void Hide();

        /// <summary>
        /// Activates the all Board nodes <see cref="AbstractNode.Visible"/>.
        /// </summary>
        void Show();
        
        /// <summary>
        /// Synchronizes the state of <see cref="ITileItem"/> tiles to start of round state.
        /// </summary>
        void Reset();
    }
}
