using System;
using Monosyne.Scene.V3.Iso;

namespace TelmeRia.Shared.TileMapInfra.Storage
{
    /// <summary>
    /// Storage class for tile map. 
    /// </summary>
    public interface ITileMapStorage : IDisposable
    {
        /// <summary>
        /// This method is used in tile map node setting to storage.
        /// </summary>
        /// <param name="mapNode">Tile map node</param>
        void Set(TileMapNode mapNode);
        
        /// <summary>
        /// This method is used in tile map node getting from storage.
        /// </summary>
        /// <returns>Tile map node from storage</returns>
        TileMapNode Get();
        
        /// <summary>
        /// This property is used in getting information about storage existing.
        /// </summary>
        bool IsExist { get; }
    }
}
